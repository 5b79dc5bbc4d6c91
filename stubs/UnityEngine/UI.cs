// Stand-in for the Unity engine API (UnityEngine.UI, UnityEngine.Events, UnityEngine.EventSystems): UI components, UnityEvent and the event-system types.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public abstract class UnityEventBase { }

    public class UnityEvent : UnityEventBase
    {
        readonly List<UnityAction> calls = new List<UnityAction>();
        public void AddListener(UnityAction call) => calls.Add(call);
        public void RemoveAllListeners() => calls.Clear();
        public void Invoke() { foreach (var c in calls.ToArray()) c(); }
    }
}

namespace UnityEngine.EventSystems
{
    public class UIBehaviour : MonoBehaviour { }
}

namespace UnityEngine.UI
{
    public class Graphic : EventSystems.UIBehaviour
    {
        public Color color = Color.white;
        public bool raycastTarget = true;
    }
    public class MaskableGraphic : Graphic { public bool maskable = true; }

    public class Image : MaskableGraphic
    {
        public enum Type { Simple }
        public enum FillMethod { Radial360 }
        public Sprite sprite;
        public Sprite overrideSprite;
        public Type type;
        public FillMethod fillMethod = FillMethod.Radial360;
        public bool preserveAspect;
        public bool fillClockwise = true;
        public int fillOrigin;
        float fill = 1f;
        public float fillAmount { get => fill; set => fill = Mathf.Clamp01(value); }
    }

    public class Selectable : EventSystems.UIBehaviour
    {
        public bool interactable = true;
        public Graphic targetGraphic;
        public Image image
        {
            // In this stub the getter falls back to an Image found on the object, or adds a new
            // one; Unity's getter gives only the target graphic as an Image, or null.
            get => targetGraphic as Image ?? GetComponent<Image>() ?? gameObject.AddComponent<Image>();
            set => targetGraphic = value;
        }
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }

    public static class LayoutRebuilder
    {
        /// <summary>
        /// Does nothing in this stub, whereas Unity recalculates the layout under the given root at
        /// once.
        /// </summary>
        public static void ForceRebuildLayoutImmediate(RectTransform layoutRoot) { }
    }

    public class AspectRatioFitter : EventSystems.UIBehaviour
    {
        public enum AspectMode { None, WidthControlsHeight, HeightControlsWidth }
        public AspectMode aspectMode;
        public float aspectRatio = 1f;
    }

    public class CanvasScaler : EventSystems.UIBehaviour
    {
        public float matchWidthOrHeight;
    }
}
