// Stand-in for UnityEngine.EventSystems: UIBehaviour, EventSystem, event data and the pointer/selection handler interfaces.
using System;
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
    public abstract class UIBehaviour : MonoBehaviour
    {
        protected virtual void Awake()
        {
        }

        protected virtual void OnEnable()
        {
        }

        protected virtual void Start()
        {
        }

        protected virtual void OnDisable()
        {
        }

        protected virtual void OnDestroy()
        {
        }

        public virtual bool IsActive()
        {
            return isActiveAndEnabled;
        }

        public bool IsDestroyed()
        {
            return this == null;
        }
    }

    public class EventSystem : UIBehaviour
    {
        private static readonly List<EventSystem> systems = new List<EventSystem>();
        [NonSerialized]
        private GameObject selected;

        /// <summary>
        /// Here the most recently enabled or assigned system is current. Unity keeps the first
        /// enabled EventSystem as current and appends later ones without switching. It also logs an
        /// error when assigned a system it has not registered.
        /// </summary>
        public static EventSystem current
        {
            get
            {
                systems.RemoveAll(s => s == null);
                return systems.Count > 0 ? systems[systems.Count - 1] : null;
            }
            set
            {
                if (value == null)
                {
                    return;
                }
                systems.Remove(value);
                systems.Add(value);
            }
        }

        public GameObject currentSelectedGameObject
        {
            get { return selected != null ? selected : null; }
        }

        public bool alreadySelecting { get; private set; }

        public void SetSelectedGameObject(GameObject selection)
        {
            SetSelectedGameObject(selection, new BaseEventData(this));
        }

        public void SetSelectedGameObject(GameObject selection, BaseEventData pointer)
        {
            // A nested selection call returns silently here, while Unity's EventSystem logs an
            // error before ignoring it.
            if (alreadySelecting || selection == currentSelectedGameObject)
            {
                return;
            }
            alreadySelecting = true;
            GameObject previous = currentSelectedGameObject;
            selected = selection;
            if (previous != null)
            {
                // Every component that implements the handler is called, even a disabled one or
                // one on an inactive object. Unity's ExecuteEvents sends only to enabled
                // components on active objects.
                foreach (IDeselectHandler handler in previous.GetComponents<IDeselectHandler>())
                {
                    handler.OnDeselect(pointer);
                }
            }
            if (selection != null)
            {
                foreach (ISelectHandler handler in selection.GetComponents<ISelectHandler>())
                {
                    handler.OnSelect(pointer);
                }
            }
            alreadySelecting = false;
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            current = this;
        }

        protected override void OnDisable()
        {
            systems.Remove(this);
            base.OnDisable();
        }
    }

    public class AbstractEventData
    {
        public bool used { get; private set; }

        public virtual void Use()
        {
            used = true;
        }

        public virtual void Reset()
        {
            used = false;
        }
    }

    public class BaseEventData : AbstractEventData
    {
        public BaseEventData(EventSystem eventSystem)
        {
            this.eventSystem = eventSystem;
        }

        public EventSystem eventSystem { get; }

        public GameObject selectedObject
        {
            get { return eventSystem != null ? eventSystem.currentSelectedGameObject : null; }
            set
            {
                if (eventSystem != null)
                {
                    eventSystem.SetSelectedGameObject(value, this);
                }
            }
        }
    }

    public class PointerEventData : BaseEventData
    {
        public enum InputButton
        {
            Left = 0,
            Right = 1,
            Middle = 2
        }

        public PointerEventData(EventSystem eventSystem) : base(eventSystem)
        {
        }

        public int pointerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 delta { get; set; }
        public Vector2 pressPosition { get; set; }
        public InputButton button { get; set; }
        public int clickCount { get; set; }
        public float clickTime { get; set; }
        public bool dragging { get; set; }
        public GameObject pointerEnter { get; set; }
        public GameObject pointerPress { get; set; }
        public GameObject pointerDrag { get; set; }
    }

    public interface IEventSystemHandler
    {
    }

    public interface IPointerClickHandler : IEventSystemHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }

    public interface IPointerDownHandler : IEventSystemHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }

    public interface IPointerUpHandler : IEventSystemHandler
    {
        void OnPointerUp(PointerEventData eventData);
    }

    public interface IPointerEnterHandler : IEventSystemHandler
    {
        void OnPointerEnter(PointerEventData eventData);
    }

    public interface IPointerExitHandler : IEventSystemHandler
    {
        void OnPointerExit(PointerEventData eventData);
    }

    public interface IBeginDragHandler : IEventSystemHandler
    {
        void OnBeginDrag(PointerEventData eventData);
    }

    public interface IDragHandler : IEventSystemHandler
    {
        void OnDrag(PointerEventData eventData);
    }

    public interface IEndDragHandler : IEventSystemHandler
    {
        void OnEndDrag(PointerEventData eventData);
    }

    public interface ISelectHandler : IEventSystemHandler
    {
        void OnSelect(BaseEventData eventData);
    }

    public interface IDeselectHandler : IEventSystemHandler
    {
        void OnDeselect(BaseEventData eventData);
    }

    public interface ISubmitHandler : IEventSystemHandler
    {
        void OnSubmit(BaseEventData eventData);
    }
}
