// Stand-in for UnityEngine.UI: Slider, Scrollbar and ScrollRect (values, limits and change events as in Unity; no dragging).
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Slider : Selectable
    {
        [Serializable]
        public class SliderEvent : UnityEvent<float>
        {
        }

        [SerializeField] private float m_MinValue;
        [SerializeField] private float m_MaxValue = 1f;
        [SerializeField] private bool m_WholeNumbers;
        [SerializeField] private float m_Value;
        [SerializeField] private SliderEvent m_OnValueChanged = new SliderEvent();

        public float minValue
        {
            get { return m_MinValue; }
            set
            {
                if (m_MinValue != value)
                {
                    m_MinValue = value;
                    Set(m_Value, true);
                }
            }
        }

        public float maxValue
        {
            get { return m_MaxValue; }
            set
            {
                if (m_MaxValue != value)
                {
                    m_MaxValue = value;
                    Set(m_Value, true);
                }
            }
        }

        public bool wholeNumbers
        {
            get { return m_WholeNumbers; }
            set
            {
                if (m_WholeNumbers != value)
                {
                    m_WholeNumbers = value;
                    Set(m_Value, true);
                }
            }
        }

        public virtual float value
        {
            get { return m_WholeNumbers ? Mathf.Round(m_Value) : m_Value; }
            set { Set(value, true); }
        }

        public float normalizedValue
        {
            // Only limits that are exactly equal give 0 here; Unity also treats limits that
            // Mathf.Approximately calls equal as a zero range.
            get
            {
                if (m_MinValue == m_MaxValue)
                {
                    return 0f;
                }
                return Mathf.Clamp01((value - m_MinValue) / (m_MaxValue - m_MinValue));
            }
            set { this.value = m_MinValue + (m_MaxValue - m_MinValue) * Mathf.Clamp01(value); }
        }

        public SliderEvent onValueChanged
        {
            get { return m_OnValueChanged; }
            set { m_OnValueChanged = value; }
        }

        public virtual void SetValueWithoutNotify(float input)
        {
            Set(input, false);
        }

        /// <summary>
        /// Below the minimum gives the minimum, otherwise above the maximum gives the maximum (so a
        /// maximum under the minimum wins); whole-number sliders then round.
        /// </summary>
        private float ClampValue(float input)
        {
            float result = input;
            if (result < m_MinValue)
            {
                result = m_MinValue;
            }
            else if (result > m_MaxValue)
            {
                result = m_MaxValue;
            }
            if (m_WholeNumbers)
            {
                result = Mathf.Round(result);
            }
            return result;
        }

        private void Set(float input, bool sendCallback)
        {
            // No handle or fill is redrawn here, unlike Unity's Set, which updates the visuals
            // before the callback.
            float next = ClampValue(input);
            if (m_Value == next)
            {
                return;
            }
            m_Value = next;
            if (sendCallback)
            {
                m_OnValueChanged.Invoke(next);
            }
        }
    }

    public class Scrollbar : Selectable
    {
        [Serializable]
        public class ScrollEvent : UnityEvent<float>
        {
        }

        [SerializeField] private float m_Value;
        [SerializeField] private float m_Size = 0.2f;
        [SerializeField] private ScrollEvent m_OnValueChanged = new ScrollEvent();

        public float value
        {
            get { return m_Value; }
            set { Set(value, true); }
        }

        public float size
        {
            get { return m_Size; }
            set { m_Size = Mathf.Clamp01(value); }
        }

        public ScrollEvent onValueChanged
        {
            get { return m_OnValueChanged; }
            set { m_OnValueChanged = value; }
        }

        public virtual void SetValueWithoutNotify(float input)
        {
            Set(input, false);
        }

        private void Set(float input, bool sendCallback)
        {
            float next = Mathf.Clamp01(input);
            if (m_Value == next)
            {
                return;
            }
            m_Value = next;
            if (sendCallback)
            {
                m_OnValueChanged.Invoke(next);
            }
        }
    }

    public class ScrollRect : UIBehaviour
    {
        [Serializable]
        public class ScrollRectEvent : UnityEvent<Vector2>
        {
        }

        [SerializeField] private RectTransform m_Content;
        [SerializeField] private RectTransform m_Viewport;
        [SerializeField] private bool m_Horizontal = true;
        [SerializeField] private bool m_Vertical = true;
        [SerializeField] private Scrollbar m_HorizontalScrollbar;
        [SerializeField] private Scrollbar m_VerticalScrollbar;
        [SerializeField] private ScrollRectEvent m_OnValueChanged = new ScrollRectEvent();

        /// <summary>
        /// Kept as a stored value, not derived from the content and viewport bounds as in Unity, so
        /// moving or resizing content never changes it and setting it moves nothing; it starts at
        /// (0, 1).
        /// </summary>
        private Vector2 position = new Vector2(0f, 1f);

        public RectTransform content
        {
            get { return m_Content; }
            set { m_Content = value; }
        }

        public RectTransform viewport
        {
            get { return m_Viewport; }
            set { m_Viewport = value; }
        }

        public bool horizontal
        {
            get { return m_Horizontal; }
            set { m_Horizontal = value; }
        }

        public bool vertical
        {
            get { return m_Vertical; }
            set { m_Vertical = value; }
        }

        public Scrollbar horizontalScrollbar
        {
            get { return m_HorizontalScrollbar; }
            set { m_HorizontalScrollbar = value; }
        }

        public Scrollbar verticalScrollbar
        {
            get { return m_VerticalScrollbar; }
            set { m_VerticalScrollbar = value; }
        }

        public Vector2 velocity { get; set; }

        public ScrollRectEvent onValueChanged
        {
            get { return m_OnValueChanged; }
            set { m_OnValueChanged = value; }
        }

        public Vector2 normalizedPosition
        {
            get { return position; }
            set { SetPosition(value.x, value.y); }
        }

        public float horizontalNormalizedPosition
        {
            get { return position.x; }
            set { SetPosition(value, position.y); }
        }

        public float verticalNormalizedPosition
        {
            get { return position.y; }
            set { SetPosition(position.x, value); }
        }

        public void StopMovement()
        {
            velocity = new Vector2(0f, 0f);
        }

        private void SetPosition(float x, float y)
        {
            Vector2 next = new Vector2(Mathf.Clamp01(x), Mathf.Clamp01(y));
            if (next.x == position.x && next.y == position.y)
            {
                return;
            }
            position = next;
            if (m_HorizontalScrollbar != null)
            {
                m_HorizontalScrollbar.SetValueWithoutNotify(next.x);
            }
            if (m_VerticalScrollbar != null)
            {
                m_VerticalScrollbar.SetValueWithoutNotify(next.y);
            }
            // Unity raises this from LateUpdate after the content moves and updates the scrollbars
            // there too; here both happen at once inside the setter.
            m_OnValueChanged.Invoke(next);
        }
    }
}
