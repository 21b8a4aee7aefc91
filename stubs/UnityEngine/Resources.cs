// Stand-in for the Unity engine: Resources (the host's prefabs, the game's Resources/ folder, blank
// placeholders for art and sound) and WWW (real reads of file:// URLs and of http on this machine).
using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class Font : Object { }

	public static class Resources
	{
		/// <summary>The game's Resources/ folder: beside the program, or the nearest one above the working folder.</summary>
		public static string Folder {
			get {
				string local = Path.Combine (AppContext.BaseDirectory, "Resources");
				if (Directory.Exists (local)) return local;
				for (DirectoryInfo d = new DirectoryInfo (Directory.GetCurrentDirectory ()); d != null; d = d.Parent)
					if (Directory.Exists (Path.Combine (d.FullName, "Resources"))) return Path.Combine (d.FullName, "Resources");
				return local;
			}
		}

		public static Object Load (string path) { return Load (path, null); }
		public static T Load<T> (string path) where T : Object { return (T)Load (path, typeof (T)); }
		public static Object Load (string path, Type type)
		{
			if (type == null || typeof (GameObject).IsAssignableFrom (type)) {
				GameObject prefab = Engine.Prefab (path);
				if (prefab != null || type != null) return prefab;
			}
			string dir = Path.GetDirectoryName (Path.Combine (Folder, path));
			string[] files = Directory.Exists (dir) ? Directory.GetFiles (dir, Path.GetFileName (path) + ".*") : new string[0];
			if (files.Length > 0) {
				string ext = Path.GetExtension (files[0]).ToLowerInvariant ();
				Type found = ext == ".txt" || ext == ".csv" || ext == ".json" || ext == ".bytes" || ext == ".xml" ? typeof (TextAsset)
					: ext == ".ogg" || ext == ".mp3" || ext == ".wav" ? typeof (AudioClip) : typeof (Texture2D);
				if (type == null || type.IsAssignableFrom (found)) {
					if (found == typeof (TextAsset)) return new TextAsset { name = Path.GetFileName (path), text = File.ReadAllText (files[0]) };
					type = found;
				}
			}
			// Unity gives null for a path with no asset, but here any non-component type gets a
			// blank placeholder, for example a 1×1 Texture2D.
			if (type == null || typeof (Component).IsAssignableFrom (type)) return null;
			return Placeholder (type, path);
		}
		static Object Placeholder (Type type, string path)
		{
			if (type == typeof (Texture2D) || type == typeof (Texture)) return new Texture2D (1, 1) { name = Path.GetFileName (path) };
			if (type == typeof (Material)) return new Material ((Shader)null) { name = Path.GetFileName (path) };
			Object o = (Object)Activator.CreateInstance (type);
			o.name = Path.GetFileName (path);
			return o;
		}
		public static Object GetBuiltinResource (Type type, string path) { return Placeholder (type, path); }
	}

	/// <summary>Reads a URL on a worker thread; file:// and http on this machine.</summary>
	public class WWW
	{
		readonly Task<byte[]> task;
		static readonly HttpClient client = new HttpClient ();

		public WWW (string url)
		{
			this.url = url;
			Uri uri = new Uri (url);
			// a file is read at once, so runs repeat exactly; this machine's server answers in its time
			if (uri.IsFile) {
				try { task = Task.FromResult (File.ReadAllBytes (uri.LocalPath)); } catch (Exception e) { task = Task.FromException<byte[]> (e); }
				return;
			}
			// Unity's WWW reaches any host; this stub fails every non-file URL that is not
			// loopback.
			if (!uri.IsLoopback) {
				task = Task.FromException<byte[]> (new HttpRequestException ("no route to " + uri.Host + ": only this machine is reachable"));
				return;
			}
			task = Task.Run (async () => {
				using (HttpResponseMessage r = await client.GetAsync (uri)) {
					r.EnsureSuccessStatusCode ();
					return await r.Content.ReadAsByteArrayAsync ();
				}
			});
		}
		public string url { get; private set; }
		public bool isDone { get { return task.IsCompleted; } }
		/// <summary>
		/// Unity reports fractional download progress; here it is only 0 or 1.
		/// </summary>
		public float progress { get { return isDone ? 1f : 0f; } }
		public string error { get { return task.IsFaulted ? (task.Exception.InnerException ?? task.Exception).Message : null; } }
		public byte[] bytes { get { return task.IsCompleted && !task.IsFaulted ? task.Result : new byte[0]; } }
		public string text { get { return System.Text.Encoding.UTF8.GetString (bytes); } }
		public Texture2D texture { get { Texture2D t = new Texture2D (2, 2); t.LoadImage (bytes); return t; } }
		/// <summary>
		/// This is empty; Unity's Dispose stops a running download and frees the object.
		/// </summary>
		public void Dispose () { }
	}

	public static class QualitySettings
	{
		public static readonly string[] names = { "Fastest", "Fast", "Simple", "Good", "Beautiful", "Fantastic" };
		static int level = 3;
		public static int GetQualityLevel () { return level; }
		public static void SetQualityLevel (int index) { SetQualityLevel (index, true); }
		/// <summary>
		/// The second argument is ignored; only the index is stored and logged.
		/// </summary>
		public static void SetQualityLevel (int index, bool applyExpensiveChanges) { level = Mathf.Clamp (index, 0, names.Length - 1); Debug.Log ("QualitySettings: level " + level + " (" + names[level] + ")"); }
	}
}
