// Stand-in for Unity's player loop, clock and console: the host advances frames with Engine.Frame.
using System.Collections;
using System.Diagnostics;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator steps;
			public float until;
			public int frame;
		}

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<(Object obj, float due)> destroys = new List<(Object, float)>();
		static List<Routine> routines = new List<Routine>();

		// A GameObject outside the scene, as a prefab or a bundle's asset is: Instantiate puts a copy in the scene.
		public static GameObject Prefab(string name) => new GameObject(name) { asset = true };

		public static void Reset()
		{
			objects.Clear();
			destroys.Clear();
			routines.Clear();
			Time.time = Time.deltaTime = Time.frameCount = 0;
			GUILayout.typed = GUILayout.pressed = null;
		}

		public static void Frame(float deltaTime)
		{
			Time.frameCount++;
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			foreach (MonoBehaviour m in Scripts().Where(m => !m.started))
			{
				m.started = true;
				if (m.Message("Start") is IEnumerator routine)
					m.StartCoroutine(routine);
			}
			foreach (MonoBehaviour m in Scripts())
				m.Message("Update");
			foreach (Routine r in routines.ToArray())
				if (!r.owner)
					routines.Remove(r);
				else if (r.owner.gameObject.live && Ready(r))
				{
					routines.Remove(r);
					Step(r);
				}
			GUILayout.screen = new List<string>();
			foreach (MonoBehaviour m in Scripts())
				m.Message("OnGUI");
			GUILayout.pressed = null;
			foreach (var d in destroys.Where(d => d.due <= Time.time).ToArray())
			{
				destroys.Remove(d);
				d.obj.DestroyNow();
			}
		}

		static MonoBehaviour[] Scripts() =>
			objects.Where(o => o.live).SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(m => m.enabled).ToArray();

		static bool Ready(Routine r) => Time.frameCount > r.frame && (r.steps.Current is WWW www ? www.isDone : Time.time >= r.until);

		internal static void Step(Routine r)
		{
			try
			{
				if (!r.steps.MoveNext())
					return;
			}
			catch (Exception e)
			{
				Debug.Log(e);
				return;
			}
			r.frame = Time.frameCount;
			r.until = r.steps.Current is WaitForSeconds w ? Time.time + w.seconds : 0;
			routines.Add(r);
		}
	}

	public static class Time
	{
		static readonly Stopwatch clock = Stopwatch.StartNew();
		public static float deltaTime, time, timeScale = 1;
		public static int frameCount;
		public static float realtimeSinceStartup => (float)clock.Elapsed.TotalSeconds;
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}
}
