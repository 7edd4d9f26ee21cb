// A stand-in for TextMeshPro written for this project, not TextMeshPro's code: text is kept, never drawn.
namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.Behaviour
    {
        public string text = "";
    }
}
