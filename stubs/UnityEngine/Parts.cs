// Stand-in for the Unity engine, not the engine itself: rendering, animation, audio and physics are
// plain here. The renderer prints what a player would see change to Engine.Output.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Sprite : Object
    {
    }

    public class SpriteRenderer : Component
    {
        Sprite shown;
        public bool flipY;
        public string sortingLayerName = "Default";

        public Sprite sprite
        {
            get { return shown; }
            set
            {
                if (value != shown && value != null)
                    Engine.Print((transform.parent != null ? transform.parent.name : name) + " <- " + value.name);
                shown = value;
            }
        }
    }

    public class Animator : Behaviour
    {
        public float speed = 1f;

        // There are no animations to play: the trigger is shown.
        public void SetTrigger(string name) { Engine.Print(this.name + " > " + name); }
    }

    public class AudioClip : Object
    {
    }

    // Nothing is heard.
    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip) { }
        public void Play() { }
    }

    // Nothing is simulated, so no trigger message ever arrives.
    public class Rigidbody2D : Component
    {
        public void AddForce(Vector2 force) { }
    }

    public class Collider2D : Behaviour
    {
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        string shown;

        public string text
        {
            get { return shown; }
            set
            {
                if (value != shown && !string.IsNullOrEmpty(value))
                    Engine.Print(name + ": " + value);
                shown = value;
            }
        }
    }

    public class Image : Component
    {
        Sprite shown;
        public Color color = new Color(1, 1, 1);

        public Sprite sprite
        {
            get { return shown; }
            set
            {
                if (value != shown && value != null)
                    Engine.Print(name + " <- " + value.name);
                shown = value;
            }
        }
    }

    public class HorizontalLayoutGroup : Component
    {
        public float spacing;
    }
}

namespace UnityEngine.Audio
{
    // Keeps what SetFloat set, so that it can be read back.
    public class AudioMixer : Object
    {
        readonly Dictionary<string, float> values = new Dictionary<string, float>();

        public bool SetFloat(string name, float value) { values[name] = value; return true; }

        public bool GetFloat(string name, out float value) { return values.TryGetValue(name, out value); }
    }
}
