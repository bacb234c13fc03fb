// Stand-in for the Unity engine, not Unity itself: the built-in components and UI parts that the
// scripts in src/ call, each recording what was asked of it so that the host can read it back.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider : Component { public bool enabled = true; }

    public class Canvas : Behaviour { }

    public class Light : Behaviour { }

    public class AudioSource : Behaviour
    {
        public int timesPlayed;
        public void Play() => timesPlayed++;
    }

    /// <summary>The physics step applies MovePosition and MoveRotation, and moves the body by its velocity.</summary>
    public class Rigidbody : Component
    {
        public Vector3 velocity;
        internal Vector3? nextPosition;
        internal Quaternion? nextRotation;
        public Vector3 position => transform.position;
        public Quaternion rotation => transform.rotation;
        public void MovePosition(Vector3 position) => nextPosition = position;
        public void MoveRotation(Quaternion rotation) => nextRotation = rotation;
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new();
        public readonly List<string> triggers = new();
        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.GetValueOrDefault(name);
        public void SetTrigger(string name) => triggers.Add(name);
    }

    public class ParticleSystem : Component
    {
        public int emitted;
        public void Emit(int count) => emitted += count;
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Slider : Behaviour
    {
        public float value;
    }

    public class Image : Behaviour
    {
        public Color color;
    }

    public class Button : Behaviour { }
}
