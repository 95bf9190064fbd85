// Stand-in for Unity's UI components and events: they keep their values and draw nothing.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent<T0>
    {
        readonly List<UnityAction<T0>> calls = new List<UnityAction<T0>>();

        public void AddListener(UnityAction<T0> call) => calls.Add(call);

        public void Invoke(T0 arg0)
        {
            foreach (var call in calls)
                call(arg0);
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text = "";
    }

    public class Image : MonoBehaviour
    {
        public float fillAmount = 1;
    }

    public class Slider : MonoBehaviour
    {
        /// <summary>
        /// Unity's Slider clamps value to its range and fires onValueChanged; this plain field
        /// keeps any number, such as 100, silently.
        /// </summary>
        public float value;
    }

    public class Dropdown : MonoBehaviour
    {
        public class DropdownEvent : UnityEvent<int> { }

        int m_Value;

        public DropdownEvent onValueChanged = new DropdownEvent();

        /// <summary>Setting a different value fires onValueChanged.</summary>
        public int value
        {
            get => m_Value;
            set
            {
                if (m_Value == value)
                    return;
                m_Value = value;
                onValueChanged.Invoke(value);
            }
        }
    }
}
