/*
 * Bobs an object from the position recorded in Start. Mathf.PingPong(Time.time, 0.5) / 5 swings
 * the offset between 0 and 0.1 units, out and back once per second. The bob is horizontal, or
 * vertical when toTop is set, and is flipped when the x scale is negative.
 */
using UnityEngine;

public class NextMainMoveScript : MonoBehaviour {

    public bool toTop = false;//向上移动

    private float x = 0;
    private float y = 0;
    private float z = 0;
    private float lr = 0;

	// Use this for initialization
	void Start () {
        x = transform.position.x;
        y = transform.position.y;
        z = transform.position.z;
        lr = (transform.localScale.x > 0) ? 1 : -1;
	}
	
	// Update is called once per frame
	void Update () {
        if (!toTop)
        {
            transform.position = new Vector3(x + Mathf.PingPong(Time.time, 1 / 2f) / 5 * lr, y, z);
        }
        else
        {
            transform.position = new Vector3(x, y + Mathf.PingPong(Time.time, 1 / 2f) / 5 * lr, z);
        }
	}
}
