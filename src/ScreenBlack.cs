/*
 * Whenever enabled, snaps its Image to opaque black, fades it out over 0.6 seconds, then
 * deactivates itself.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class ScreenBlack : MonoBehaviour {

	// Use this for initialization
	void OnEnable () {
        Image img = GetComponent<Image>();
        img.DOKill();
        img.color = Color.black;
        img.DOFade(0, 0.6f).OnKill(() =>
        {
            gameObject.SetActive(false);
        });
	}

}
