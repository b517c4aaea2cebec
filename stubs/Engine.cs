// Stand-in for the Unity engine's player loop. Engine is a host-side class that Unity lacks: a host or
// test builds a scene in code, then calls Engine.Frame to play it and Engine.Reset to start again.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> scene = new List<GameObject>();
		static readonly List<Routine> routines = new List<Routine>();
		/// <summary>Every line written through Debug.Log and Debug.LogError, oldest first.</summary>
		public static readonly List<string> log = new List<string>();
		internal static int frame;
		internal static float realTime;

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public float wait;
			public int frame;
		}

		/// <summary>Plays one frame of dt seconds: Awake, Start, Update, the engine's components, then coroutines.</summary>
		public static void Frame(float dt)
		{
			frame++;
			realTime += dt;
			Time.deltaTime = dt * Time.timeScale;
			var live = scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components).ToList();
			foreach (var b in live.OfType<MonoBehaviour>())
				if (!b.awoken && Live(b)) { b.awoken = true; Call(b, "Awake"); }
			foreach (var b in live.OfType<MonoBehaviour>())
				if (!b.started && b.enabled && Live(b)) { b.started = true; Call(b, "Start"); }
			foreach (var b in live.OfType<MonoBehaviour>())
				if (b.started && b.enabled && Live(b)) Call(b, "Update");
			foreach (var b in live.OfType<Behaviour>())
				if (b.enabled && Live(b)) b.EngineUpdate();
			foreach (var r in routines.ToList())
			{
				if (!routines.Contains(r) || r.frame == frame) continue;
				if (!Live(r.owner)) { routines.Remove(r); continue; }
				r.wait -= Time.deltaTime;
				if (r.wait <= 1e-5f) Step(r);
			}
			Input.EndFrame();
		}

		/// <summary>Empties the scene, coroutines, log, PlayerPrefs and input, and sets time back to its start.</summary>
		public static void Reset()
		{
			Clear();
			log.Clear();
			PlayerPrefs.DeleteAll();
			Input.Reset();
			Time.timeScale = 1;
			Time.deltaTime = 0;
		}

		internal static void Clear()
		{
			foreach (var g in scene) g.destroyed = true;
			scene.Clear();
			routines.Clear();
		}

		static bool Live(Component c) => !c.destroyed && !c.gameObject.destroyed && c.gameObject.activeInHierarchy;

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			if (!Live(owner))
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
				return null;
			}
			var r = new Routine { owner = owner, body = body };
			routines.Add(r);
			Step(r);
			return new Coroutine();
		}

		internal static void StopCoroutine(IEnumerator body) => routines.RemoveAll(r => r.body == body);
		internal static void StopCoroutines(MonoBehaviour owner) => routines.RemoveAll(r => r.owner == owner);

		static void Step(Routine r)
		{
			r.frame = frame;
			bool more;
			try { more = r.body.MoveNext(); }
			catch { routines.Remove(r); throw; }
			if (!more) { routines.Remove(r); return; }
			r.wait = r.body.Current is WaitForSeconds w ? w.seconds : 0;
		}

		/// <summary>Calls a method by name on a behaviour, of any visibility, with no argument or with arg; false when it has none.</summary>
		internal static bool Call(MonoBehaviour b, string name, object arg = null)
		{
			for (var t = b.GetType(); t != null; t = t.BaseType)
			{
				var m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
				if (m == null) continue;
				try { m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { arg }); }
				catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
				return true;
			}
			return false;
		}
	}

	public sealed class Coroutine { }

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}
