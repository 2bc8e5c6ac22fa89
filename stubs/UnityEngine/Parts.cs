// Stand-in for the Unity engine (not Unity itself): renderers, lights, animators, sound and UI text
// only keep the state the scripts set; nothing is drawn or played.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material = new Material();
    }

    public class MeshRenderer : Renderer { }

    public class Material
    {
        public Color color = new Color(1, 1, 1, 1);
    }

    public class Light : Behaviour
    {
        public float intensity = 1;
    }

    public class Animator : Behaviour
    {
        public readonly List<string> triggers = new List<string>();

        public void SetTrigger(string name) => triggers.Add(name);
    }

    public class AudioClip : Object
    {
        public float length;
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying;
        public AudioClip clip;

        public void Play() => isPlaying = true;
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
        public Color color;
    }
}
