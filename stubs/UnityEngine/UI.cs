// Stand-in for Unity's UI components (UnityEngine.UI) as the game's scripts use them.
using System;

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Color color = new Color(1f, 1f, 1f);
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic
    {
        float fill = 1f;

        public Sprite sprite;

        /// <summary>Kept within 0..1, as Unity keeps it.</summary>
        public float fillAmount
        {
            get => fill;
            set => fill = Math.Clamp(value, 0f, 1f);
        }
    }

    public class Button : MonoBehaviour
    {
        public Image image => GetComponent<Image>();
    }

    public class Slider : MonoBehaviour
    {
        public float value;
    }
}
