// Stand-in for Unity UI (UnityEngine.UI) and UnityEngine.Events: the UI components keep the values they are given
// (no layout, no drawing); a Button's onClick runs its listeners when invoked.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        List<UnityAction> calls = new List<UnityAction>();
        public void AddListener(UnityAction call) => calls.Add(call);
        public void Invoke() { foreach (UnityAction a in calls.ToArray()) a(); }

        // The copy made by Instantiate: listeners on components of the copied hierarchy are moved to their copies.
        internal UnityEvent CopyFor(Dictionary<Object, Object> map)
        {
            var e = (UnityEvent)MemberwiseClone();
            e.calls = calls.ConvertAll(a => a.Target is Object o && map.TryGetValue(o, out Object n)
                ? (UnityAction)Delegate.CreateDelegate(typeof(UnityAction), n, a.Method) : a);
            return e;
        }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Color color = Color.white;
    }

    public class Text : Graphic
    {
        public string text = "";
        public int fontSize = 14;
        public Font font;
        public TextAnchor alignment;
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        public bool fillCenter = true;
    }

    public class Selectable : MonoBehaviour
    {
        public bool interactable = true;
    }

    public class Button : Selectable
    {
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
        public class ButtonClickedEvent : UnityEvent { }
    }

    public class InputField : Selectable
    {
        public string text = "";
    }

    public class Slider : Selectable
    {
        public float minValue, maxValue = 1f, value;
    }

    public class LayoutElement : MonoBehaviour
    {
        public float minWidth = -1f, minHeight = -1f, preferredHeight = -1f;
    }

    public class VerticalLayoutGroup : MonoBehaviour
    {
        public float spacing;
        public RectOffset padding = new RectOffset();
    }

    public class ScrollRect : MonoBehaviour
    {
        public float verticalNormalizedPosition;
    }
}
