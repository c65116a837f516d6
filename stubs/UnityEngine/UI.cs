// Stand-in for Unity's UI (UnityEngine.UI, UnityEngine.EventSystems): labels, images, sliders and
// the pointer interfaces; nothing is drawn, the host prints what the labels say.
namespace UnityEngine
{
    /// <summary>
    /// Unity's FontStyle also has Italic and BoldAndItalic; this stub has only Normal and Bold.
    /// </summary>
    public enum FontStyle { Normal, Bold }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color { get; set; } = Color.white;
        public bool raycastTarget { get; set; } = true;
    }

    public class Text : Graphic
    {
        public string text { get; set; } = "";
        public FontStyle fontStyle { get; set; }
        public int fontSize { get; set; } = 14;
    }

    public class Image : Graphic
    {
        public Sprite sprite { get; set; }
    }

    /// <summary>The value stays between 0 and maxValue.</summary>
    public class Slider : Behaviour
    {
        /// <summary>
        /// Unlike Unity's Slider, this stub has no minValue or wholeNumbers, so the lower bound is
        /// always 0.
        /// </summary>
        float max = 1, current;
        public float maxValue { get { return max; } set { max = value; current = Mathf.Clamp(current, 0, max); } }
        public float value { get { return current; } set { current = Mathf.Clamp(value, 0, max); } }
    }

    public class Shadow : Behaviour { }

    public class Outline : Shadow { }

    public class Canvas : Behaviour { }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData { }

    public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IDragHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler { void OnEndDrag(PointerEventData eventData); }
}
