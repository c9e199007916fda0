// Stand-in for Unity's UI components: Text, Image and InputField hold what they show; nothing is
// drawn.
using System;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
        public Color color = Color.black;
    }

    public class Image : Behaviour
    {
        float fill = 1;

        public Sprite sprite;

        /// <summary>Clamped to 0..1.</summary>
        public float fillAmount
        {
            get => fill;
            set => fill = Math.Clamp(value, 0f, 1f);
        }
    }

    public class InputField : Behaviour
    {
        public string text = "";
    }
}
