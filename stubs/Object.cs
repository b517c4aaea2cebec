// Stand-in for the Unity engine's scene objects: Object, GameObject, Component, Behaviour,
// MonoBehaviour and Transform, with the members the scripts call. Positions and euler angles are
// plain values; a child's position follows its parent's.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		/// <summary>
		/// There is no == overload, so a destroyed object still compares unequal to null here,
		/// unlike Unity, where it equals null.
		/// </summary>
		internal bool destroyed;
		string objectName;
		public virtual string name { get => objectName; set => objectName = value; }

		/// <summary>
		/// Destroys at once, unlike Unity, which waits until the current Update loop has finished.
		/// </summary>
		public static void Destroy(Object obj)
		{
			if (obj is GameObject g)
			{
				foreach (var child in g.transform.children.ToList()) Destroy(child.gameObject);
				g.destroyed = true;
				Engine.scene.Remove(g);
			}
			else if (obj is Component c)
			{
				c.destroyed = true;
				c.gameObject.components.Remove(c);
			}
		}

		/// <summary>Components of the type on active objects, in an array of that type.</summary>
		public static Object[] FindObjectsOfType(Type type)
		{
			var found = Engine.scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components).Where(type.IsInstanceOfType).ToArray();
			var result = (Object[])Array.CreateInstance(type, found.Length);
			Array.Copy(found, result, found.Length);
			return result;
		}

		public override string ToString() => name;
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		bool active = true;
		/// <summary>
		/// Takes any string, unlike Unity, which throws when a tag is not defined.
		/// </summary>
		public string tag = "Untagged";
		public Transform transform { get; }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			Engine.scene.Add(this);
		}

		public GameObject gameObject => this;
		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		/// <summary>
		/// Only sets the flag, unlike Unity, which also calls OnEnable or OnDisable.
		/// </summary>
		public void SetActive(bool value) { active = value; }
		public Rigidbody rigidbody => GetComponent<Rigidbody>();

		public T GetComponent<T>() where T : Component => (T)components.FirstOrDefault(c => c is T);

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		/// <summary>Unity 4's AddComponent by class name, such as "AudioSource".</summary>
		public Component AddComponent(string className) =>
			AddComponent(typeof(Object).Assembly.GetType("UnityEngine." + className)
				?? AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(className)).First(t => t != null));

		/// <summary>
		/// Awake waits for the next Engine.Frame here, unlike Unity, which calls it inside
		/// AddComponent on an active object.
		/// </summary>
		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		/// <summary>Calls the method on every MonoBehaviour of this object while it is active; logs an error when none has it.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			bool received = false;
			if (activeInHierarchy)
				foreach (var b in components.OfType<MonoBehaviour>().ToList())
					received |= Engine.Call(b, methodName, value);
			if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		/// <summary>The first active object of that name, or null.</summary>
		public static GameObject Find(string name) => Engine.scene.FirstOrDefault(g => g.name == name && g.activeInHierarchy);

		public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.scene.Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public Renderer renderer => GetComponent<Renderer>();
		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public Animation animation => GetComponent<Animation>();
		public GUITexture guiTexture => GetComponent<GUITexture>();
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
		public void SendMessage(string methodName, object value = null) => gameObject.SendMessage(methodName, value);
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
		/// <summary>The engine's own per-frame work for this component, while it is enabled.</summary>
		internal virtual void EngineUpdate() { }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
		public void StopCoroutine(IEnumerator routine) => Engine.StopCoroutine(routine);
		public void StopAllCoroutines() => Engine.StopCoroutines(this);
		public static void print(object message) => Debug.Log(message);
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		Vector3 euler;
		public Vector3 localPosition;

		public Vector3 position
		{
			// Parent rotation and scale are ignored, unlike Unity, which turns and scales
			// localPosition by the parent.
			get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
			set => localPosition = parentTransform == null ? value : value - parentTransform.position;
		}

		public Vector3 eulerAngles { get => euler; set => euler = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z)); }
		public Vector3 localEulerAngles { get => eulerAngles; set => eulerAngles = value; }

		public Transform parent
		{
			get => parentTransform;
			set
			{
				var world = position;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = world;
			}
		}

		public Transform root => parentTransform == null ? this : parentTransform.root;
		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];
		public Vector3 forward => TransformDirection(Vector3.forward);
		public Vector3 right => TransformDirection(new Vector3(1, 0, 0));
		public Vector3 up => TransformDirection(new Vector3(0, 1, 0));
		public void Rotate(Vector3 eulers) { eulerAngles = euler + eulers; }

		/// <summary>Turns a direction by the euler angles as Unity does: z, then x, then y.</summary>
		public Vector3 TransformDirection(Vector3 v)
		{
			float r = Mathf.PI / 180;
			float cz = (float)Math.Cos(euler.z * r), sz = (float)Math.Sin(euler.z * r);
			v = new Vector3(v.x * cz - v.y * sz, v.x * sz + v.y * cz, v.z);
			float cx = (float)Math.Cos(euler.x * r), sx = (float)Math.Sin(euler.x * r);
			v = new Vector3(v.x, v.y * cx - v.z * sx, v.y * sx + v.z * cx);
			float cy = (float)Math.Cos(euler.y * r), sy = (float)Math.Sin(euler.y * r);
			return new Vector3(v.x * cy + v.z * sy, v.y, -v.x * sy + v.z * cy);
		}

		static float Wrap(float angle) => (angle % 360 + 360) % 360;
	}
}
