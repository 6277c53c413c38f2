// Stand-in for Unity UI (UnityEngine.UI) and TextMeshPro (TMPro): plain components holding the
// values the game's scripts set; nothing is drawn.
namespace UnityEngine.UI
{
    public class Text : MonoBehaviour { public string text = string.Empty; }
    public class Slider : MonoBehaviour { public float value; }
    public class Image : MonoBehaviour { public float fillAmount = 1f; }
    public class Button : MonoBehaviour { public bool interactable = true; }
}

namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.MonoBehaviour { public string text = string.Empty; }
}
