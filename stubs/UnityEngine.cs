// A plain stand-in of the Unity engine: only the members this project calls, and Scene, the host's frame loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object {
	public string name;
	/// <summary>
	/// Only null tests false here, unlike Unity, where a destroyed object also tests false.
	/// </summary>
	public static implicit operator bool(Object o) { return o != null; }
}

public class GameObject : Object {
	public string tag = "Untagged";
	public Transform transform;
	internal List<Component> components = new List<Component>();
	public GameObject gameObject { get { return this; } }
	public GUITexture guiTexture { get { return components.OfType<GUITexture>().FirstOrDefault(); } }
	public Renderer renderer { get { return components.OfType<Renderer>().FirstOrDefault(); } }

	public GameObject(string name) {
		this.name = name;
		transform = AddComponent<Transform>();
		Scene.objects.Add(this);
	}

	public T AddComponent<T>() where T : Component, new() {
		T c = new T();
		c.gameObject = this;
		components.Add(c);
		c.Call("Awake");
		return c;
	}

	public static GameObject Find(string name) { return Scene.objects.Find(o => o.name == name); }
}

public class Component : Object {
	public GameObject gameObject;
	public Transform transform { get { return gameObject.transform; } }

	public T[] GetComponentsInChildren<T>() where T : Component {
		return Scene.objects.Where(o => o.transform.Under(transform)).SelectMany(o => o.components.OfType<T>()).ToArray();
	}

	internal object Call(string method) {
		// Only non-public methods are found, so a public Start or Update is never called here,
		// while Unity calls them whatever their access.
		MethodInfo m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic);
		return m?.Invoke(this, null);
	}
}

public class Transform : Component {
	public Vector3 position;
	public Transform parent;
	internal bool Under(Transform t) { return this == t || parent != null && parent.Under(t); }
}

public class MonoBehaviour : Component {
	bool started;
	Dictionary<string, IEnumerator> routines = new Dictionary<string, IEnumerator>();

	public static void print(object message) { Console.WriteLine(message); }

	public void StartCoroutine(string method) {
		IEnumerator routine = (IEnumerator)Call(method);
		if (routine.MoveNext()) routines[method] = routine;
	}

	public void StopCoroutine(string method) { routines.Remove(method); }

	internal void Frame() {
		if (!started) { started = true; Call("Start"); }
		Call("Update");
		foreach (KeyValuePair<string, IEnumerator> r in routines.ToList()) {
			WaitForSeconds wait = r.Value.Current as WaitForSeconds;
			if ((wait == null || Time.time >= wait.until) && !r.Value.MoveNext()) routines.Remove(r.Key);
		}
		Call("OnGUI");
	}
}

public class GUITexture : Component {
	public Rect pixelInset;

	public Rect GetScreenRect() {
		Vector3 p = transform.position;
		return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
	}
}

public class GUIText : Component {
	public int fontSize;
	public string text;
}

public class GUIStyle { }

public struct Ray { }

public class Camera : Component {
	/// <summary>
	/// Always returns an empty Ray, unlike Unity, which casts the ray from the camera through the
	/// point.
	/// </summary>
	public Ray ScreenPointToRay(Vector3 position) { return new Ray(); }
}

public class Renderer : Component {
	public Material material = new Material();
}

public class Material {
	public Vector2 mainTextureOffset;
}

public struct Vector2 {
	public float x, y;
	public Vector2(float x, float y) { this.x = x; this.y = y; }
}

public struct Vector3 {
	public float x, y, z;
	public Vector3(float x, float y) { this.x = x; this.y = y; }
	public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
}

public struct Rect {
	public float x, y, width, height;
	public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	public bool Contains(Vector2 p) { return p.x >= x && p.x < x + width && p.y >= y && p.y < y + height; }
}

public static class Screen {
	public static int width, height;
}

// Set by the host; a press lasts one frame.
public static class Input {
	public static Vector3 mousePosition;
	public static bool pressed;
	/// <summary>
	/// The button number is ignored, unlike Unity, which reports each button separately.
	/// </summary>
	public static bool GetMouseButtonDown(int button) { return pressed; }
}

public static class Time {
	public static float time;
}

public static class PlayerPrefs {
	static Dictionary<string, int> ints = new Dictionary<string, int>();
	public static int GetInt(string key) { return ints.GetValueOrDefault(key); }
	public static void SetInt(string key, int value) { ints[key] = value; }
}

public static class Application {
	public static string loadedLevelName;
	/// <summary>
	/// Only records the name, while Unity would also load that scene.
	/// </summary>
	public static void LoadLevel(string name) { loadedLevelName = name; }
}

public class WaitForSeconds {
	internal float until;
	public WaitForSeconds(float seconds) { until = Time.time + seconds; }
}

public static class Scene {
	internal static List<GameObject> objects = new List<GameObject>();

	public static void New() {
		objects.Clear();
		Application.loadedLevelName = null;
	}

	// Runs frames of 1/60 s.
	public static void Frame(int count) {
		for (int i = 0; i < count; i++) {
			Time.time += 1 / 60f;
			foreach (MonoBehaviour b in objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList()) b.Frame();
			Input.pressed = false;
		}
	}
}
