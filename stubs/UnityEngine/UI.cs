// Stand-in for the engine's UI and text libraries: UnityEngine.EventSystems (UIBehaviour, drag events),
// UnityEngine.Events (UnityAction, UnityEvent), UnityEngine.UI (Image, Text, Button, ScrollRect,
// GridLayoutGroup) and TMPro (TextMeshProUGUI). They hold what a screen shows; nothing is drawn.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        List<UnityAction> listeners = new List<UnityAction>();

        /// <summary>An Instantiate'd copy's own event, holding the listeners that this one has now.</summary>
        internal UnityEvent Copy()
        {
            UnityEvent copy = (UnityEvent)MemberwiseClone();
            copy.listeners = new List<UnityAction>(listeners);
            return copy;
        }

        public void AddListener(UnityAction call)
        {
            listeners.Add(call);
        }

        public void RemoveAllListeners()
        {
            listeners.Clear();
        }

        public void Invoke()
        {
            foreach (UnityAction call in listeners.ToArray())
                call();
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class UIBehaviour : MonoBehaviour
    {
        protected virtual void Awake()
        {
        }

        protected virtual void OnEnable()
        {
        }

        protected virtual void OnDisable()
        {
        }
    }

    public class PointerEventData
    {
        public Vector2 position;
    }

    public interface IBeginDragHandler
    {
        void OnBeginDrag(PointerEventData eventData);
    }

    public interface IDragHandler
    {
        void OnDrag(PointerEventData eventData);
    }

    public interface IEndDragHandler
    {
        void OnEndDrag(PointerEventData eventData);
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.EventSystems;

    public class Graphic : UIBehaviour
    {
        public Color color = Color.white;
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        public bool preserveAspect;
    }

    public class Text : Graphic
    {
        public string text = string.Empty;
        public int fontSize = 14;
    }

    public class Button : UIBehaviour
    {
        public class ButtonClickedEvent : UnityEvent
        {
        }

        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }

    /// <summary>Dragging moves the normalized position by the drag over dragRange pixels (a screen's width
    /// unless set); the fling stops when the drag ends.</summary>
    public class ScrollRect : UIBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
    {
        public Vector2 normalizedPosition;
        public Vector2 velocity;
        public float dragRange;
        float lastX;

        public void OnBeginDrag(PointerEventData eventData)
        {
            lastX = eventData.position.x;
        }

        public void OnDrag(PointerEventData eventData)
        {
            float range = dragRange > 0 ? dragRange : UnityEngine.Screen.width;
            normalizedPosition = new Vector2(normalizedPosition.x - (eventData.position.x - lastX) / range, normalizedPosition.y);
            lastX = eventData.position.x;
        }

        public void OnEndDrag(PointerEventData eventData)
        {
            // Unity's ScrollRect keeps the velocity when the drag ends, so with inertia on the
            // content glides on and slows down; this stub zeroes it here, so the content stops
            // where the last drag left it.
            velocity = Vector2.zero;
        }

        public void StopMovement()
        {
            velocity = Vector2.zero;
        }
    }

    public class GridLayoutGroup : UIBehaviour
    {
        public Vector2 cellSize = new Vector2(100, 100);
    }
}

namespace TMPro
{
    using UnityEngine.UI;

    public class TextMeshProUGUI : Graphic
    {
        public string text = string.Empty;
        public float fontSize = 36;
        public bool enableAutoSizing;
    }
}
