// Stand-in for Unity's UI: Text, Image, Button, Toggle with ToggleGroup, Scrollbar and the
// events they fire; a Selectable honours the CanvasGroups above it.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) { listeners.Add(call); }
        public void Invoke() { foreach (UnityAction a in listeners.ToArray()) a(); }
    }

    public class UnityEvent<T0>
    {
        readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();
        public void AddListener(UnityAction<T0> call) { listeners.Add(call); }
        public void Invoke(T0 arg0) { foreach (UnityAction<T0> a in listeners.ToArray()) a(arg0); }
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;

    public class Graphic : Behaviour
    {
        public Color color = Color.white;
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic
    {
        public Sprite sprite;
    }

    public class Selectable : Behaviour
    {
        public bool interactable = true;

        public bool IsInteractable()
        {
            if (!interactable) return false;
            for (Transform t = transform; t != null; t = t.parent)
                if (t.gameObject.GetComponent<CanvasGroup>() is CanvasGroup g && !g.interactable) return false;
            return true;
        }
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent { }
        [NonSerialized] public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }

    public class Toggle : Selectable
    {
        public class ToggleEvent : UnityEvent<bool> { }
        [NonSerialized] public ToggleEvent onValueChanged = new ToggleEvent();
        public ToggleGroup group;
        bool on;

        public bool isOn
        {
            get { return on; }
            set
            {
                if (on == value) return;
                on = value;
                if (value && group != null) group.NotifyToggleOn(this);
                onValueChanged.Invoke(value);
            }
        }
    }

    public class ToggleGroup : Behaviour
    {
        /// <summary>
        /// Never read, so the last toggle in a group can still be switched off. Unity keeps one
        /// toggle on when this is false.
        /// </summary>
        public bool allowSwitchOff;

        internal void NotifyToggleOn(Toggle toggle)
        {
            foreach (Toggle other in EngineHost.FindAll<Toggle>().Where(t => t.group == this && t != toggle))
                other.isOn = false;
        }
    }

    public class Scrollbar : Selectable
    {
        public class ScrollEvent : UnityEvent<float> { }
        [NonSerialized] public ScrollEvent onValueChanged = new ScrollEvent();
        float current;

        public float value
        {
            get { return current; }
            set
            {
                float v = Math.Clamp(value, 0, 1);
                if (v == current) return;
                current = v;
                onValueChanged.Invoke(v);
            }
        }
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixerSnapshot : Object
    {
        /// <summary>The snapshot that the last transition made current.</summary>
        public static AudioMixerSnapshot InUse { get; private set; }

        /// <summary>
        /// Switches at once and ignores the transition time; Unity blends to the snapshot over that
        /// time.
        /// </summary>
        public void TransitionTo(float timeToReach) { InUse = this; }
    }
}
