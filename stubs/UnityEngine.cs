// Stand-in for the Unity engine, Unity Ads and the scene manager.
global using Mathf = System.Math;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public static List<GameObject> Scene = new();

		static object Alive(Object o) => Scene.Contains((o as MonoBehaviour)?.gameObject ?? o as GameObject) ? o : null;
		public static bool operator ==(Object a, Object b) => Alive(a) == Alive(b);
		public static bool operator !=(Object a, Object b) => !(a == b);

		public static Object FindObjectOfType(Type type) => Scene.Where(g => g.activeSelf).SelectMany(g => g.Components).FirstOrDefault(type.IsInstanceOfType);

		/// <summary>
		/// Removes the object at once and sends no messages; Unity delays destruction until after
		/// the current update loop and sends OnDestroy.
		/// </summary>
		public static void Destroy(GameObject obj) => Scene.Remove(obj);

		/// <summary>
		/// The copy is always active, unlike Unity, which keeps the original's inactive state.
		/// </summary>
		public static GameObject Instantiate(GameObject original)
		{
			GameObject copy = new();
			copy.Components = original.Components.Select(c => (MonoBehaviour)c.MemberwiseClone()).ToList();
			foreach(MonoBehaviour n in copy.Components)
			{
				n.gameObject = copy;
				foreach(var f in n.GetType().GetFields())
				{
					int i = original.Components.IndexOf(f.GetValue(n) as MonoBehaviour);
					if(i >= 0)
						f.SetValue(n, copy.Components[i]);
				}
			}
			return copy;
		}
	}

	public class Transform
	{
	}

	public class GameObject : Object
	{
		public List<MonoBehaviour> Components = new();
		public Transform transform = new();
		public bool activeSelf = true;

		public GameObject() => Scene.Add(this);

		public void SetActive(bool value)
		{
			if(value != activeSelf)
				Send((activeSelf = value) ? "OnEnable" : "OnDisable");
		}

		/// <summary>
		/// Disabled components get messages too; Unity skips them.
		/// </summary>
		internal void Send(string message)
		{
			foreach(MonoBehaviour b in Components)
				b.GetType().GetMethod(message)?.Invoke(b, null);
		}

		public T AddComponent<T>() where T : MonoBehaviour, new()
		{
			T c = new() { gameObject = this };
			Components.Add(c);
			return c;
		}

		public T GetComponent<T>() => Components.OfType<T>().FirstOrDefault();
	}

	public class MonoBehaviour : Object
	{
		public GameObject gameObject;
		public bool enabled = true;
		public static List<IEnumerator> Routines = new();

		public void StartCoroutine(IEnumerator routine)
		{
			if(routine.MoveNext())
				Routines.Add(routine);
		}

		public static void Frame()
		{
			foreach(GameObject g in Scene.ToList())
				if(g.activeSelf)
					g.Send("Update");
			foreach(var r in Routines.ToList())
				if(!r.MoveNext())
					Routines.Remove(r);
		}
	}

	public static class Input
	{
		public static Dictionary<string, float> Axes = new();

		public static float GetAxis(string name) => Axes.GetValueOrDefault(name);
		public static bool GetButton(string name) => GetAxis(name) != 0;
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static string LoadedScene;
		/// <summary>
		/// Only records the name; nothing is loaded.
		/// </summary>
		public static void LoadScene(string name) => LoadedScene = name;
	}
}

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		public static bool Ready, isShowing;

		public static bool IsReady() => Ready;
		public static void Show() => isShowing = true;
	}
}
