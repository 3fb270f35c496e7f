// Stand-in for the Unity engine: the engine's components as plain placeholders. Sprites and clips
// are names, renderers keep their sorting order, sounds keep their state and PlayClipAtPoint logs
// the clip's name, and an Animation sends the events that the scene set up at their times.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Sprite : Object
    {
        public Sprite(string name) { this.name = name; }
    }

    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    public class Renderer : Component
    {
        public int sortingOrder;
        public bool enabled = true;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
    }

    public class MeshRenderer : Renderer { }

    public class TextMesh : Component
    {
        public string text = "";
    }

    public class BoxCollider : Component
    {
        public bool enabled = true;
    }

    public class Animator : Component
    {
        public string state = "";
        public void Play(string stateName) { state = stateName; }
    }

    public class AnimationEvent
    {
        public float time;
        public string functionName;
    }

    /// <summary>
    /// Play remembers the clip. The default clip's events, set up by the scene, are sent to the
    /// object at their times (scaled), each time it plays.
    /// </summary>
    public class Animation : Component
    {
        internal static readonly List<Animation> playing = new List<Animation>();
        public readonly List<AnimationEvent> events = new List<AnimationEvent>();
        public string clip = "";
        float played;
        int sent;

        public bool Play()
        {
            clip = "default";
            played = 0f;
            sent = 0;
            if (events.Count > 0 && !playing.Contains(this)) playing.Add(this);
            return true;
        }

        public bool Play(string animation)
        {
            clip = animation;
            return true;
        }

        // It plays on enable when it has events to send (the loading bar's).
        internal override void Enabled()
        {
            if (events.Count > 0) Play();
        }
        internal override void Disabled() { playing.Remove(this); }

        internal static void Tick(float delta)
        {
            foreach (Animation a in playing.ToArray())
            {
                a.played += delta;
                while (a.sent < a.events.Count && a.events[a.sent].time <= a.played && playing.Contains(a))
                {
                    a.gameObject.SendMessage(a.events[a.sent++].functionName);
                }
                if (a.sent >= a.events.Count) playing.Remove(a);
            }
        }
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool loop, mute;
        public float volume = 1f;
        public bool isPlaying { get; private set; }

        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
        public void Pause() { isPlaying = false; }

        // Nothing sounds here: the clip's name is logged.
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
        {
            PlayerLoop.Log("sound " + (clip == null ? "(none)" : clip.name));
        }
    }
}
