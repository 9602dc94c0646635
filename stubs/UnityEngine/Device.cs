// Stand-in for the engine's device and asset services (UnityEngine): PlayerPrefs in a file under
// Application.persistentDataPath, Resources read from the build's Resources folder, WWW over HTTP (host
// names mapped by Engine.Hosts to this machine) or from a file, the screen and camera shape, Application
// and Handheld (which only report what they were asked), and the Animation, AudioSource, Renderer,
// Collider and TextMesh components, which hold values and keep time; nothing is drawn or heard.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static Dictionary<string, int> values;
        static string loadedFrom;

        static string FilePath
        {
            get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); }
        }

        static Dictionary<string, int> Values()
        {
            if (values != null && loadedFrom == FilePath)
                return values;
            loadedFrom = FilePath;
            values = new Dictionary<string, int>();
            if (File.Exists(FilePath))
            {
                foreach (string line in File.ReadAllLines(FilePath))
                {
                    int tab = line.LastIndexOf('\t');
                    if (tab > 0)
                        values[line.Substring(0, tab)] = int.Parse(line.Substring(tab + 1));
                }
            }
            return values;
        }

        internal static void Forget()
        {
            values = null;
        }

        public static int GetInt(string key)
        {
            int value;
            return Values().TryGetValue(key, out value) ? value : 0;
        }

        /// <summary>
        /// Writes the file on every call in this stub; Unity keeps the change in memory and writes
        /// it only on Save or when the app quits.
        /// </summary>
        public static void SetInt(string key, int value)
        {
            Values()[key] = value;
            Save();
        }

        public static void DeleteAll()
        {
            Values().Clear();
            Save();
        }

        public static void Save()
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllLines(FilePath, Values().Select(pair => pair.Key + "\t" + pair.Value));
        }
    }

    public class TextAsset : Object
    {
        public string text;
    }

    public class Texture : Object
    {
        public int width, height;
    }

    public class Texture2D : Texture
    {
        byte[] data;

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
            data = new byte[width * height * 4];
        }

        public byte[] GetRawTextureData()
        {
            return data;
        }
    }

    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
        public float length;
    }

    public static class Resources
    {
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        public static string Folder
        {
            get { return Path.Combine(AppContext.BaseDirectory, "Resources"); }
        }

        public static T Load<T>(string path) where T : Object
        {
            string file = Find(path);
            if (file == null)
                return null;
            string key = typeof(T).Name + ":" + file;
            Object asset;
            if (!loaded.TryGetValue(key, out asset))
            {
                asset = Read(file);
                loaded[key] = asset;
            }
            // The asset's kind comes only from the file extension, so an image always comes back
            // as a Sprite and Load<Texture2D> on it gives null here, unlike Unity, which loads an
            // imported image as a Texture2D. Each type asked for also gets its own object here,
            // where Unity returns one object per asset.
            return asset as T;
        }

        public static Object Load(string path)
        {
            return Load<Object>(path);
        }

        static string Find(string path)
        {
            string dir = Path.GetDirectoryName(Path.Combine(Folder, path));
            if (!Directory.Exists(dir))
                return null;
            return Directory.GetFiles(dir, Path.GetFileName(path) + ".*").OrderBy(f => f).FirstOrDefault();
        }

        static Object Read(string file)
        {
            string name = Path.GetFileNameWithoutExtension(file);
            byte[] bytes = File.ReadAllBytes(file);
            switch (Path.GetExtension(file).ToLowerInvariant())
            {
                case ".png":
                case ".jpg":
                    return new Sprite { name = name };
                case ".wav":
                    return new AudioClip { name = name, length = WavLength(bytes) };
                default:
                    return new TextAsset { name = name, text = Encoding.UTF8.GetString(bytes) };
            }
        }

        /// <summary>Seconds of sound in a PCM WAV file: the data chunk's size over the bytes per second.</summary>
        static float WavLength(byte[] wav)
        {
            int byteRate = BitConverter.ToInt32(wav, 28);
            for (int i = 12; i + 8 <= wav.Length; i += 8 + BitConverter.ToInt32(wav, i + 4))
                if (Encoding.ASCII.GetString(wav, i, 4) == "data")
                    return BitConverter.ToInt32(wav, i + 4) / (float)byteRate;
            return 0;
        }
    }

    public static class Application
    {
        static string dataPath;

        /// <summary>The app's data folder: the setting TOYPACK_DATA, else a folder in the user's home.</summary>
        public static string persistentDataPath
        {
            get
            {
                if (dataPath == null)
                    dataPath = Environment.GetEnvironmentVariable("TOYPACK_DATA")
                        ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".toypack");
                return dataPath;
            }
            // Settable in this stub; Unity's persistentDataPath is read-only.
            set { dataPath = value; }
        }

        public static string streamingAssetsPath
        {
            get { return Path.Combine(AppContext.BaseDirectory, "StreamingAssets"); }
        }

        public static int loadedLevel
        {
            get { return Engine.loadedLevel; }
        }

        public static void LoadLevel(string name)
        {
            Engine.LoadScene(name);
        }

        public static void OpenURL(string url)
        {
            // Only reports the address; Unity opens it in the device's browser or handler.
            Engine.Report("URL opened: " + url);
        }
    }

    public enum FullScreenMovieControlMode
    {
        Full,
        Minimal,
        CancelOnInput,
        Hidden
    }

    public enum FullScreenMovieScalingMode
    {
        None,
        AspectFit,
        AspectFill,
        Fill
    }

    public static class Handheld
    {
        public static void PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode, FullScreenMovieScalingMode scalingMode)
        {
            // Only reports the path and returns at once; on a device Unity plays the movie and
            // pauses the app until it ends.
            Engine.Report("movie played: " + path);
        }

        public static void PlayFullScreenMovie(string path, Color bgColor)
        {
            PlayFullScreenMovie(path, bgColor, FullScreenMovieControlMode.Full, FullScreenMovieScalingMode.AspectFit);
        }

        public static void PlayFullScreenMovie(string path)
        {
            PlayFullScreenMovie(path, Color.black);
        }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed, writable fields in this stub; in Unity these are read-only properties that give
        /// the real screen size.
        /// </summary>
        public static int width = 1920;
        public static int height = 1080;
    }

    public class Camera : Behaviour
    {
        static readonly Camera mainCamera = new Camera();

        public static Camera main
        {
            // In this stub a single camera always exists; Unity's Camera.main is null when no
            // enabled camera is tagged MainCamera.
            get { return mainCamera; }
        }

        public float aspect
        {
            get { return Screen.width / (float)Screen.height; }
        }
    }

    public static class GUI
    {
        public static int depth;
        public static Texture lastDrawn;

        public static void DrawTexture(Rect position, Texture image)
        {
            // Only records the image; Unity draws it on the screen.
            lastDrawn = image;
        }
    }

    public class WWWForm
    {
        readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

        public void AddField(string fieldName, string value)
        {
            fields.Add(new KeyValuePair<string, string>(fieldName, value));
        }

        internal HttpContent Content()
        {
            return new FormUrlEncodedContent(fields);
        }
    }

    /// <summary>A download: a file path is read from disk; an address goes over HTTP, its host mapped by
    /// Engine.Hosts to this machine. A host that is not mapped and not this machine is not reached.</summary>
    public class WWW
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        static readonly List<Task> pending = new List<Task>();
        readonly Task task;
        byte[] result;
        string failure;

        public WWW(string url) : this(url, null)
        {
        }

        public WWW(string url, WWWForm form)
        {
            this.url = url;
            Uri uri;
            if (!Uri.TryCreate(url, UriKind.Absolute, out uri) || uri.IsFile)
            {
                string path = uri != null && uri.IsFile ? uri.LocalPath : url;
                if (File.Exists(path))
                    result = File.ReadAllBytes(path);
                else
                    failure = "Couldn't open file " + path;
                task = Task.CompletedTask;
                return;
            }
            string mapped;
            if (Engine.Hosts.TryGetValue(uri.Host, out mapped))
                uri = new Uri(mapped.TrimEnd('/') + uri.PathAndQuery);
            else if (!uri.IsLoopback)
            {
                // Fails at once for a host that is neither mapped in Engine.Hosts nor this
                // machine; Unity would try to reach that host over the network.
                failure = "Could not resolve host: " + uri.Host;
                task = Task.CompletedTask;
                return;
            }
            task = Fetch(uri, form);
            pending.Add(task);
        }

        /// <summary>A frame takes real time on a device: downloads asked for in a frame are answered (ten
        /// seconds at most) by its end, whether a script yields them or polls isDone.</summary>
        internal static void FinishPending()
        {
            Task.WaitAll(pending.ToArray(), TimeSpan.FromSeconds(10));
            pending.Clear();
        }

        async Task Fetch(Uri uri, WWWForm form)
        {
            try
            {
                HttpResponseMessage response = form == null ? await client.GetAsync(uri) : await client.PostAsync(uri, form.Content());
                byte[] body = await response.Content.ReadAsByteArrayAsync();
                if (response.IsSuccessStatusCode)
                    result = body;
                else
                    failure = (int)response.StatusCode + " " + response.ReasonPhrase;
            }
            catch (Exception e)
            {
                failure = e.Message;
            }
        }

        public readonly string url;

        /// <summary>Waits (ten seconds at most) for the answer; the frame loop calls this for a coroutine that yields the download.</summary>
        internal bool WaitDone()
        {
            task.Wait(TimeSpan.FromSeconds(10));
            // Gives true even when ten seconds pass with no answer, so the coroutine resumes while
            // isDone is still false; Unity keeps the coroutine waiting until the download has
            // finished.
            return true;
        }

        public bool isDone
        {
            get { return task.IsCompleted; }
        }

        public float progress
        {
            // Only 0 or 1 in this stub; Unity reports the fraction downloaded so far.
            get { return isDone ? 1f : 0f; }
        }

        public string error
        {
            get { return isDone ? failure : null; }
        }

        public byte[] bytes
        {
            get { return isDone ? result : null; }
        }

        public string text
        {
            get { return isDone && result != null ? Encoding.UTF8.GetString(result) : string.Empty; }
        }
    }

    public class AnimationEvent
    {
        public float time;
        public string functionName;
    }

    public class AnimationClip : Object
    {
        public float length;
        public readonly List<AnimationEvent> events = new List<AnimationEvent>();

        public void AddEvent(AnimationEvent animationEvent)
        {
            events.Add(animationEvent);
        }
    }

    /// <summary>Plays named clips in game time and sends each clip event's function to its GameObject when it comes due.</summary>
    public class Animation : Behaviour
    {
        public AnimationClip clip;
        readonly Dictionary<string, AnimationClip> clips = new Dictionary<string, AnimationClip>();
        AnimationClip playing;
        float clipTime;

        public void AddClip(AnimationClip newClip, string newName)
        {
            newClip.name = newName;
            clips[newName] = newClip;
            if (clip == null)
                clip = newClip;
        }

        public bool Play()
        {
            return Start(clip);
        }

        public bool Play(string animation)
        {
            AnimationClip found;
            return clips.TryGetValue(animation, out found) && Start(found);
        }

        bool Start(AnimationClip next)
        {
            if (next == null)
                return false;
            playing = next;
            clipTime = -1e-6f;
            return true;
        }

        internal void Advance(float deltaTime)
        {
            if (playing == null)
                return;
            AnimationClip current = playing;
            float from = clipTime;
            clipTime += deltaTime;
            foreach (AnimationEvent e in current.events.ToArray())
            {
                if (e.time > from && e.time <= clipTime)
                {
                    gameObject.SendMessage(e.functionName);
                    if (playing != current)
                        return;
                }
            }
            if (clipTime >= current.length)
                playing = null;
        }
    }

    /// <summary>Keeps time while a clip plays: it plays for the clip's length over its pitch; nothing is heard.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public float pitch = 1;
        float played;
        float startedAt = -1;
        AudioClip pausedClip;

        public bool isPlaying
        {
            get { return startedAt >= 0 && clip != null && Played() < clip.length; }
        }

        float Played()
        {
            return played + (startedAt >= 0 ? (Time.time - startedAt) * pitch : 0);
        }

        /// <summary>Starts the clip, or goes on from where Pause left the same clip.</summary>
        public void Play()
        {
            if (clip != pausedClip)
                played = 0;
            pausedClip = null;
            startedAt = Time.time;
            if (clip != null)
                Engine.Report("sound played: " + clip.name);
        }

        public void Pause()
        {
            if (startedAt < 0)
                return;
            played = Played();
            pausedClip = clip;
            startedAt = -1;
        }

        public void Stop()
        {
            pausedClip = null;
            played = 0;
            startedAt = -1;
        }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class TextMesh : Component
    {
        public string text;
    }
}
