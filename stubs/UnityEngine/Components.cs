// Stand-in for the Unity engine's animation, sound and rendering components. Art is a named placeholder.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        readonly Dictionary<string, int> integers = new Dictionary<string, int>();

        public void SetInteger(string name, int value)
        {
            integers[name] = value;
        }

        public int GetInteger(string name)
        {
            return integers.GetValueOrDefault(name);
        }
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        /// <summary>
        /// There is no speaker: it writes what it plays to standard output.
        /// </summary>
        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            Console.WriteLine($"PlayOneShot: {clip.name} at volume {volumeScale}");
        }
    }

    public class Material : Object
    {
    }

    public class Renderer : Component
    {
        public Material material;
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class RequireComponent : Attribute
    {
        public RequireComponent(Type requiredComponent)
        {
        }
    }
}
