// Stand-in for Unity's value types and small components: Vector2, Vector3, Color, ColorUtility,
// Collider (a button's marker), ParticleSystem, AudioSource (no audio device: it keeps the clip it
// was given), AudioClip, TextAsset.
using System.Globalization;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 one { get { return new Vector3(1, 1, 1); } }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public static class ColorUtility
    {
        // "#RRGGBB" or "#RRGGBBAA"; false, with color left default, for anything else.
        public static bool TryParseHtmlString(string html, out Color color)
        {
            color = default(Color);
            uint v;
            // Unity's own parser also accepts the short "#RGB" and "#RGBA" forms and color names
            // such as "red"; this stub rejects those and returns false.
            if (html == null || !html.StartsWith("#") || (html.Length != 7 && html.Length != 9)
                || !uint.TryParse(html.Substring(1), NumberStyles.HexNumber, null, out v))
            {
                return false;
            }
            if (html.Length == 7)
            {
                v = (v << 8) | 0xff;
            }
            color = new Color((v >> 24) / 255f, ((v >> 16) & 0xff) / 255f, ((v >> 8) & 0xff) / 255f, (v & 0xff) / 255f);
            return true;
        }
    }

    public class Collider : Component
    {
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying;

        public void Play()
        {
            isPlaying = true;
        }
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip lastClip;

        public void PlayOneShot(AudioClip clip)
        {
            lastClip = clip;
        }
    }

    public class TextAsset : Object
    {
        public readonly string text;

        public TextAsset(string text)
        {
            this.text = text;
        }

        public override string ToString()
        {
            return text;
        }
    }
}
