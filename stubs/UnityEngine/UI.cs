// Stand-in for the Unity engine: events, pointer interfaces and the UI parts (Button, Slider, Text,
// Image) that src/ calls. It is not Unity's code.
using System;
using System.Collections.Generic;
using UnityEngine.EventSystems;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            listeners.Add(call);
        }

        public void Invoke()
        {
            foreach (UnityAction call in listeners.ToArray())
            {
                call();
            }
        }
    }

    public class UnityEvent<T0>
    {
        readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();

        public void AddListener(UnityAction<T0> call)
        {
            listeners.Add(call);
        }

        public void Invoke(T0 arg0)
        {
            foreach (UnityAction<T0> call in listeners.ToArray())
            {
                call(arg0);
            }
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
        public Vector2 delta;
    }

    public interface IPointerDownHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }

    public interface IPointerUpHandler
    {
        void OnPointerUp(PointerEventData eventData);
    }

    public interface IDragHandler
    {
        void OnDrag(PointerEventData eventData);
    }

    public interface IPointerClickHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }
}

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Color color = Color.white;

        public RectTransform rectTransform
        {
            get { return transform as RectTransform; }
        }
    }

    public class Image : Graphic
    {
    }

    public class Text : Graphic
    {
        public string text = "";
        public FontStyle fontStyle;
    }

    public class Button : MonoBehaviour, IPointerClickHandler
    {
        public UnityEvent onClick = new UnityEvent();

        /// <summary>
        /// Invokes onClick with no check of the button's interactable or active state, which
        /// Unity's Button makes.
        /// </summary>
        public void OnPointerClick(PointerEventData eventData)
        {
            onClick.Invoke();
        }
    }

    // The value stays within minValue..maxValue, and is rounded where wholeNumbers is set.
    public class Slider : MonoBehaviour
    {
        public float minValue = 0;
        public float maxValue = 1;
        public bool wholeNumbers;
        float current;

        public float value
        {
            get { return current; }
            // No onValueChanged is raised. Later changes to minValue, maxValue or wholeNumbers do
            // not reapply to the stored value as they do in Unity's Slider.
            set
            {
                float v = Mathf.Clamp(value, minValue, maxValue);
                current = wholeNumbers ? (float)Math.Round(v) : v;
            }
        }
    }
}
