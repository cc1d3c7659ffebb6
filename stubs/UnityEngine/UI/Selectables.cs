// Stand-in for UnityEngine.UI's controls: Selectable, ColorBlock, Button, Toggle, ToggleGroup, InputField, Dropdown, Scrollbar.
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public struct ColorBlock
    {
        public Color normalColor;
    }

    /// <summary>A control that takes input while it is active and interactable.</summary>
    public class Selectable : UIBehaviour
    {
        public bool interactable = true;
        public ColorBlock colors = new ColorBlock { normalColor = Color.white };

        public virtual bool IsInteractable()
        {
            return interactable;
        }
    }

    /// <summary>A click (ScreenText.Click) invokes onClick when the button is active and interactable.</summary>
    public class Button : Selectable, IPointerClickHandler
    {
        public class ButtonClickedEvent : UnityEvent
        {
        }

        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (IsActive() && IsInteractable())
            {
                onClick.Invoke();
            }
        }
    }

    /// <summary>
    /// Setting isOn to a new value fires onValueChanged. In a group, the toggle that turns on turns
    /// the others off, and the last one on stays on. A click flips isOn.
    /// </summary>
    public class Toggle : Selectable, IPointerClickHandler
    {
        public class ToggleEvent : UnityEvent<bool>
        {
        }

        private bool m_IsOn;
        private ToggleGroup m_Group;

        public ToggleEvent onValueChanged = new ToggleEvent();

        public ToggleGroup group
        {
            get { return m_Group; }
            set { m_Group = value; }
        }

        public bool isOn
        {
            get { return m_IsOn; }
            set
            {
                if (m_IsOn == value)
                {
                    return;
                }
                m_IsOn = value;
                if (m_Group != null && m_Group.IsActive() && IsActive())
                {
                    if (m_IsOn || !m_Group.AnyTogglesOn())
                    {
                        m_IsOn = true;
                        m_Group.NotifyToggleOn(this);
                    }
                }
                if (m_IsOn == value)
                {
                    onValueChanged.Invoke(m_IsOn);
                }
            }
        }

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (IsActive() && IsInteractable())
            {
                isOn = !isOn;
            }
        }
    }

    /// <summary>Its toggles are the active and enabled toggles whose group is set to it.</summary>
    public class ToggleGroup : UIBehaviour
    {
        private List<Toggle> Toggles()
        {
            List<Toggle> toggles = new List<Toggle>();
            foreach (Toggle t in FindObjectsOfType<Toggle>())
            {
                if (t.group == this)
                {
                    toggles.Add(t);
                }
            }
            return toggles;
        }

        internal bool AnyTogglesOn()
        {
            return Toggles().Exists(t => t.isOn);
        }

        internal void NotifyToggleOn(Toggle toggle)
        {
            foreach (Toggle other in Toggles())
            {
                if (other != toggle)
                {
                    other.isOn = false;
                }
            }
        }

        public IEnumerable<Toggle> ActiveToggles()
        {
            return Toggles().FindAll(t => t.isOn);
        }
    }

    /// <summary>
    /// A text field. Setting text to a new value fires onValueChanged, as in Unity. Typing
    /// (ScreenText.Type) replaces the text one character at a time through onValidateInput, then
    /// fires onEndEdit. The field never has keyboard focus here.
    /// </summary>
    public class InputField : Selectable
    {
        public delegate char OnValidateInput(string text, int charIndex, char addedChar);

        public class OnChangeEvent : UnityEvent<string>
        {
        }

        public class SubmitEvent : UnityEvent<string>
        {
        }

        private string m_Text = "";

        public OnChangeEvent onValueChanged = new OnChangeEvent();
        public SubmitEvent onEndEdit = new SubmitEvent();
        public OnValidateInput onValidateInput;
        public bool readOnly;

        public string text
        {
            get { return m_Text; }
            set
            {
                value = value ?? "";
                if (m_Text == value)
                {
                    return;
                }
                m_Text = value;
                onValueChanged.Invoke(m_Text);
            }
        }

        public bool isFocused
        {
            get { return false; }
        }

        /// <summary>Types text as a user does after selecting the field (which selects all of it).</summary>
        internal void TypeText(string typed)
        {
            string built = "";
            foreach (char c in typed)
            {
                char added = onValidateInput != null ? onValidateInput(built, built.Length, c) : c;
                if (added == '\0')
                {
                    continue;
                }
                built += added;
                text = built;
            }
            text = built;
            onEndEdit.Invoke(m_Text);
        }
    }

    /// <summary>
    /// A drop-down list. Setting value to a new index (clamped to the options) shows that option's
    /// text in captionText and fires onValueChanged; with no options the value stays, as in Unity.
    /// Without a caption set, the caption is the Text of the child "Label" (made if missing).
    /// A tap opens its list, "Dropdown List": a toggle "Item i" an option, with the option's text as its "Item Label";
    /// a tap on an item sets value to that option and closes the list.
    /// </summary>
    public class Dropdown : Selectable, IPointerClickHandler
    {
        public class OptionData
        {
            public string text;
            public Sprite image;

            public OptionData()
            {
            }

            public OptionData(string text)
            {
                this.text = text;
            }
        }

        public class DropdownEvent : UnityEvent<int>
        {
        }

        private int m_Value;
        private Text m_CaptionText;
        private GameObject m_List;

        public List<OptionData> options = new List<OptionData>();
        public DropdownEvent onValueChanged = new DropdownEvent();

        public Text captionText
        {
            get
            {
                if (m_CaptionText == null)
                {
                    Transform label = transform.Find("Label");
                    if (label == null)
                    {
                        GameObject go = new GameObject("Label");
                        go.transform.SetParent(transform, false);
                        label = go.transform;
                    }
                    m_CaptionText = label.GetComponent<Text>();
                    if (m_CaptionText == null)
                    {
                        m_CaptionText = label.gameObject.AddComponent<Text>();
                    }
                }
                return m_CaptionText;
            }
            set { m_CaptionText = value; }
        }

        public int value
        {
            get { return m_Value; }
            set
            {
                if (value == m_Value || options.Count == 0)
                {
                    return;
                }
                m_Value = Mathf.Clamp(value, 0, options.Count - 1);
                RefreshShownValue();
                onValueChanged.Invoke(m_Value);
            }
        }

        private void RefreshShownValue()
        {
            captionText.text = options.Count > 0 ? options[Mathf.Clamp(m_Value, 0, options.Count - 1)].text : "";
        }

        public void AddOptions(List<string> optionList)
        {
            foreach (string option in optionList)
            {
                options.Add(new OptionData(option));
            }
            RefreshShownValue();
        }

        public void ClearOptions()
        {
            options.Clear();
            m_Value = 0;
            RefreshShownValue();
        }

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (!IsActive() || !IsInteractable() || m_List != null)
            {
                return;
            }
            m_List = new GameObject("Dropdown List");
            m_List.transform.SetParent(transform, false);
            for (int i = 0; i < options.Count; i++)
            {
                int index = i;
                GameObject item = new GameObject("Item " + i);
                item.transform.SetParent(m_List.transform, false);
                GameObject label = new GameObject("Item Label");
                label.transform.SetParent(item.transform, false);
                label.AddComponent<Text>().text = options[i].text;
                Toggle toggle = item.AddComponent<Toggle>();
                toggle.isOn = i == m_Value;
                toggle.onValueChanged.AddListener(on =>
                {
                    value = index;
                    Destroy(m_List);
                });
            }
        }
    }

    /// <summary>Keeps its value in 0..1; a new value fires onValueChanged. Dragging moves nothing here.</summary>
    public class Scrollbar : Selectable, IDragHandler
    {
        public class ScrollEvent : UnityEvent<float>
        {
        }

        private float m_Value;

        public ScrollEvent onValueChanged = new ScrollEvent();

        public float value
        {
            get { return m_Value; }
            set
            {
                value = Mathf.Clamp01(value);
                if (m_Value == value)
                {
                    return;
                }
                m_Value = value;
                onValueChanged.Invoke(m_Value);
            }
        }

        public virtual void OnDrag(PointerEventData eventData)
        {
        }
    }
}
