// Stand-in for the engine's UI: Image, Text and Button as plain data; a click is the host calling Button.onClick.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        float fill = 1;
        public Color color = Color.white;
        /// <summary>Clamped to 0..1, as in Unity.</summary>
        public float fillAmount { get => fill; set => fill = Mathf.Clamp01(value); }
    }

    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Button : Behaviour
    {
        public class ButtonClickedEvent
        {
            readonly List<Action> listeners = new List<Action>();
            public void AddListener(Action call) => listeners.Add(call);
            public void Invoke() => Array.ForEach(listeners.ToArray(), l => l());
        }

        public bool interactable = true;
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }
}
