// Stand-in for UnityEngine.UI: Selectable, Button, Toggle and ToggleGroup (values and events as in Unity; no input module).
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Selectable : UIBehaviour, IPointerDownHandler, IPointerUpHandler, ISelectHandler, IDeselectHandler
    {
        [SerializeField] private bool m_Interactable = true;
        [SerializeField] private Graphic m_TargetGraphic;

        /// <summary>
        /// Unlike Unity, turning interactable off here does not clear the EventSystem selection
        /// when this object is selected.
        /// </summary>
        public bool interactable
        {
            get { return m_Interactable; }
            set { m_Interactable = value; }
        }

        public Graphic targetGraphic
        {
            get { return m_TargetGraphic; }
            set { m_TargetGraphic = value; }
        }

        public Image image
        {
            get { return m_TargetGraphic as Image; }
            set { m_TargetGraphic = value; }
        }

        /// <summary>
        /// Interactable when its own flag is set and no enclosing CanvasGroup (up to one that
        /// ignores its parents) forbids interaction.
        /// </summary>
        public virtual bool IsInteractable()
        {
            if (!m_Interactable)
            {
                return false;
            }
            Transform current = transform;
            while (current != null)
            {
                foreach (CanvasGroup group in current.GetComponents<CanvasGroup>())
                {
                    if (!group.enabled)
                    {
                        continue;
                    }
                    if (!group.interactable)
                    {
                        return false;
                    }
                    if (group.ignoreParentGroups)
                    {
                        return true;
                    }
                }
                current = current.parent;
            }
            return true;
        }

        public virtual void Select()
        {
            EventSystem system = EventSystem.current;
            if (system != null && !system.alreadySelecting)
            {
                system.SetSelectedGameObject(gameObject);
            }
        }

        /// <summary>
        /// Any pointer button selects here, unlike Unity's Selectable, which reacts only to the
        /// left button.
        /// </summary>
        public virtual void OnPointerDown(PointerEventData eventData)
        {
            if (IsActive() && IsInteractable())
            {
                Select();
            }
        }

        public virtual void OnPointerUp(PointerEventData eventData)
        {
        }

        public virtual void OnSelect(BaseEventData eventData)
        {
        }

        public virtual void OnDeselect(BaseEventData eventData)
        {
        }
    }

    public class Button : Selectable, IPointerClickHandler, ISubmitHandler
    {
        [Serializable]
        public class ButtonClickedEvent : UnityEvent
        {
        }

        [SerializeField] private ButtonClickedEvent m_OnClick = new ButtonClickedEvent();

        public ButtonClickedEvent onClick
        {
            get { return m_OnClick; }
            set { m_OnClick = value; }
        }

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            // A null eventData counts as a left click here, whereas Unity's Button reads
            // eventData.button directly and fails on null.
            if (eventData != null && eventData.button != PointerEventData.InputButton.Left)
            {
                return;
            }
            Press();
        }

        public virtual void OnSubmit(BaseEventData eventData)
        {
            Press();
        }

        private void Press()
        {
            if (IsActive() && IsInteractable())
            {
                m_OnClick.Invoke();
            }
        }
    }

    public class Toggle : Selectable, IPointerClickHandler, ISubmitHandler
    {
        [Serializable]
        public class ToggleEvent : UnityEvent<bool>
        {
        }

        [SerializeField] private ToggleGroup m_Group;
        [SerializeField] private bool m_IsOn;
        [SerializeField] private ToggleEvent m_OnValueChanged = new ToggleEvent();

        [NonSerialized]
        private ToggleGroup registeredGroup;

        public ToggleEvent onValueChanged
        {
            get { return m_OnValueChanged; }
            set { m_OnValueChanged = value; }
        }

        public bool isOn
        {
            get { return m_IsOn; }
            set { Set(value, true); }
        }

        public ToggleGroup group
        {
            get { return m_Group; }
            set
            {
                m_Group = value;
                JoinGroup(true);
            }
        }

        public void SetIsOnWithoutNotify(bool value)
        {
            Set(value, false);
        }

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (eventData != null && eventData.button != PointerEventData.InputButton.Left)
            {
                return;
            }
            InternalToggle();
        }

        public virtual void OnSubmit(BaseEventData eventData)
        {
            InternalToggle();
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            JoinGroup(false);
        }

        protected override void OnDisable()
        {
            LeaveGroup();
            base.OnDisable();
        }

        private void InternalToggle()
        {
            if (IsActive() && IsInteractable())
            {
                isOn = !isOn;
            }
        }

        private bool InLiveGroup
        {
            get { return m_Group != null && m_Group.isActiveAndEnabled && IsActive(); }
        }

        private void Set(bool value, bool sendCallback)
        {
            if (m_IsOn == value)
            {
                return;
            }
            bool before = m_IsOn;
            m_IsOn = value;
            if (InLiveGroup)
            {
                if (m_IsOn)
                {
                    m_Group.NotifyToggleOn(this, sendCallback);
                }
                else if (!m_Group.allowSwitchOff && !m_Group.AnyTogglesOn())
                {
                    m_IsOn = true;
                }
            }
            // When the group forces this toggle back on, Unity's Toggle still reports
            // onValueChanged(true) and notifies the group; this stub sends nothing in that case.
            if (sendCallback && m_IsOn != before)
            {
                m_OnValueChanged.Invoke(m_IsOn);
            }
        }

        private void JoinGroup(bool notify)
        {
            LeaveGroup();
            if (m_Group == null || !IsActive())
            {
                return;
            }
            m_Group.RegisterToggle(this);
            registeredGroup = m_Group;
            if (m_IsOn && m_Group.isActiveAndEnabled)
            {
                m_Group.NotifyToggleOn(this, notify);
            }
        }

        private void LeaveGroup()
        {
            if (registeredGroup != null)
            {
                registeredGroup.UnregisterToggle(this);
            }
            registeredGroup = null;
        }
    }

    public class ToggleGroup : UIBehaviour
    {
        [SerializeField] private bool m_AllowSwitchOff;

        [NonSerialized]
        private readonly List<Toggle> toggles = new List<Toggle>();

        public bool allowSwitchOff
        {
            get { return m_AllowSwitchOff; }
            set { m_AllowSwitchOff = value; }
        }

        public void RegisterToggle(Toggle toggle)
        {
            if (!toggles.Contains(toggle))
            {
                toggles.Add(toggle);
            }
        }

        public void UnregisterToggle(Toggle toggle)
        {
            toggles.Remove(toggle);
        }

        /// <summary>Turns every other member off because the given one came on.</summary>
        public void NotifyToggleOn(Toggle toggle, bool sendCallback = true)
        {
            // Unlike Unity, which throws an ArgumentException when the toggle is null or not
            // registered in the group, this stub accepts any toggle.
            foreach (Toggle other in toggles.ToArray())
            {
                if (other == toggle || other == null)
                {
                    continue;
                }
                if (sendCallback)
                {
                    other.isOn = false;
                }
                else
                {
                    other.SetIsOnWithoutNotify(false);
                }
            }
        }

        public bool AnyTogglesOn()
        {
            return toggles.Any(t => t != null && t.isOn);
        }

        public IEnumerable<Toggle> ActiveToggles()
        {
            return toggles.Where(t => t != null && t.isOn);
        }

        public Toggle GetFirstActiveToggle()
        {
            return ActiveToggles().FirstOrDefault();
        }

        public void SetAllTogglesOff(bool sendCallback = true)
        {
            bool oldAllow = m_AllowSwitchOff;
            m_AllowSwitchOff = true;
            foreach (Toggle toggle in toggles.ToArray())
            {
                if (toggle == null)
                {
                    continue;
                }
                if (sendCallback)
                {
                    toggle.isOn = false;
                }
                else
                {
                    toggle.SetIsOnWithoutNotify(false);
                }
            }
            m_AllowSwitchOff = oldAllow;
        }

        /// <summary>
        /// Without switch-off, exactly one member stays on: the first one on, or else the first one.
        /// </summary>
        public void EnsureValidState()
        {
            // Unity's EnsureValidState also turns off every active toggle but the first even when
            // switch-off is allowed; this stub leaves them as they are then.
            if (m_AllowSwitchOff || toggles.Count == 0)
            {
                return;
            }
            Toggle first = GetFirstActiveToggle();
            if (first == null)
            {
                toggles[0].isOn = true;
            }
            else
            {
                NotifyToggleOn(first);
            }
        }

        protected override void Start()
        {
            base.Start();
            EnsureValidState();
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            EnsureValidState();
        }
    }
}
