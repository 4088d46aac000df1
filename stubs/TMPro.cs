// A stand-in for TextMeshPro's UI text: it keeps the text and draws nothing.
namespace TMPro;

public class TextMeshProUGUI : UnityEngine.Component
{
    public string text;
}
