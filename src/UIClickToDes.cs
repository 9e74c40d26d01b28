/*
 * Destroys the desTar object when this UI element receives a pointer click.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class UIClickToDes : MonoBehaviour, IPointerClickHandler {
    public GameObject desTar;

    public void OnPointerClick(PointerEventData eventData)
    {
        Destroy(desTar);
    }
}
