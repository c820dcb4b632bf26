// Stand-in for UnityEngine's look-and-sound components, kept plain: Animator stores its parameters
// (nothing animates), AudioSource plays for the clip's length, AudioMixer keeps its values, Camera,
// Light, ParticleSystem, MeshRenderer, TextMesh and Sprite hold their state. Plain C# written from
// Unity's documented behaviour.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        public void SetBool(string name, bool value) { parameters[name] = value; }
        public bool GetBool(string name) { return parameters.TryGetValue(name, out object v) && v is bool b && b; }
        public void SetFloat(string name, float value) { parameters[name] = value; }
        public void SetTrigger(string name) { parameters[name] = true; }
    }

    public class AudioClip : Object
    {
        public float length { get; private set; }
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name, length = (float)lengthSamples / frequency };
        }
    }

    /// <summary>Plays for the clip's length in real time; a looping clip plays until stopped.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1, maxDistance = 500;
        public bool loop;
        float until = -1;
        readonly List<KeyValuePair<AudioClip, float>> shots = new List<KeyValuePair<AudioClip, float>>();

        public void Play() { until = clip == null ? -1 : loop ? float.MaxValue : Time.realtimeSinceStartup + clip.length; }
        public void Stop() { until = -1; }
        public void PlayOneShot(AudioClip clip) { PlayOneShot(clip, 1); }
        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            if (clip != null) shots.Add(new KeyValuePair<AudioClip, float>(clip, Time.realtimeSinceStartup + clip.length));
        }
        public bool isPlaying { get { return Time.realtimeSinceStartup < until || shots.Any(s => Time.realtimeSinceStartup < s.Value); } }
        /// <summary>The clips sounding now: what the host shows.</summary>
        public IEnumerable<AudioClip> Sounding()
        {
            shots.RemoveAll(s => Time.realtimeSinceStartup >= s.Value);
            if (Time.realtimeSinceStartup < until) yield return clip;
            foreach (KeyValuePair<AudioClip, float> s in shots) yield return s.Key;
        }
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60;
        /// <summary>The first enabled camera tagged MainCamera on an active object.</summary>
        public static Camera main
        {
            get { return Engine.Find(typeof(Camera)).Cast<Camera>().FirstOrDefault(c => c.enabled && c.CompareTag("MainCamera")); }
        }
    }

    public class Light : Behaviour { }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
    }
    public class MeshRenderer : Renderer { }

    public class TextMesh : Component
    {
        public string text = "";
    }

    public class Sprite : Object { }
}

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
        readonly Dictionary<string, float> values = new Dictionary<string, float>();
        public bool SetFloat(string name, float value) { values[name] = value; return true; }
        public bool GetFloat(string name, out float value) { return values.TryGetValue(name, out value); }
    }
}

namespace UnityEngine
{
    /// <summary>The immediate-mode GUI event; only declared by the scripts.</summary>
    public class Event { }
}
