// Stand-in for the engine, not the engine: sound, resources, sprites, the camera, input and the
// cursor. The sound device's stand-in prints the name of each clip played.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip)
        {
            if (!clip) Debug.LogError("PlayOneShot was called with a null AudioClip.");
            else Console.WriteLine("play " + clip.name);
        }
    }

    public static class Resources
    {
        /// <summary>Finds a file of that name, any extension, in the project's Resources folder.</summary>
        public static T Load<T>(string path) where T : Object, new()
        {
            var folder = Path.Combine(AppContext.BaseDirectory, "Resources");
            if (!Directory.EnumerateFiles(folder).Any(f => Path.GetFileNameWithoutExtension(f) == path)) return null;
            return new T { name = path };
        }
    }

    public class SpriteRenderer : Behaviour
    {
        public Color color = new Color(1, 1, 1);
    }

    public class Texture2D : Object { }

    public class Camera : Behaviour
    {
        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();
        /// <summary>One screen unit is one world unit, from the camera's position.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 position) => transform.position + position;
        public Ray ScreenPointToRay(Vector3 position) => new Ray(ScreenToWorldPoint(position), new Vector3(0, 0, 1));
    }

    public enum KeyCode { LeftControl = 306 }

    /// <summary>Set by the start: the pointer, and what was pressed this frame (cleared at its end).</summary>
    public static class Input
    {
        public static Vector3 mousePosition;
        public static readonly HashSet<object> down = new HashSet<object>();
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        public static bool GetMouseButtonDown(int button) => down.Contains(button);
        public static bool GetKey(KeyCode key) => down.Contains(key);
        public static bool GetButtonDown(string buttonName) => down.Contains(buttonName);
        public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
    }

    public enum CursorMode { Auto }

    public static class Cursor
    {
        public static bool visible = true;
        /// <summary>The system cursor's image; null is the standard one.</summary>
        public static Texture2D texture;
        public static void SetCursor(Texture2D texture, Vector2 hotspot, CursorMode cursorMode) => Cursor.texture = texture;
    }
}
