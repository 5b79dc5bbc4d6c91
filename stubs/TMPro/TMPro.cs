// Stand-in for TextMesh Pro (TMPro): text components holding their text, colour and size.
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

namespace TMPro
{
    public enum TextAlignmentOptions { TopLeft = 257, Top = 258, TopRight = 260, Left = 513, Center = 514, Right = 516, BottomLeft = 1025, Bottom = 1026, BottomRight = 1028 }
    public enum FontStyles { Normal = 0, Bold = 1, Italic = 2, Underline = 4 }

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
        public float alpha { get => color.a; set => color = new Color(color.r, color.g, color.b, value); }
        public void SetText(string sourceText) => text = sourceText;
        public void SetText(string sourceText, float arg0) => text = Format(sourceText, arg0);
        public void SetText(string sourceText, float arg0, float arg1) => text = Format(Format(sourceText, arg0), arg1);
        public void ForceMeshUpdate() { }

        static string Format(string s, float v)
        {
            int i = s.IndexOf('{');
            int j = i < 0 ? -1 : s.IndexOf('}', i);
            if (j < 0) return s;
            var spec = s.Substring(i + 1, j - i - 1);
            int colon = spec.IndexOf(':');
            int decimals = colon >= 0 && int.TryParse(spec.Substring(colon + 1), out var d) ? d : 0;
            return s.Substring(0, i) + v.ToString("F" + decimals, CultureInfo.InvariantCulture) + s.Substring(j + 1);
        }
    }

    public class TextMeshProUGUI : TMP_Text { }
    public class TextMeshPro : TMP_Text { }
}
