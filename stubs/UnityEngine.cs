// A stand-in for the Unity engine, which does not run here: only what the game's scripts call.
using System.Reflection;

namespace UnityEngine;

public class Object {
	public string name;

	/// <summary>
	/// Only a null check here. Unity's operator also gives false for an object that has been
	/// destroyed.
	/// </summary>
	public static implicit operator bool(Object o) => o is not null;
}

public class Component : Object {
	public GameObject gameObject;
	public Transform transform => gameObject.transform;
	public string tag => gameObject.tag;
	public Camera camera => GetComponent<Camera>();

	public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class MonoBehaviour : Component { }

public class GameObject : Object {
	public static List<GameObject> all = new();
	public string tag;
	public Transform transform;
	public bool activeSelf = true;
	List<Component> components = new();

	public GameObject(string name) {
		this.name = name;
		transform = AddComponent<Transform>();
		all.Add(this);
	}

	public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

	public T AddComponent<T>() where T : Component, new() {
		T component = new T { gameObject = this };
		components.Add(component);
		return component;
	}

	public void SetActive(bool value) {
		if (activeSelf == value) return;
		activeSelf = value;
		SendMessage(value ? "OnEnable" : "OnDisable");
	}

	public void SendMessage(string methodName) {
		foreach (Component c in components.ToArray())
			c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(c, null);
	}
}

public class Transform : Component {
	public Vector3 position, localScale = new Vector3(1, 1, 1);
	public Transform parent;

	public Transform FindChild(string name) => GameObject.all.Find(g => g.transform.parent == this && g.name == name)?.transform;
}

public record struct Vector2(float x, float y);

public record struct Vector3(float x, float y, float z);

public record struct Color(float r, float g, float b, float a);

public class Sprite : Object { }

public class SpriteRenderer : Component {
	public Sprite sprite;
	public Color color = new Color(1, 1, 1, 1);
}

public class TextMesh : Component {
	public Color color = new Color(1, 1, 1, 1);
}

public class BoxCollider : Component { }

public record struct Ray(Vector3 origin);

public record struct RaycastHit(Transform transform);

// Orthographic, looking along z.
public class Camera : Component {
	public static Camera main;
	public float orthographicSize;

	/// <summary>
	/// Every constructed camera becomes main in this stub. Unity's Camera.main is the first enabled
	/// camera tagged MainCamera.
	/// </summary>
	public Camera() => main = this;

	public Ray ScreenPointToRay(Vector3 p) {
		float unit = 2 * orthographicSize / Screen.height;
		Vector3 at = transform.position;
		return new Ray(new Vector3(at.x + (p.x - Screen.width / 2f) * unit, at.y + (p.y - Screen.height / 2f) * unit, at.z));
	}
}

public static class Physics {
	// The nearest active BoxCollider (its transform's box) under the ray.
	public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance) {
		Vector3 from = ray.origin;
		hit = new RaycastHit(GameObject.all.Select(g => g.transform).Where(t => t.gameObject.activeSelf && t.GetComponent<BoxCollider>()
			&& Math.Abs(from.x - t.position.x) * 2 <= t.localScale.x && Math.Abs(from.y - t.position.y) * 2 <= t.localScale.y
			&& t.position.z >= from.z && t.position.z - from.z <= maxDistance).MinBy(t => t.position.z));
		return hit.transform;
	}
}

public static class Input {
	public static bool held, heldBefore;
	public static int touchCount;
	public static Vector3 mousePosition;

	/// <summary>
	/// These three methods ignore the button argument, so every button reads the one held state,
	/// unlike Unity.
	/// </summary>
	public static bool GetMouseButtonDown(int button) => held && !heldBefore;
	public static bool GetMouseButtonUp(int button) => !held && heldBefore;
	public static bool GetMouseButton(int button) => held;
}

public static class Screen {
	public static int width, height;
}

public static class Application {
	public static string loadedLevelName, openedURL;

	/// <summary>
	/// Only records the name, whereas Unity would load that scene.
	/// </summary>
	public static void LoadLevel(string name) => loadedLevelName = name;
	public static void OpenURL(string url) => openedURL = url;
}

public static class Handheld {
	public static int vibrations;

	public static void Vibrate() => vibrations++;
}
