/*
 * Shows and hides the reward-ad button in a cycle. One per-second counter is shared by both timer
 * methods and reset at every switch. Clicking the visible button plays a rewarded video, grants 3
 * gold from the reward callback, hides the button and starts the wait again. If no video is ready,
 * a no-video panel appears instead.
 */
using DG.Tweening;
using GameFrame;
using UnityEngine;

public class adBtnControl : MonoBehaviour {

    public int showAdBtnTime = 60;//间隔秒数
    public int hideAdBtnTime = 60;//隐藏时间
    private int nowAdBtnTime = 0;

	// Use this for initialization
	void Start () {
        SetUnityADButton();
        InvokeRepeating("showAdBtnTimer", 0, 1);
    }
	
    public void SetUnityADButton()
    {
        UIManager.instance.unityADButton.onClick.AddListener(() => {

            if (!ADManager.Instance.IsRewardVideoReady)
            {
                UIManager.ShowNoVideoPanel();
                return;
            }

            ADManager.Instance.ShowRewardVideo(() => {
                UIManager.addGold(3);
            });

            UIManager.instance.unityADButton.GetComponent<DOTweenAnimation>().DOPlayBackwards();
            Sequence mySequence = DOTween.Sequence();
            mySequence.AppendInterval(0.3f);
            mySequence.AppendCallback(() => {
                UIManager.instance.unityADButton.gameObject.SetActive(false);
            });
            nowAdBtnTime = 0;
            // CancelInvoke drops every pending invoke on this component, so only the restarted
            // show timer keeps counting.
            CancelInvoke();
            InvokeRepeating("showAdBtnTimer", 0, 1);

        });
    }

    void showAdBtnTimer()
    {
        nowAdBtnTime++;
        // The >= lets the count keep climbing while no video is ready, so the button appears on
        // the first tick after one becomes ready. With the default 60 and a first tick at time
        // zero, that is about 59 seconds at the earliest.
        if (nowAdBtnTime >= showAdBtnTime && ADManager.Instance.IsRewardVideoReady)
        {
            UIManager.instance.unityADButton.gameObject.SetActive(true);
            nowAdBtnTime = 0;
            CancelInvoke();
            InvokeRepeating("hideAdBtnTimer", 0, 1);
        }
    }

    void hideAdBtnTimer()
    {
        nowAdBtnTime++;
        if (nowAdBtnTime == hideAdBtnTime)
        {
            UIManager.instance.unityADButton.GetComponent<DOTweenAnimation>().DOPlayBackwards();
            Sequence mySequence = DOTween.Sequence();
            mySequence.AppendInterval(0.3f);
            mySequence.AppendCallback(() => {
                UIManager.instance.unityADButton.gameObject.SetActive(false);
            });
            nowAdBtnTime = 0;
            CancelInvoke();
            InvokeRepeating("showAdBtnTimer", 0, 1);
        }
    }
}
