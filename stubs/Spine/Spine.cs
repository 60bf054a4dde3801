// Stand-in for the Spine runtime (Spine, Spine.Unity): a skeleton renderer that records the animations set on its tracks.
using System.Collections.Generic;

namespace Spine
{
    public class Animation
    {
        public Animation(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }

    public class TrackEntry
    {
        internal TrackEntry(int trackIndex, Animation animation, bool loop, float delay)
        {
            TrackIndex = trackIndex;
            Animation = animation;
            Loop = loop;
            Delay = delay;
            TimeScale = 1f;
        }

        public int TrackIndex { get; }

        public Animation Animation { get; }

        public bool Loop { get; set; }

        public float Delay { get; set; }

        public float TimeScale { get; set; }

        // The entry queued to play after this one.
        public TrackEntry Next { get; internal set; }

        // Nothing plays here, so an entry never completes.
        public event AnimationState.TrackEntryDelegate Complete
        {
            add { }
            remove { }
        }
    }

    public class AnimationState
    {
        public delegate void TrackEntryDelegate(TrackEntry trackEntry);

        private readonly Dictionary<int, TrackEntry> tracks = new Dictionary<int, TrackEntry>();

        // Replaces what the track plays, dropping anything queued on it.
        public TrackEntry SetAnimation(int trackIndex, Animation animation, bool loop)
        {
            var entry = new TrackEntry(trackIndex, animation, loop, 0f);
            tracks[trackIndex] = entry;
            return entry;
        }

        // Queues the animation after the last one on the track, or plays it at once on an empty track.
        public TrackEntry AddAnimation(int trackIndex, Animation animation, bool loop, float delay)
        {
            var entry = new TrackEntry(trackIndex, animation, loop, delay);
            if (!tracks.TryGetValue(trackIndex, out var last))
            {
                tracks[trackIndex] = entry;
                return entry;
            }
            while (last.Next != null)
            {
                last = last.Next;
            }
            last.Next = entry;
            return entry;
        }

        public TrackEntry GetCurrent(int trackIndex)
        {
            return tracks.TryGetValue(trackIndex, out var entry) ? entry : null;
        }
    }
}

namespace Spine.Unity
{
    public class AnimationReferenceAsset : UnityEngine.ScriptableObject
    {
        public string animationName;

        public Animation Animation
        {
            get { return new Animation(string.IsNullOrEmpty(animationName) ? name : animationName); }
        }

        public static implicit operator Animation(AnimationReferenceAsset asset)
        {
            return asset?.Animation;
        }
    }

    public class SkeletonAnimation : UnityEngine.MonoBehaviour
    {
        private AnimationState animationState;

        public AnimationState state
        {
            get { return animationState ??= new AnimationState(); }
        }

        private void Awake()
        {
            // A copy made with Instantiate gets tracks of its own.
            animationState = new AnimationState();
        }
    }
}
