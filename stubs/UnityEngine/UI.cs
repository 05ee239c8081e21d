// Stand-in for the Unity engine: the UI components and pointer events that the game's scripts
// use. They hold their values; nothing is drawn.
namespace UnityEngine.EventSystems
{
    public class UIBehaviour : MonoBehaviour
    {
    }

    public class PointerEventData
    {
    }

    public interface IPointerDownHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }

    public interface IPointerUpHandler
    {
        void OnPointerUp(PointerEventData eventData);
    }
}

namespace UnityEngine.UI
{
    public class Graphic : EventSystems.UIBehaviour
    {
        public Color color = Color.white;
    }

    public class Text : Graphic
    {
        public string text = "";
        public TextAnchor alignment;
        public int fontSize = 14, resizeTextMinSize, resizeTextMaxSize;
        public bool resizeTextForBestFit;
        public Font font;
    }

    public class Image : Graphic
    {
        public Sprite sprite;
    }

    public class Selectable : EventSystems.UIBehaviour
    {
        public bool interactable = true;
    }

    public class Button : Selectable
    {
    }

    public class Slider : Selectable
    {
        public float value;
    }
}
