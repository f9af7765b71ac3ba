// Stand-in for the Unity engine (not Unity): the host's part, which the start program and the
// tests use to play the engine: run frames, reset the world, make prefabs, tap, point and press.
using System;
using System.IO;

namespace UnityEngine
{
    public static class Host
    {
        static string dataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "maybay_bg");

        /// <summary>The folder behind Application.persistentDataPath.</summary>
        public static string DataPath { get { return dataPath; } set { dataPath = value; } }

        /// <summary>Runs one frame of 0.02 unscaled seconds.</summary>
        public static void Frame() { World.Frame(); }

        public static void RunFrames(int count)
        {
            for (int i = 0; i < count; i++) World.Frame();
        }

        /// <summary>Runs frames for the given unscaled seconds.</summary>
        public static void RunSeconds(float seconds) { RunFrames((int)Math.Round(seconds / World.FrameSeconds)); }

        /// <summary>Empties the world (prefabs and kept objects too) and names the active scene.</summary>
        public static void Reset(string scene) { World.Reset(scene); }

        /// <summary>Turns an object and its children into a prefab: an asset, not in the scene.</summary>
        public static GameObject Prefab(GameObject go)
        {
            go.asset = true;
            return go;
        }

        /// <summary>A tap on the object: OnMouseDown, if it is active and its Collider2D enabled.</summary>
        public static void Tap(GameObject go)
        {
            Collider2D collider = go.GetComponent<Collider2D>();
            if (go.live && (object)collider != null && collider.enabled) World.Send(go, "OnMouseDown", null, false);
        }

        public static void SetPointer(Vector3 screenPosition, bool held)
        {
            World.mousePosition = screenPosition;
            World.mouseHeld = held;
        }

        /// <summary>GetKeyDown answers true for the key during the next frame.</summary>
        public static void PressKey(KeyCode key) { World.keysNext.Add(key); }
    }
}
