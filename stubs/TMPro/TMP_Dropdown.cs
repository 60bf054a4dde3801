// Stand-in for TextMeshPro: TMP_Dropdown (options, selected value, caption and change event as in Unity; no popup list).
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace TMPro
{
    public class TMP_Dropdown : Selectable
    {
        [Serializable]
        public class OptionData
        {
            [SerializeField] private string m_Text;
            [SerializeField] private Sprite m_Image;

            public OptionData()
            {
            }

            public OptionData(string text)
            {
                m_Text = text;
            }

            public OptionData(Sprite image)
            {
                m_Image = image;
            }

            public OptionData(string text, Sprite image)
            {
                m_Text = text;
                m_Image = image;
            }

            public string text
            {
                get { return m_Text; }
                set { m_Text = value; }
            }

            public Sprite image
            {
                get { return m_Image; }
                set { m_Image = value; }
            }
        }

        [Serializable]
        public class DropdownEvent : UnityEvent<int>
        {
        }

        [SerializeField] private TMP_Text m_CaptionText;
        [SerializeField] private int m_Value;
        [SerializeField] private List<OptionData> m_Options = new List<OptionData>();
        [SerializeField] private DropdownEvent m_OnValueChanged = new DropdownEvent();

        public TMP_Text captionText
        {
            get { return m_CaptionText; }
            set
            {
                m_CaptionText = value;
                RefreshShownValue();
            }
        }

        public List<OptionData> options
        {
            get { return m_Options; }
            set
            {
                m_Options = value ?? new List<OptionData>();
                RefreshShownValue();
            }
        }

        public DropdownEvent onValueChanged
        {
            get { return m_OnValueChanged; }
            set { m_OnValueChanged = value; }
        }

        public int value
        {
            get { return m_Value; }
            set { Set(value, true); }
        }

        public void SetValueWithoutNotify(int input)
        {
            Set(input, false);
        }

        public void AddOptions(List<OptionData> options)
        {
            m_Options.AddRange(options);
            RefreshShownValue();
        }

        public void AddOptions(List<string> options)
        {
            foreach (string option in options)
            {
                m_Options.Add(new OptionData(option));
            }
            RefreshShownValue();
        }

        public void ClearOptions()
        {
            m_Options.Clear();
            m_Value = 0;
            RefreshShownValue();
        }

        /// <summary>Shows the selected option's text in the caption, or blanks it when there is none.</summary>
        public void RefreshShownValue()
        {
            // Only the caption text is refreshed. This stub has no captionImage, so an option's
            // sprite is never shown, while TMP_Dropdown also copies the selected option's image to
            // its caption image.
            OptionData shown = m_Options.Count > 0 ? m_Options[Mathf.Clamp(m_Value, 0, m_Options.Count - 1)] : null;
            if (m_CaptionText != null)
            {
                m_CaptionText.text = shown != null && shown.text != null ? shown.text : string.Empty;
            }
        }

        protected override void Start()
        {
            base.Start();
            RefreshShownValue();
        }

        /// <summary>The index is kept within the options; with no options a new value is ignored.</summary>
        private void Set(int input, bool sendCallback)
        {
            if (m_Options.Count == 0)
            {
                return;
            }
            int next = Math.Max(0, Math.Min(input, m_Options.Count - 1));
            // The clamped index is compared, so with three options and 2 selected, setting 7
            // changes nothing and sends no event. TMP_Dropdown compares the raw input instead, so
            // there 7 differs from 2 and onValueChanged fires again with 2.
            if (next == m_Value)
            {
                return;
            }
            m_Value = next;
            RefreshShownValue();
            if (sendCallback)
            {
                m_OnValueChanged.Invoke(m_Value);
            }
        }
    }
}
