using UnityEngine;
using GameFrame;
using DG.Tweening;
using UnityEngine.UI;
/// <summary>
/// A panel that pops open with an overshoot scale tween and wires three buttons: cancel and close
/// shrink it away, while ok also shows a reward video that grants 3 gold, or the no-video panel
/// when none is ready.
/// </summary>
public class lookAdpanel : MonoBehaviour
{
    public Transform root;
    public Button ok;
    public Button cancel;
    public Button close;
    void Start()
    {
        root.localScale = new Vector3(0, 0, 0);
        root.DOScale(new Vector3(1, 1, 1), 0.3f).SetEase(Ease.OutBack);
        ok.onClick.AddListener(() =>
        {
            if (GameFrame.UIManager.instance.isFree)
            {
                GameFrame.UIManager.ScaleToSmall(transform);
            }
            // This check runs whether or not the shrink above happened, since isFree gates only
            // the shrink.
            if (!ADManager.Instance.IsRewardVideoReady)
            {
                UIManager.ShowNoVideoPanel();
                return;
            }
            ADManager.Instance.ShowRewardVideo(() =>
            {
                UIManager.addGold(3);
            });
        });
        cancel.onClick.AddListener(() =>
        {
            if (GameFrame.UIManager.instance.isFree)
            {
                GameFrame.UIManager.ScaleToSmall(transform);
            }
        });
        close.onClick.AddListener(() =>
        {
            if (GameFrame.UIManager.instance.isFree)
            {
                GameFrame.UIManager.ScaleToSmall(transform);
            }
        });
    }



}
