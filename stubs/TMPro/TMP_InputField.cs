// Stand-in for TextMeshPro: TMP_InputField (holds its text; change, end-edit, submit, select and deselect events as in Unity).
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace TMPro
{
    public class TMP_InputField : Selectable, ISubmitHandler
    {
        [Serializable]
        public class OnChangeEvent : UnityEvent<string>
        {
        }

        [Serializable]
        public class SubmitEvent : UnityEvent<string>
        {
        }

        [Serializable]
        public class SelectionEvent : UnityEvent<string>
        {
        }

        [SerializeField] private TMP_Text m_TextComponent;
        [SerializeField] private string m_Text = string.Empty;
        [SerializeField] private OnChangeEvent m_OnValueChanged = new OnChangeEvent();
        [SerializeField] private SubmitEvent m_OnEndEdit = new SubmitEvent();
        [SerializeField] private SubmitEvent m_OnSubmit = new SubmitEvent();
        [SerializeField] private SelectionEvent m_OnSelect = new SelectionEvent();
        [SerializeField] private SelectionEvent m_OnDeselect = new SelectionEvent();

        [NonSerialized]
        private bool focused;

        public string text
        {
            get { return m_Text; }
            set { SetText(value, true); }
        }

        public TMP_Text textComponent
        {
            get { return m_TextComponent; }
            set
            {
                m_TextComponent = value;
                ShowText();
            }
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

        public SubmitEvent onSubmit
        {
            get { return m_OnSubmit; }
            set { m_OnSubmit = value; }
        }

        public SelectionEvent onSelect
        {
            get { return m_OnSelect; }
            set { m_OnSelect = value; }
        }

        public SelectionEvent onDeselect
        {
            get { return m_OnDeselect; }
            set { m_OnDeselect = value; }
        }

        public bool isFocused
        {
            get { return focused; }
        }

        public void SetTextWithoutNotify(string input)
        {
            SetText(input, false);
        }

        public void ActivateInputField()
        {
            if (IsActive() && IsInteractable())
            {
                // Focus is taken at once, so isFocused is true as soon as this call returns.
                // TMP_InputField only schedules activation for its next update, and it also
                // refuses when the text component or its font is missing.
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
            m_OnSelect.Invoke(m_Text);
            ActivateInputField();
        }

        public override void OnDeselect(BaseEventData eventData)
        {
            DeactivateInputField();
            m_OnDeselect.Invoke(m_Text);
            base.OnDeselect(eventData);
        }

        /// <summary>Enter on the field: reports the text to onSubmit, then ends editing.</summary>
        public virtual void OnSubmit(BaseEventData eventData)
        {
            if (!IsActive() || !IsInteractable())
            {
                return;
            }
            m_OnSubmit.Invoke(m_Text);
            DeactivateInputField();
        }

        protected override void OnDisable()
        {
            focused = false;
            base.OnDisable();
        }

        private void SetText(string value, bool sendCallback)
        {
            // Assigned text is stored as given, with no character limit applied, while
            // TMP_InputField truncates assigned text to its characterLimit.
            string next = value ?? string.Empty;
            if (next == m_Text)
            {
                return;
            }
            m_Text = next;
            ShowText();
            if (sendCallback)
            {
                m_OnValueChanged.Invoke(m_Text);
            }
        }

        private void ShowText()
        {
            if (m_TextComponent != null)
            {
                m_TextComponent.text = m_Text;
            }
        }
    }
}
