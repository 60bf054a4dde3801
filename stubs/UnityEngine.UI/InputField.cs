// Stand-in for UnityEngine.UI: InputField (holds its text; change and end-edit events as in Unity).
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class InputField : Selectable, ISubmitHandler
    {
        [Serializable]
        public class OnChangeEvent : UnityEvent<string>
        {
        }

        [Serializable]
        public class SubmitEvent : UnityEvent<string>
        {
        }

        [SerializeField] private string m_Text = string.Empty;
        [SerializeField] private OnChangeEvent m_OnValueChanged = new OnChangeEvent();
        [SerializeField] private SubmitEvent m_OnEndEdit = new SubmitEvent();

        [NonSerialized]
        private bool focused;

        public string text
        {
            get { return m_Text; }
            set { SetText(value, true); }
        }

        public OnChangeEvent onValueChanged
        {
            get { return m_OnValueChanged; }
            set { m_OnValueChanged = value; }
        }

        public SubmitEvent onEndEdit
        {
            get { return m_OnEndEdit; }
            set { m_OnEndEdit = value; }
        }

        public bool isFocused
        {
            get { return focused; }
        }

        public void SetTextWithoutNotify(string input)
        {
            SetText(input, false);
        }

        /// <summary>
        /// Focus starts at once in this stub, unlike Unity, where the field becomes focused on its
        /// next update.
        /// </summary>
        public void ActivateInputField()
        {
            if (IsActive() && IsInteractable())
            {
                focused = true;
            }
        }

        /// <summary>Ends editing; a field that was being edited reports its text to onEndEdit.</summary>
        public void DeactivateInputField()
        {
            if (!focused)
            {
                return;
            }
            focused = false;
            m_OnEndEdit.Invoke(m_Text);
        }

        public override void OnSelect(BaseEventData eventData)
        {
            base.OnSelect(eventData);
            ActivateInputField();
        }

        public override void OnDeselect(BaseEventData eventData)
        {
            DeactivateInputField();
            base.OnDeselect(eventData);
        }

        public virtual void OnSubmit(BaseEventData eventData)
        {
            DeactivateInputField();
        }

        protected override void OnDisable()
        {
            focused = false;
            base.OnDisable();
        }

        /// <summary>
        /// No character limit, content type or validation is applied here, unlike Unity's
        /// InputField.
        /// </summary>
        private void SetText(string value, bool sendCallback)
        {
            string next = value ?? string.Empty;
            if (next == m_Text)
            {
                return;
            }
            m_Text = next;
            if (sendCallback)
            {
                m_OnValueChanged.Invoke(m_Text);
            }
        }
    }
}
