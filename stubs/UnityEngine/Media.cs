// Stand-in for the engine: animation, audio, particles and renderers as plain data; nothing is drawn or heard.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Animation, audio and particle components kept as plain state that nothing samples or mixes.
    /// An Animation reports its named state as playing until Stop, whereas Unity stops a clip that
    /// does not loop when it reaches its end.
    /// </summary>
    public class AnimationClip : Object
    {
        public float length = 1;
    }

    public class AnimationState
    {
        public AnimationClip clip;
        public float speed = 1;
        public string name;
        public float length => clip.length;
    }

    public class Animation : Behaviour, IEnumerable
    {
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        string playing;
        /// <summary>The default clip, played by Play().</summary>
        public AnimationClip clip;

        public AnimationState this[string name] => states.TryGetValue(name, out var s) ? s : null;
        public void AddClip(AnimationClip clip, string name) => states[name] = new AnimationState { clip = clip, name = name };
        public bool isPlaying => playing != null;
        public bool IsPlaying(string name) => playing == name;

        public bool Play()
        {
            foreach (var s in states.Values)
                if (s.clip == clip) return Play(s.name);
            return false;
        }

        public bool Play(string name)
        {
            if (!states.ContainsKey(name)) return false;
            playing = name;
            return true;
        }

        /// <summary>
        /// This switches at once, while Unity blends the new state in over a fade time.
        /// </summary>
        public void CrossFade(string name) => Play(name);
        public void Stop() => playing = null;
        public IEnumerator GetEnumerator() => states.Values.GetEnumerator();
    }

    public class RuntimeAnimatorController : Object { }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public RuntimeAnimatorController runtimeAnimatorController;
        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out bool v) && v;
        /// <summary>The parameters that have been set, as the controller would declare them.</summary>
        public AnimatorControllerParameter[] parameters => bools.Keys.Select(k => new AnimatorControllerParameter { name = k }).ToArray();
    }

    public class AnimatorControllerParameter
    {
        public string name;
    }

    public class AudioClip : Object
    {
        public float length = 1;
    }

    /// <summary>A source plays its clip until Stop, or until the clip's length has passed when it does not loop.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        double playedAt = double.NaN, oneShotEnds;

        public void Play() => playedAt = Time.now;
        public void Stop() { playedAt = double.NaN; oneShotEnds = 0; }
        public void PlayOneShot(AudioClip shot) => oneShotEnds = System.Math.Max(oneShotEnds, Time.now + (shot == null ? 0 : shot.length));

        /// <summary>
        /// With no clip, a source counts as playing after Play, whereas Unity plays nothing.
        /// </summary>
        public bool isPlaying => Time.now < oneShotEnds ||
            !double.IsNaN(playedAt) && (loop || clip == null || Time.now < playedAt + clip.length);
    }

    public class ParticleSystem : Component
    {
        bool emitting = true;
        float sizeMultiplier = 1, speedMultiplier = 1;

        public struct EmissionModule
        {
            internal ParticleSystem system;
            public bool enabled { get => system.emitting; set => system.emitting = value; }
        }

        public struct MainModule
        {
            internal ParticleSystem system;
            public float startSizeMultiplier { get => system.sizeMultiplier; set => system.sizeMultiplier = value; }
            public float startSpeedMultiplier { get => system.speedMultiplier; set => system.speedMultiplier = value; }
        }

        public EmissionModule emission => new EmissionModule { system = this };
        public MainModule main => new MainModule { system = this };
    }

    public class Material : Object { }

    public class Renderer : Component
    {
        public bool enabled = true;
    }

    public class MeshRenderer : Renderer { }

    public class SkinnedMeshRenderer : Renderer { }
}
