// Stand-in for Unity's platform services: preferences, device id, script attributes, the download cache and asset bundles.
using System.Security.Cryptography;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, string> values = new Dictionary<string, string>();

		public static void SetString(string key, string value) => values[key] = value;
		public static void Save() => File.WriteAllText(Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.json"), JsonSerializer.Serialize(values, new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping }));
	}

	public static class SystemInfo
	{
		public static string deviceUniqueIdentifier => Convert.ToHexString(SHA1.HashData(Encoding.UTF8.GetBytes(Environment.MachineName))).ToLower();
	}

	public enum SendMessageOptions
	{
		RequireReceiver,
		DontRequireReceiver
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		internal Type type;
		public RequireComponent(Type type) => this.type = type;
	}

	public static class Caching
	{
		/// <summary>
		/// Fixed at true in this stub; Unity reports whether its cache has finished initialising.
		/// </summary>
		public static bool ready => true;
	}

	public class WWW : IDisposable
	{
		static readonly Dictionary<string, (int version, string text)> cache = new Dictionary<string, (int, string)>();
		static readonly HttpClient client = new HttpClient();
		volatile bool done;
		string text;
		AssetBundle bundle;

		public string error { get; private set; }
		public bool isDone => done;
		public AssetBundle assetBundle => bundle ??= new AssetBundle(text);

		// A bundle cached for this URL is used again only for the same version.
		public static WWW LoadFromCacheOrDownload(string url, int version)
		{
			var www = new WWW();
			lock (cache)
				if (cache.TryGetValue(url, out var hit) && hit.version == version)
				{
					www.text = hit.text;
					www.done = true;
					return www;
				}
			Task.Run(async () =>
			{
				try
				{
					www.text = url.StartsWith("file:") ? File.ReadAllText(new Uri(url).LocalPath) : await client.GetStringAsync(url);
					lock (cache)
						cache[url] = (version, www.text);
				}
				catch (Exception e)
				{
					www.error = e.Message;
				}
				www.done = true;
			});
			return www;
		}

		public void Dispose() { }
	}

	// The stand-in's bundle is a text file, one asset name a line, the first the main asset.
	public class AssetBundle : Object
	{
		readonly List<GameObject> assets;

		internal AssetBundle(string text) =>
			assets = text.Split('\n', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries).Select(Engine.Prefab).ToList();

		public Object mainAsset => assets.FirstOrDefault();
		public Object Load(string name) => assets.FirstOrDefault(a => a.name == name);
		/// <summary>
		/// The argument is ignored and the list is always cleared; Unity destroys loaded objects
		/// only when it is true.
		/// </summary>
		public void Unload(bool unloadAllLoadedObjects) => assets.Clear();
	}
}
