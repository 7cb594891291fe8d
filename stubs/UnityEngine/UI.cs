// Stand-in for the Unity engine's UI and events, not the engine itself: the widgets' values that the
// game's scripts read and set, and button clicks.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        List<UnityAction> calls = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            calls.Add(call);
        }

        public void Invoke()
        {
            foreach (UnityAction call in calls.ToList())
            {
                call();
            }
        }

        /// <summary>
        /// A clone keeps the calls bound to an engine object, as the editor's own listeners are kept,
        /// pointed at the clone's counterpart; calls added at run time are not copied.
        /// </summary>
        internal UnityEvent Copy(Dictionary<Object, Object> map)
        {
            var copy = (UnityEvent)MemberwiseClone();
            copy.calls = calls.Where(c => c.Target is Object).Select(c => (UnityAction)System.Delegate.CreateDelegate(typeof(UnityAction), map.ContainsKey((Object)c.Target) ? map[(Object)c.Target] : c.Target, c.Method)).ToList();
            return copy;
        }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Color color = new Color(1, 1, 1, 1);
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic
    {
    }

    public class Button : MonoBehaviour
    {
        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        public class ButtonClickedEvent : Events.UnityEvent
        {
        }
    }

    public class InputField : MonoBehaviour
    {
        public string text = "";
    }

    public class Dropdown : MonoBehaviour
    {
        public int value;
    }

    public class Toggle : MonoBehaviour
    {
        public bool isOn;
    }
}
