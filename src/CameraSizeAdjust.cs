/*
 * Sets orthographic size 3.2 and enlarges it only when 1136/width times height/640 exceeds 1; for
 * example, 1024x768 gives about 1.33, so the size is about 4.26.
 */
using UnityEngine;

public class CameraSizeAdjust : MonoBehaviour {

	// Use this for initialization
	void Start () {
        int resetSize = 1136;

        Camera nowCamera = GetComponent<Camera>();
        nowCamera.orthographicSize = 3.2f;
        float x = Screen.width;
        float y = Screen.height;

        float scale = (resetSize / x) * (y / 640);
        if (scale > 1)
        {
            nowCamera.orthographicSize *= scale;
        }

    }
}
