// Stand-in for Unity's sprites, animation, camera, audio and immediate-mode GUI: nothing is drawn
// or heard; each keeps what it was told (the sprite, the animator's state, the clips played, the
// label's text) for the host to show.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Sprite : Object
    {
        public Sprite(string name)
        {
            this.name = name;
        }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
    }

    public class Animator : Behaviour
    {
        private Dictionary<string, bool> mBools = new Dictionary<string, bool>();

        public string state { get; private set; }

        /// <summary>
        /// The trigger's name becomes the state at once. In Unity a trigger only sets a parameter,
        /// and the state changes later through the controller's transitions.
        /// </summary>
        public void SetTrigger(string name)
        {
            state = name;
        }

        public void SetBool(string name, bool value)
        {
            mBools[name] = value;
        }

        public bool GetBool(string name)
        {
            return mBools.TryGetValue(name, out bool tValue) && tValue;
        }

        public void Play(string stateName)
        {
            state = stateName;
        }
    }

    public class Animation : Behaviour
    {
        public int playCount { get; private set; }

        public bool Play()
        {
            playCount++;
            return true;
        }
    }

    public class Camera : Behaviour
    {
    }

    public class AudioListener : Behaviour
    {
    }

    public class AudioClip : Object
    {
        public AudioClip(string name)
        {
            this.name = name;
        }
    }

    public class AudioSource : Behaviour
    {
        public List<AudioClip> played = new List<AudioClip>();

        public void PlayOneShot(AudioClip clip)
        {
            played.Add(clip);
        }
    }

    public enum TextAnchor
    {
        UpperLeft
    }

    public class GUIStyleState
    {
        public Color textColor;
    }

    public class GUIStyle
    {
        public TextAnchor alignment { get; set; }
        public int fontSize { get; set; }
        public GUIStyleState normal { get; set; } = new GUIStyleState();
    }

    public static class GUI
    {
        public static string lastLabel { get; private set; }

        /// <summary>
        /// Only the text is kept here. Unity draws the label, and it accepts the call only from
        /// inside OnGUI.
        /// </summary>
        public static void Label(Rect position, string text, GUIStyle style)
        {
            lastLabel = text;
        }
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
        public float fillAmount = 1f;
    }
}

namespace TMPro
{
    public class TMP_Text : UnityEngine.Behaviour
    {
        public string text { get; set; } = "";

        public void SetText(string text)
        {
            this.text = text;
        }
    }
}
