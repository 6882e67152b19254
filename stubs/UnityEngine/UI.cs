// Stand-in for the Unity engine's UI. The handlers are what a scene wires to each control.
using System;

// The scripts only import this namespace.
namespace UnityEngine.EventSystems { class EventSystem { } }

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour { }

    public class Mask : Behaviour { }

    public class Scrollbar : Behaviour
    {
        public float value;
    }

    public class Button : Behaviour
    {
        public Action<Button> onClick;
    }

    public class Toggle : Behaviour
    {
        bool on;
        public Action<bool> onValueChanged;

        public bool isOn
        {
            get => on;
            set
            {
                if (on == value) return;
                on = value;
                onValueChanged?.Invoke(value);
            }
        }
    }

    public class InputField : Behaviour
    {
        public string text = "";
        public bool isFocused;
        public Action<InputField> onEndEdit;

        public void Select() => isFocused = true;
        public void ActivateInputField() => isFocused = true;
    }
}
