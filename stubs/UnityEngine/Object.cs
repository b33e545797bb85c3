// Stand-in for the Unity engine (not the product): objects, components and the hierarchy, with only
// the members the game's scripts, the scene stand-in and the host use.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static implicit operator bool(Object o) { return (object)o != null && !o.destroyed; }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Only a GameObject can be cloned here: a component fails the cast, while Unity clones
			// that component's object and returns the copied component.
			GameObject clone = ((GameObject)original).Clone(null);
			clone.name = original.name + "(Clone)";
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			return clone;
		}

		public static void Destroy(Object obj) { Destroy(obj, 0); }

		public static void Destroy(Object obj, float t)
		{
			if (t > 0) { PlayerLoop.Schedule(t, () => Destroy(obj, 0)); return; }
			// Removal is immediate here; Unity destroys at the end of the current frame, so there
			// the object is still found until then.
			obj.destroyed = true;
			Component component = obj as Component;
			if (component != null) component.gameObject.components.Remove(component);
			else ((GameObject)obj).Remove();
		}

		/// <summary>The components of type T on objects active in the hierarchy, in scene order.</summary>
		public static T[] FindObjectsOfType<T>() where T : Component
		{
			List<T> found = new List<T>();
			foreach (GameObject go in GameObject.scene)
				if (go.activeInHierarchy) found.AddRange(go.Components<T>());
			return found.ToArray();
		}
	}

	public class GameObject : Object
	{
		internal static List<GameObject> scene = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		bool active = true;
		public string tag = "Untagged";
		public Transform transform { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			scene.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		/// <summary>
		/// Only the flag changes; Unity would also send OnEnable or OnDisable to the object's
		/// scripts.
		/// </summary>
		public void SetActive(bool value) { active = value; }

		public T AddComponent<T>() where T : Component, new()
		{
			// Unity runs Awake inside AddComponent on an active object; here nothing of the new
			// script runs yet.
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		internal List<T> Components<T>() where T : Component
		{
			List<T> found = new List<T>();
			foreach (Component c in components)
				if (c is T) found.Add((T)c);
			return found;
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)components.Find(c => c is T);
		}

		public Component GetComponent(string type) { return components.Find(c => c.GetType().Name == type); }

		public T[] GetComponentsInChildren<T>() where T : Component
		{
			List<T> found = Components<T>();
			foreach (Transform child in transform.children)
				if (child.gameObject.activeInHierarchy) found.AddRange(child.gameObject.GetComponentsInChildren<T>());
			return found.ToArray();
		}

		public void SendMessage(string methodName) { Send(methodName); }

		public void SendMessage(string methodName, object value) { Send(methodName, value); }

		void Send(string methodName, params object[] args)
		{
			// A message no script receives is silently dropped here; Unity's default logs an error
			// for it.
			foreach (MonoBehaviour behaviour in Components<MonoBehaviour>()) behaviour.Call(methodName, args);
		}

		public static GameObject Find(string name) { return scene.Find(go => go.name == name && go.activeInHierarchy); }

		public static GameObject FindGameObjectWithTag(string tag) { return scene.Find(go => go.tag == tag && go.activeInHierarchy); }

		public static GameObject[] FindGameObjectsWithTag(string tag) { return scene.FindAll(go => go.tag == tag && go.activeInHierarchy).ToArray(); }

		internal GameObject Clone(Transform parent)
		{
			GameObject clone = new GameObject(name);
			clone.tag = tag;
			clone.active = active;
			clone.transform.parent = parent;
			clone.transform.localPosition = transform.localPosition;
			clone.transform.rotation = transform.rotation;
			foreach (Component c in components)
			{
				if (c is Transform) continue;
				Component copy = c.Copy();
				copy.gameObject = clone;
				clone.components.Add(copy);
			}
			foreach (Transform child in transform.children.ToArray()) child.gameObject.Clone(clone.transform);
			return clone;
		}

		internal void Remove()
		{
			foreach (Transform child in transform.children.ToArray()) child.gameObject.Remove();
			transform.parent = null;
			destroyed = true;
			scene.Remove(this);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public bool enabled = true;

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public Animation animation { get { return GetComponent<Animation>(); } }

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }

		internal virtual Component Copy() { return (Component)MemberwiseClone(); }
	}

	public class Behaviour : Component
	{
	}

	public class MonoBehaviour : Behaviour
	{
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		internal bool awoken, started;

		internal override Component Copy()
		{
			MonoBehaviour copy = (MonoBehaviour)base.Copy();
			copy.awoken = copy.started = false;
			return copy;
		}

		/// <summary>Calls the message by reflection, private methods too, as the engine does; nothing when absent.</summary>
		internal void Call(string message, params object[] args)
		{
			string key = GetType().FullName + "." + message + "/" + args.Length;
			MethodInfo method;
			if (!methods.TryGetValue(key, out method))
			{
				method = Array.Find(GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic), m => m.Name == message && m.GetParameters().Length == args.Length);
				methods[key] = method;
			}
			if (method == null) return;
			try { method.Invoke(this, args); }
			catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
		}

		int invokeGeneration;

		public void Invoke(string methodName, float time)
		{
			int generation = invokeGeneration;
			PlayerLoop.Schedule(time, () => { if (generation == invokeGeneration) Call(methodName); });
		}

		public void CancelInvoke() { invokeGeneration++; }

		public void StartCoroutine(System.Collections.IEnumerator routine)
		{
			if (!routine.MoveNext()) return;
			WaitForSeconds wait = routine.Current as WaitForSeconds;
			// Later steps run even after the object is destroyed or deactivated, whereas Unity
			// stops its coroutines then.
			PlayerLoop.Schedule(wait != null ? wait.seconds : 0, () => StartCoroutine(routine));
		}

		/// <summary>Unity stops only coroutines started by name, and none are.</summary>
		public void StopCoroutine(string methodName) { }
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Quaternion rotation = Quaternion.identity;
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 world = position;
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
				position = world;
			}
		}

		public Vector3 position
		{
			// Only offsets add up: a parent's rotation does not turn its children's positions
			// here, as it would in Unity.
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = new Quaternion { eulerAngles = value }; } }
		public Vector3 localEulerAngles { get { return eulerAngles; } set { eulerAngles = value; } }
		public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }
		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index) { return children[index]; }

		public Transform FindChild(string name) { return children.Find(c => c.name == name); }

		public void LookAt(Transform target)
		{
			Vector3 d = target.position - position;
			double pitch = -Math.Atan2(d.y, Math.Sqrt(d.x * d.x + d.z * d.z)), yaw = Math.Atan2(d.x, d.z);
			eulerAngles = new Vector3((float)(pitch * 180 / Math.PI), (float)(yaw * 180 / Math.PI), 0);
		}

		/// <summary>
		/// Moves along world axes; Unity's Translate with no space given moves along the object's
		/// own rotated axes.
		/// </summary>
		public void Translate(float x, float y, float z) { position = position + new Vector3(x, y, z); }
	}
}
