// Stand-in for the Unity engine (UnityEngine): WWW, AssetBundle, TextAsset and Resources.
// WWW reads a file:// URL or a bare path from disk, and http(s) over the network, done at once.
// Every http(s) request goes to the server named by the setting UNITY_SERVER (by default
// http://127.0.0.1:8000), keeping its path, so no run reaches the addresses the code names.
// A bundle's mainAsset is a GameObject when the file is prefab text, else a TextAsset:
//   prefab <root name> [component types]
//   <child path> [component types] [inactive]
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW : IDisposable
    {
        private static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };
        private AssetBundle bundle;

        public string error { get; private set; }
        public byte[] bytes { get; private set; }
        /// <summary>
        /// Always 1 here because the constructor has already finished the transfer, whereas Unity's
        /// WWW raises progress from 0 while the download runs.
        /// </summary>
        public float progress { get { return 1f; } }

        public WWW(string url)
        {
            if (url.StartsWith("http://") || url.StartsWith("https://"))
            {
                string server = Application.Setting("UNITY_SERVER", "http://127.0.0.1:8000").TrimEnd('/');
                try
                {
                    // Blocks until the response is read, up to the 30-second timeout, unlike
                    // Unity's WWW, which returns at once and downloads in the background.
                    HttpResponseMessage response = client.GetAsync(server + new Uri(url).PathAndQuery).GetAwaiter().GetResult();
                    if (response.IsSuccessStatusCode) bytes = response.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult();
                    else error = (int)response.StatusCode + " " + response.ReasonPhrase;
                }
                catch (Exception ex) when (ex is HttpRequestException || ex is TaskCanceledException)
                {
                    error = ex.Message;
                }
                return;
            }
            string path = url.StartsWith("file://") ? url.Substring("file://".Length) : url;
            if (File.Exists(path)) bytes = File.ReadAllBytes(path);
            else error = "Couldn't open file " + path;
        }

        public AssetBundle assetBundle
        {
            get
            {
                if (bundle == null && error == null) bundle = new AssetBundle(bytes);
                return bundle;
            }
        }

        public void Dispose() { }
    }

    public class AssetBundle
    {
        private readonly byte[] data;
        private Object main;

        internal AssetBundle(byte[] data) { this.data = data; }

        public Object mainAsset
        {
            get
            {
                if (main == null)
                {
                    string text = TextAsset.Decode(data);
                    main = text.StartsWith(Prefab.Mark) ? Prefab.Parse(text) : new TextAsset(data);
                }
                return main;
            }
        }

        /// <summary>Nothing is held outside this object, so there is nothing more to free.</summary>
        public void Unload(bool unloadAllLoadedObjects) { }
    }

    public class TextAsset : Object
    {
        public TextAsset(byte[] bytes) { this.bytes = bytes; }

        public byte[] bytes { get; private set; }

        public string text { get { return Decode(bytes); } }

        internal static string Decode(byte[] data)
        {
            return new UTF8Encoding(false).GetString(data).TrimStart('\uFEFF');
        }
    }

    public static class Resources
    {
        /// <summary>Reads Assets/Resources/&lt;path&gt;.prefab, or gives null.</summary>
        public static Object Load(string path)
        {
            string file = Path.Combine(Application.dataPath, "Resources", path + ".prefab");
            return File.Exists(file) ? Prefab.Parse(File.ReadAllText(file)) : null;
        }
    }

    internal static class Prefab
    {
        internal const string Mark = "prefab ";

        internal static GameObject Parse(string text)
        {
            string[] lines = text.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
            string[] head = Words(lines[0].Substring(Mark.Length));
            GameObject root = new GameObject(head[0], false);
            Fill(root, head.Skip(1));
            foreach (string line in lines.Skip(1))
            {
                string[] words = Words(line);
                Transform current = root.transform;
                foreach (string part in words[0].Split('/'))
                {
                    Transform child = current.Find(part);
                    if (child == null)
                    {
                        child = new GameObject(part, false).transform;
                        child.parent = current;
                    }
                    current = child;
                }
                Fill(current.gameObject, words.Skip(1));
            }
            return root;
        }

        private static string[] Words(string line)
        {
            return line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
        }

        private static void Fill(GameObject go, IEnumerable<string> words)
        {
            foreach (string word in words)
            {
                if (word == "inactive")
                {
                    go.SetActive(false);
                    continue;
                }
                Type type = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(word)).FirstOrDefault(t => t != null);
                if (type == null) throw new InvalidDataException("prefab: no component type " + word);
                go.AddComponent(type);
            }
        }
    }
}
