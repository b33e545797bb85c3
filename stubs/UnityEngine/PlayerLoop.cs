// Stand-in for the Unity engine's player loop (not the product), driven by the host: frames of 0.1 s,
// and touches, keys and collisions delivered as the engine would deliver them.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class PlayerLoop
	{
		public const float FrameLength = 0.1f;
		static List<KeyValuePair<double, Action>> timed = new List<KeyValuePair<double, Action>>();

		/// <summary>Runs the action at the first frame whose scaled time reaches it (Invoke, coroutines, Destroy).</summary>
		internal static void Schedule(float seconds, Action action) { timed.Add(new KeyValuePair<double, Action>(Time.now + seconds, action)); }

		public static void Frame()
		{
			if (Application.pendingLevel != null) Load();
			Time.now = Math.Round(Time.now + FrameLength * Time.timeScale, 6);
			foreach (MonoBehaviour b in Object.FindObjectsOfType<MonoBehaviour>())
				if (!b.awoken && b.gameObject.activeInHierarchy) { b.awoken = true; b.Call("Awake"); }
			foreach (MonoBehaviour b in Object.FindObjectsOfType<MonoBehaviour>())
				if (!b.started && b.enabled && b.gameObject.activeInHierarchy) { b.started = true; b.Call("Start"); }
			foreach (MonoBehaviour b in Object.FindObjectsOfType<MonoBehaviour>())
				if (b.started && b.enabled && b.gameObject.activeInHierarchy && !b.destroyed) b.Call("Update");
			List<KeyValuePair<double, Action>> due = timed.FindAll(t => t.Key <= Time.now + 1e-6);
			timed.RemoveAll(due.Contains);
			foreach (KeyValuePair<double, Action> t in due) t.Value();
			Input.mouseUp = false;
			Input.keyUp = KeyCode.None;
		}

		/// <summary>Every object goes, and the scene stand-in builds the scene asked for.</summary>
		static void Load()
		{
			string level = Application.pendingLevel;
			Application.pendingLevel = null;
			foreach (GameObject go in GameObject.scene) go.destroyed = true;
			GameObject.scene.Clear();
			timed.Clear();
			Application.loadedLevelName = level;
			Scenes.Build(level);
		}

		public static void Run(float seconds)
		{
			for (int i = 0; i < Math.Round(seconds / FrameLength); i++) Frame();
		}

		/// <summary>A touch on the active object of that name; throws when there is none.</summary>
		public static void Click(string name)
		{
			GameObject target = GameObject.Find(name);
			if (target == null) throw new ArgumentException("no active object named " + name);
			Input.mousePosition = target.transform.position;
			target.SendMessage("OnMouseDown");
			Release(target);
		}

		public static void Tap(float x, float y) { Drag(x, x, y); }

		/// <summary>Presses at x1,y on the nearest collider there, moves to x2 in ten frames and releases.</summary>
		public static void Drag(float x1, float x2, float y)
		{
			Input.mousePosition = new Vector3(x1, y, 0);
			RaycastHit[] hits = Physics.RaycastAll(new Ray(Input.mousePosition, new Vector3(0, 0, 1)));
			GameObject target = hits.Length > 0 ? hits[0].collider.gameObject : null;
			if (target != null) target.SendMessage("OnMouseDown");
			for (int step = 1; x1 != x2 && step <= 10; step++)
			{
				Input.mousePosition = new Vector3(x1 + (x2 - x1) * step / 10, y, 0);
				if (target != null) target.SendMessage("OnMouseDrag");
				Frame();
			}
			Release(target);
		}

		static void Release(GameObject target)
		{
			if (target != null) target.SendMessage("OnMouseUp");
			Input.mouseUp = true;
			Frame();
		}

		public static void Key(KeyCode key)
		{
			Input.keyUp = key;
			Frame();
		}

		/// <summary>OnTriggerEnter(other's collider) to the behaviours of the Player and its children.</summary>
		public static void Collide(GameObject other)
		{
			Collider collider = other.GetComponent<Collider>();
			foreach (MonoBehaviour b in GameObject.FindGameObjectWithTag("Player").GetComponentsInChildren<MonoBehaviour>())
				b.Call("OnTriggerEnter", collider);
			Frame();
		}
	}
}
