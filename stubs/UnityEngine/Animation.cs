// Stand-in for the engine's Animation component on every loaded model. Blank art has no clip
// lengths, so every clip lasts one fixed length.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum WrapMode
    {
        Once = 1,
        Loop = 2
    }

    public sealed class AnimationState
    {
        public float time { get; set; }
    }

    public sealed class Animation : Component
    {
        const float length = 0.5f;
        Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        AnimationState current;

        public WrapMode wrapMode { get; set; }

        /// <summary>The clip playing, or null.</summary>
        public string playingClip { get; private set; }

        public bool isPlaying => playingClip != null;

        public AnimationState this[string name]
        {
            get
            {
                if (!states.TryGetValue(name, out AnimationState s))
                {
                    s = new AnimationState();
                    states[name] = s;
                }
                return s;
            }
        }

        /// <summary>The clip already playing goes on; another starts from 0.</summary>
        public void CrossFade(string animation, float fadeLength)
        {
            if (playingClip == animation) return;
            playingClip = animation;
            current = this[animation];
            current.time = 0;
        }

        public void Stop()
        {
            playingClip = null;
        }

        internal void Advance(float dt)
        {
            if (playingClip == null) return;
            current.time += dt;
            if (wrapMode == WrapMode.Once && current.time >= length) playingClip = null;
        }

        internal override Component Clone()
        {
            Animation copy = (Animation)base.Clone();
            copy.states = new Dictionary<string, AnimationState>();
            copy.playingClip = null;
            return copy;
        }
    }
}
