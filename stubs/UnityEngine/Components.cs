// Stand-in for UnityEngine (engine host): Camera, AudioListener, AudioSource, Animator and ParticleSystem (state only; nothing is drawn or heard).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Camera : Behaviour
    {
        // The first enabled camera tagged "MainCamera", as in Unity.
        public static Camera main
        {
            get
            {
                foreach (Object o in World.FindObjects(typeof(Camera), false))
                {
                    var cam = (Camera)o;
                    if (cam.enabled && cam.gameObject.CompareTag("MainCamera"))
                    {
                        return cam;
                    }
                }
                return null;
            }
        }

        public float aspect
        {
            get { return pixelHeight == 0 ? 1f : (float)pixelWidth / pixelHeight; }
        }

        public int pixelWidth
        {
            get { return targetTexture != null ? targetTexture.width : Screen.width; }
        }

        public int pixelHeight
        {
            get { return targetTexture != null ? targetTexture.height : Screen.height; }
        }

        public RenderTexture targetTexture { get; set; }

        // Number of Render calls (nothing is drawn).
        public int RenderCount { get; private set; }

        public void Render()
        {
            RenderCount++;
        }
    }

    public sealed class AudioListener : Behaviour
    {
        public static float volume { get; set; } = 1f;
    }

    public sealed class AudioSource : Behaviour
    {
        private bool playing;
        private float playStartTime;
        private float startOffset;

        public AudioClip clip { get; set; }

        public float volume { get; set; } = 1f;

        public float pitch { get; set; } = 1f;

        public bool loop { get; set; }

        public bool mute { get; set; }

        // Whether a clip is playing: a clip of known length stops on its own unless it loops.
        public bool isPlaying
        {
            get
            {
                if (!playing)
                {
                    return false;
                }
                if (!loop && clip != null && clip.length > 0f && Elapsed() >= clip.length)
                {
                    playing = false;
                }
                return playing;
            }
        }

        public float time
        {
            get
            {
                if (!playing || clip == null || clip.length <= 0f)
                {
                    return startOffset;
                }
                float t = Elapsed();
                return loop ? t % clip.length : Math.Min(t, clip.length);
            }
            set
            {
                startOffset = Math.Max(0f, value);
                playStartTime = Time.unscaledTime;
            }
        }

        private float Elapsed()
        {
            return startOffset + (Time.unscaledTime - playStartTime) * Math.Abs(pitch);
        }

        public void Play()
        {
            playing = clip != null;
            playStartTime = Time.unscaledTime;
        }

        public void Stop()
        {
            playing = false;
            startOffset = 0f;
        }

        public void Pause()
        {
            if (playing)
            {
                startOffset = time;
                playing = false;
            }
        }
    }

    public class Animator : Behaviour
    {
        private readonly Dictionary<int, object> parameters = new Dictionary<int, object>();

        /// <summary>
        /// Ids come from this stub's own hash loop, so they match each other within this stub but
        /// need not equal the ids Unity gives for the same names; a null name hashes like an empty
        /// one.
        /// </summary>
        public static int StringToHash(string name)
        {
            unchecked
            {
                int hash = (int)2166136261;
                foreach (char c in name ?? string.Empty)
                {
                    hash = (hash ^ c) * 16777619;
                }
                return hash;
            }
        }

        public void SetBool(string name, bool value)
        {
            parameters[StringToHash(name)] = value;
        }

        public void SetBool(int id, bool value)
        {
            parameters[id] = value;
        }

        public bool GetBool(string name)
        {
            return GetBool(StringToHash(name));
        }

        public bool GetBool(int id)
        {
            return parameters.TryGetValue(id, out object v) && v is bool b && b;
        }

        // A trigger stays set until ResetTrigger (no state machine consumes it here).
        public void SetTrigger(string name)
        {
            parameters[StringToHash(name)] = Trigger;
        }

        public void ResetTrigger(string name)
        {
            parameters.Remove(StringToHash(name));
        }

        public bool IsTriggerSet(string name)
        {
            return parameters.TryGetValue(StringToHash(name), out object v) && ReferenceEquals(v, Trigger);
        }

        private static readonly object Trigger = new object();
    }

    public sealed class ParticleSystem : Component
    {
        private bool playing;
        /// <summary>
        /// The rate is only stored and read back through emission. Unlike Unity, playing never
        /// creates particles, so only Emit and SetParticles change particleCount.
        /// </summary>
        private float emissionRate = 10f;
        /// <summary>
        /// Particles are never simulated. Unity moves, ages and removes them each frame, but here
        /// they keep their position and remainingLifetime until SetParticles replaces them.
        /// </summary>
        private Particle[] particles = Array.Empty<Particle>();

        public bool isPlaying
        {
            get { return playing; }
        }

        public int particleCount
        {
            get { return particles.Length; }
        }

        public EmissionModule emission
        {
            get { return new EmissionModule(this); }
        }

        public void Play()
        {
            playing = true;
            foreach (ParticleSystem p in GetComponentsInChildren<ParticleSystem>(true))
            {
                p.playing = true;
            }
        }

        public void Stop()
        {
            playing = false;
            foreach (ParticleSystem p in GetComponentsInChildren<ParticleSystem>(true))
            {
                p.playing = false;
            }
        }

        // Adds count particles at this system's position, each living one second (for hosts and tests).
        public void Emit(int count)
        {
            var list = new List<Particle>(particles);
            for (int i = 0; i < count; i++)
            {
                list.Add(new Particle { position = transform.position, remainingLifetime = 1f });
            }
            particles = list.ToArray();
        }

        public int GetParticles(Particle[] output)
        {
            if (output == null)
            {
                return 0;
            }
            int n = Math.Min(output.Length, particles.Length);
            Array.Copy(particles, output, n);
            return n;
        }

        public void SetParticles(Particle[] input)
        {
            SetParticles(input, input?.Length ?? 0);
        }

        public void SetParticles(Particle[] input, int size)
        {
            size = Math.Max(0, Math.Min(size, input?.Length ?? 0));
            particles = new Particle[size];
            if (size > 0)
            {
                Array.Copy(input, particles, size);
            }
        }

        public struct Particle
        {
            public Vector3 position { get; set; }

            public float remainingLifetime { get; set; }
        }

        public struct MinMaxCurve
        {
            public MinMaxCurve(float constant)
            {
                this.constant = constant;
            }

            public float constant { get; set; }

            public static implicit operator MinMaxCurve(float constant)
            {
                return new MinMaxCurve(constant);
            }
        }

        public struct EmissionModule
        {
            private readonly ParticleSystem system;

            internal EmissionModule(ParticleSystem system)
            {
                this.system = system;
            }

            public MinMaxCurve rateOverTime
            {
                get { return new MinMaxCurve(system.emissionRate); }
                set { system.emissionRate = value.constant; }
            }
        }
    }
}
