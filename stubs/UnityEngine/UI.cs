// Stand-in for the Unity engine, not Unity's code: the UI components GameManager.cs uses.
// A button's onClick and a field's onValueChanged are what the host wires in the scene.
using System;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text { get; set; } = string.Empty;

        public Color color { get; set; } = new Color(0f, 0f, 0f);
    }

    public class Image : Behaviour
    {
        public Color color { get; set; } = new Color(1f, 1f, 1f);
    }

    public class Button : Behaviour
    {
        public bool interactable { get; set; } = true;

        public Action onClick;
    }

    public class InputField : Behaviour
    {
        string value = string.Empty;

        // The Text shown in the field.
        public Text textComponent;

        public Action<string> onValueChanged;

        // A new value is shown in the field and reported to onValueChanged, even while the field is hidden.
        public string text
        {
            get
            {
                return value;
            }
            set
            {
                if (value != this.value)
                {
                    this.value = value;
                    // Throws when textComponent is unset; Unity skips a missing one.
                    textComponent.text = value;
                    onValueChanged?.Invoke(value);
                }
            }
        }
    }
}
