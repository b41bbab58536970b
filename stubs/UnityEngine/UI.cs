// Stand-in for the Unity engine, not the engine: materials, lights, canvas groups, the UI parts and
// events that src/ and the example use. Nothing is drawn.
using System;
using UnityEngine.Events;

namespace UnityEngine
{
    public class Material : Object
    {
        public Color color = Color.white;
    }

    public class Light : Component
    {
        public float intensity = 1;
        public Color color = Color.white;
    }

    public class CanvasGroup : Component
    {
        float groupAlpha = 1;
        public float alpha { get => groupAlpha; set => groupAlpha = Math.Clamp(value, 0, 1); }
        public bool interactable = true;
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Component
    {
        public Color color = Color.white;
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Button : Component
    {
        public UnityEvent onClick = new UnityEvent();
    }

    public class InputField : Component
    {
        public string text = "";
        public Graphic placeholder;
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

    public class UnityEvent
    {
        UnityAction listeners;
        public void AddListener(UnityAction call) => listeners += call;
        public void Invoke() => listeners?.Invoke();
    }
}
