// Stand-in for Unity's rendering, audio and asset types. Nothing is drawn or heard: renderers,
// materials, cameras and audio sources keep their values, and Resources loads the game's assets from
// the Resources folder beside the program.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace UnityEngine
{
    public class Texture : Object { }

    public class TextAsset : Object
    {
        public string text { get; internal set; }
    }

    public class AudioClip : Object
    {
        public float length { get; internal set; }
    }

    public class Material : Object
    {
        public Color color = Color.white;
        public Texture mainTexture;
        readonly Dictionary<string, Vector2> scales = new Dictionary<string, Vector2>();
        readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

        public void SetTextureScale(string name, Vector2 scale) { scales[name] = scale; }
        public void SetTextureOffset(string name, Vector2 offset) { offsets[name] = offset; }
        public Vector2 GetTextureScale(string name) { return scales.ContainsKey(name) ? scales[name] : new Vector2(1, 1); }
        public Vector2 GetTextureOffset(string name) { return offsets.ContainsKey(name) ? offsets[name] : Vector2.zero; }
    }

    public class Renderer : Component
    {
        Material own;

        public Material material { get { return own ?? (own = new Material()); } }
        public Material[] materials { get { return new[] { material }; } }

        /// <summary>
        /// A unit square under the object's scale.
        /// </summary>
        public Bounds bounds
        {
            get
            {
                Vector3 s = transform.lossyScale;
                return new Bounds(transform.position, new Vector3(Math.Abs(s.x) / 2, Math.Abs(s.y) / 2, Math.Abs(s.z) / 2));
            }
        }
    }

    public class SpriteRenderer : Renderer
    {
        public Color color = Color.white;
    }

    public class MeshRenderer : Renderer { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        float playedAt = float.NegativeInfinity;

        public void Play() { playedAt = Host.realTime; }
        public bool isPlaying { get { return clip != null && Host.realTime < playedAt + clip.length; } }
    }

    public class Animator : Behaviour
    {
        public void Play(string stateName) { }
    }

    public class ParticleSystem : Component { }

    public class Canvas : Behaviour
    {
        public Camera worldCamera;
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;

        public static Camera[] allCameras { get { return Host.components.OfType<Camera>().Where(c => c.live).ToArray(); } }
        public static int allCamerasCount { get { return allCameras.Length; } }
        public static Camera main { get { return allCameras.FirstOrDefault(c => c.CompareTag("MainCamera")); } }

        /// <summary>
        /// Screen pixels (origin bottom left) to world units; z is the distance from the camera.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Vector3 p = transform.position;
            float aspect = (float)Screen.width / Screen.height;
            return new Vector3(
                p.x + (position.x / Screen.width * 2 - 1) * orthographicSize * aspect,
                p.y + (position.y / Screen.height * 2 - 1) * orthographicSize,
                p.z + position.z);
        }
    }

    public static class Resources
    {
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        /// <summary>
        /// Reads Resources/path with the first extension found, once per path: .prefab gives a
        /// GameObject outside the scene, .xml or .txt a TextAsset, .png a Texture, .wav an AudioClip.
        /// </summary>
        public static Object Load(string path)
        {
            Object asset;
            if (loaded.TryGetValue(path, out asset)) return asset;
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            string extension = new[] { ".prefab", ".xml", ".txt", ".png", ".wav" }.FirstOrDefault(e => File.Exists(file + e));
            string name = Path.GetFileName(path);
            switch (extension)
            {
                case ".prefab":
                    asset = Prefab(XElement.Load(file + extension), null, name);
                    break;
                case ".xml":
                case ".txt":
                    asset = new TextAsset { name = name, text = File.ReadAllText(file + extension) };
                    break;
                case ".png":
                    asset = new Texture { name = name };
                    break;
                case ".wav":
                    asset = new AudioClip { name = name, length = WaveLength(File.ReadAllBytes(file + extension)) };
                    break;
            }
            return loaded[path] = asset;
        }

        public static void UnloadUnusedAssets() { }

        /// <summary>
        /// The data size over the byte rate of a canonical 44-byte WAV header.
        /// </summary>
        static float WaveLength(byte[] wave)
        {
            int byteRate = BitConverter.ToInt32(wave, 28);
            return byteRate == 0 ? 0 : (float)BitConverter.ToInt32(wave, 40) / byteRate;
        }

        /// <summary>
        /// &lt;GameObject name tag active scale components disabled&gt; with nested children; scale is
        /// "x y", components lists type names, disabled those of them added disabled, and the root's
        /// name defaults to the file's.
        /// </summary>
        static GameObject Prefab(XElement element, Transform parent, string name)
        {
            GameObject go = new GameObject((string)element.Attribute("name") ?? name, false);
            go.tag = (string)element.Attribute("tag") ?? go.tag;
            if ((string)element.Attribute("active") == "false") go.SetActive(false);
            if (parent != null) go.transform.SetParent(parent, false);
            float[] scale = Names(element, "scale").Select(v => float.Parse(v, CultureInfo.InvariantCulture)).ToArray();
            if (scale.Length == 2) go.transform.localScale = new Vector3(scale[0], scale[1], 1);
            foreach (string type in Names(element, "components"))
                go.AddComponentQuietly(ComponentType(type));
            foreach (string type in Names(element, "disabled"))
                ((Behaviour)go.GetComponent(ComponentType(type))).enabled = false;
            foreach (XElement child in element.Elements("GameObject")) Prefab(child, go.transform, null);
            return go;
        }

        static string[] Names(XElement element, string attribute)
        {
            return ((string)element.Attribute(attribute) ?? "").Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        }

        static Type ComponentType(string name)
        {
            return new[] { typeof(Component).Assembly, Assembly.Load("Assembly-CSharp") }.SelectMany(a => a.GetTypes())
                .First(t => t.Name == name && typeof(Component).IsAssignableFrom(t));
        }
    }
}
