// Stand-in for TextMesh Pro (TMPro): text components holding their text, colour and size.
using UnityEngine;
using UnityEngine.UI;

namespace TMPro
{
    /// <summary>
    /// Only TopLeft exists here, while TextMesh Pro defines many alignment options.
    /// </summary>
    public enum TextAlignmentOptions { TopLeft = 257 }
    public enum FontStyles { Normal = 0 }

    public class TMP_FontAsset : Object { }

    public abstract class TMP_Text : MaskableGraphic
    {
        [SerializeField] protected string m_text = "";
        public virtual string text { get => m_text; set => m_text = value ?? ""; }
        public float fontSize = 36f;
        public bool enableAutoSizing;
        public float fontSizeMin = 18f, fontSizeMax = 72f;
        public TextAlignmentOptions alignment = TextAlignmentOptions.TopLeft;
        public FontStyles fontStyle;
        public TMP_FontAsset font;
        public bool richText = true;
        public bool enableWordWrapping = true;
    }

    public class TextMeshProUGUI : TMP_Text { }
}
