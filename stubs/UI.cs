// Stand-in for the Unity engine's UI and event-system parts (UnityEngine.UI,
// UnityEngine.EventSystems): components with the fields that the scripts use; nothing is drawn.
namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text = "";
        public Color color = Color.white;
    }

    public class Image : MonoBehaviour
    {
        public Color color = Color.white;
        public Sprite sprite;
    }

    public class Button : MonoBehaviour { }

    public class Slider : MonoBehaviour
    {
        public float value;
    }

    public class Toggle : MonoBehaviour { }

    public class CanvasGroup : MonoBehaviour
    {
        public float alpha = 1;
    }

    public class GridLayoutGroup : MonoBehaviour
    {
        public void CalculateLayoutInputHorizontal() { }
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData { }

    public interface IPointerClickHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }
}

namespace UnityEngine.Networking
{
    // Only the namespace is used.
    static class NamespaceMarker { }
}
