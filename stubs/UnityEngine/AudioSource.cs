// Part of the engine stand-in for Unity (not Unity itself): a silent sound player that keeps
// track of whether its clip would still be playing in game time.
namespace UnityEngine
{
    public class AudioSource : Component
    {
        private AudioClip playing;
        private long startFrame;

        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public float volume { get; set; } = 1f;

        public bool isPlaying => playing != null && (loop || (Engine.TotalFrames - startFrame) / 60.0 < playing.length);

        public void Play()
        {
            playing = clip;
            startFrame = Engine.TotalFrames;
        }

        public void Stop()
        {
            playing = null;
        }
    }
}
