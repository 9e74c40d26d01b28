/*
 * On a UI pointer click the object squashes its X scale to 0 in 0.1 s, then AfterScaleX shows the
 * show object and stretches its X scale from 0 back to 1, like a card flip.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.EventSystems;


public class ClickToFanZhuan : MonoBehaviour, IPointerClickHandler
{
    public GameObject show;
    public void OnPointerClick(PointerEventData eventData)
    {
        Tweener t = transform.DOScaleX(0,0.1f);
        t.OnKill(AfterScaleX);

    }
    void AfterScaleX()
    {
        show.SetActive(true);
        show.transform.localScale = new Vector3(0, 1, 1);
        show.transform.DOScaleX(1, 0.1f);
    }

}
