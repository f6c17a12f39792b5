// Stand-in for the Unity engine's UI: the fields that the game's scripts set; nothing is drawn.
namespace UnityEngine.UI {
    public class Image : MonoBehaviour {
        public Sprite sprite;
        public Color color = Color.white;
        public float fillAmount = 1f;
    }

    public class Text : MonoBehaviour {
        public string text = "";
    }

    public class Slider : MonoBehaviour {
        public float value;
    }
}
