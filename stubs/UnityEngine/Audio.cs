// Stand-in for the engine's AudioSource and AudioClip: no sound, only which clip plays and for
// how long. A clip that does not loop stops at its length.
namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        public float length { get; }

        public AudioClip(string name, float length)
        {
            this.name = name;
            this.length = length;
        }
    }

    public sealed class AudioSource : Component
    {
        float time;

        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public bool isPlaying { get; private set; }

        /// <summary>The last clip played with PlayOneShot.</summary>
        public AudioClip lastOneShot { get; private set; }

        public void Play()
        {
            time = 0;
            isPlaying = clip != null;
        }

        public void Stop()
        {
            isPlaying = false;
        }

        public void PlayOneShot(AudioClip clip)
        {
            lastOneShot = clip;
        }

        internal void Advance(float dt)
        {
            if (!isPlaying) return;
            time += dt;
            if (!loop && time >= clip.length) isPlaying = false;
        }
    }
}
