// Stand-in for the Unity engine: immediate-mode GUI. What OnGUI draws in a frame is kept in drawn;
// the Player fills typed (by the label drawn before a field) and clicked (by a button's text).
using System.Collections.Generic;

namespace UnityEngine
{
    public static class GUI
    {
        public static GUISkin skin;
        public static readonly List<string> drawn = new List<string>();
        public static readonly Dictionary<string, string> typed = new Dictionary<string, string>();
        public static string clicked;
        static string lastLabel;

        public static void Label(Rect position, string text)
        {
            drawn.Add(text);
            lastLabel = text;
        }

        public static void Label(Rect position, Texture2D image) => drawn.Add("(" + image?.name + ")");

        public static string TextField(Rect position, string text, int maxLength)
        {
            if (typed.Remove(lastLabel, out var typedText))
                text = typedText.Length > maxLength ? typedText.Substring(0, maxLength) : typedText;
            drawn.Add("[" + text + "]");
            return text;
        }

        public static bool Button(Rect position, string text)
        {
            drawn.Add("<" + text + ">");
            if (clicked != text) return false;
            clicked = null;
            return true;
        }

        public static void Box(Rect position, string text) => drawn.Add(text);
    }
}
