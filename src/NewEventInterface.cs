/*
 * Lets a script listen to clicks on any object: AddOnEvent puts one of these on the object, and the
 * EventSystem's click on it calls the callback with the object's Transform.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;

public class NewEventInterface : MonoBehaviour, IPointerClickHandler
{
    private Action<Transform> onClick;

    public static void AddOnEvent(Transform tr, Action<Transform> callback, string eventName)
    {
        tr.gameObject.AddComponent<NewEventInterface>().onClick = callback;
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        onClick(transform);
    }
}
