// Stand-in for Unity's UI (UnityEngine.UI), its events (UnityEngine.Events) and its event system
// (UnityEngine.EventSystems), with the host's call that clicks a UI object.
using System;
using System.Collections.Generic;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        private readonly List<UnityAction> calls = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            calls.Add(call);
        }

        public void Invoke()
        {
            foreach (UnityAction call in calls.ToArray())
            {
                call();
            }
        }
    }
}

namespace UnityEngine.EventSystems
{
    public interface IPointerClickHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }

    public class PointerEventData
    {
    }

    public class UIBehaviour : MonoBehaviour
    {
    }
}

namespace UnityEngine.UI
{
    public class Graphic : UIBehaviour
    {
        private Color m_Color = Color.white;
        public bool raycastTarget = true;

        public virtual Color color
        {
            get { return m_Color; }
            set { m_Color = value; }
        }
    }

    public class Image : Graphic
    {
        public Sprite sprite;
    }

    public class Text : Graphic
    {
        private string m_Text = "";
        public Font font;

        public virtual string text
        {
            get { return m_Text; }
            set { m_Text = value ?? ""; }
        }
    }

    public class Selectable : UIBehaviour
    {
        public bool interactable = true;
    }

    public class Button : Selectable, IPointerClickHandler
    {
        public class ButtonClickedEvent : Events.UnityEvent
        {
        }

        public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();

        /// <summary>
        /// Unity's Button also returns early unless the event's button is the left one and any
        /// parent CanvasGroup allows interaction. This stub ignores eventData and checks only
        /// interactable and the component's own active and enabled state.
        /// </summary>
        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (interactable && isActiveAndEnabled)
            {
                onClick.Invoke();
            }
        }
    }

    public class Slider : Selectable
    {
        private float m_Value;
        public float minValue;
        public float maxValue = 1f;

        // Kept within minValue..maxValue, as the inspector's range says.
        public float value
        {
            get { return m_Value; }
            // Unity's Slider setter also rounds when wholeNumbers is set and raises onValueChanged
            // when the value changes. This stub has neither and only clamps.
            set { m_Value = Mathf.Clamp(value, minValue, maxValue); }
        }
    }
}

namespace UnityEngine
{
    public static partial class Engine
    {
        // Clicks a UI object as the EventSystem would: nothing if it is inactive or its graphics take
        // no raycasts; else the click goes to the enabled IPointerClickHandler components of the
        // first object, from it up through its parents, that has any; an error is logged.
        public static void Click(GameObject go)
        {
            if (go == null || !go.activeInHierarchy)
            {
                return;
            }
            Graphic[] graphics = go.GetComponents<Graphic>();
            bool hit = graphics.Length == 0;
            foreach (Graphic g in graphics)
            {
                hit |= g.raycastTarget && g.isActiveAndEnabled;
            }
            if (!hit)
            {
                return;
            }
            for (Transform t = go.transform; t != null; t = t.parent)
            {
                List<IPointerClickHandler> handlers = new List<IPointerClickHandler>();
                foreach (IPointerClickHandler h in t.gameObject.GetComponents<IPointerClickHandler>())
                {
                    if (!(h is Behaviour b) || b.isActiveAndEnabled)
                    {
                        handlers.Add(h);
                    }
                }
                if (handlers.Count > 0)
                {
                    PointerEventData data = new PointerEventData();
                    foreach (IPointerClickHandler h in handlers)
                    {
                        try
                        {
                            h.OnPointerClick(data);
                        }
                        catch (Exception e)
                        {
                            Report(e);
                        }
                    }
                    return;
                }
            }
        }
    }
}
