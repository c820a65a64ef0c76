// Stand-in for the Unity engine: only the members that the game's scripts and the player call.
// Nothing is rendered; the player prints what would be on screen.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		/// <summary>Removes a GameObject and its children from the scene at once.</summary>
		public static void Destroy(Object obj)
		{
			GameObject go = (GameObject)obj;
			GameObject.All.RemoveAll(o => o == go || o.transform.parent == go.transform);
		}
	}

	public class GameObject : Object
	{
		/// <summary>The live objects of the scene, in creation order.</summary>
		public static List<GameObject> All = new List<GameObject>();
		public bool activeSelf = true;
		public Transform transform;
		private List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			All.Add(this);
		}

		/// <summary>Adds a new component of type T.</summary>
		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		/// <summary>The first component of type T, or null.</summary>
		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

		/// <summary>Shows or hides the object.</summary>
		public void SetActive(bool value) => activeSelf = value;

		/// <summary>The first active object of that name, or null.</summary>
		public static GameObject Find(string name) => All.FirstOrDefault(o => o.activeSelf && o.name == name);

		/// <summary>Calls the method of that name, public or not, on each component that has one.</summary>
		public void SendMessage(string methodName)
		{
			foreach (Component component in components.ToArray())
			{
				component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(component, null);
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;

		/// <summary>The first component of type T on the same object.</summary>
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
	}

	public class Transform : Component
	{
		public Transform parent;
		public Vector3 localPosition;
		public Vector3 eulerAngles;

		public Vector3 position
		{
			get => parent == null ? localPosition : parent.position + localPosition;
			set => localPosition = parent == null ? value : value - parent.position;
		}

		/// <summary>Turns by the given angles in degrees; the board turns pieces about z alone.</summary>
		public void Rotate(float x, float y, float z) => eulerAngles.z = (eulerAngles.z + z) % 360;

		/// <summary>The child of that name, active or not, or null.</summary>
		public Transform Find(string name) => GameObject.All.FirstOrDefault(o => o.transform.parent == this && o.name == name)?.transform;
	}

	public class RectTransform : Transform
	{
		public Rect rect;
	}

	public class MonoBehaviour : Component
	{
		/// <summary>Runs the routine to its end at once: waits are not timed.</summary>
		public void StartCoroutine(IEnumerator routine)
		{
			while (routine.MoveNext())
			{
			}
		}
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
		public Color color = new Color(1f, 1f, 1f, 1f);
	}

	public class Camera : Component
	{
		public float orthographicSize = 5f;
		public float aspect => (float)Screen.width / Screen.height;
		public static Camera main => GameObject.Find("Main Camera").GetComponent<Camera>();

		/// <summary>Screen pixels from the bottom left to world units, the camera at the origin.</summary>
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			float unit = 2f * orthographicSize / Screen.height;
			return new Vector3((p.x - Screen.width / 2f) * unit, (p.y - Screen.height / 2f) * unit, p.z);
		}
	}

	public class Sprite : Object
	{
	}

	public class Texture2D : Object
	{
	}

	public class TextAsset : Object
	{
		public string text;
	}

	public class WaitForSeconds
	{
		public WaitForSeconds(float seconds)
		{
		}
	}

	public enum KeyCode
	{
		Escape
	}

	public struct Vector3(float x, float y, float z = 0f)
	{
		public float x = x, y = y, z = z;

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
	}

	public struct Rect(float x, float y, float width, float height)
	{
		public float x = x, y = y, width = width, height = height;
	}

	public struct Color(float r, float g, float b, float a)
	{
		public float r = r, g = g, b = b, a = a;
	}

	public static class Mathf
	{
		/// <summary>v kept between 0 and 1.</summary>
		public static float Clamp01(float v) => Math.Clamp(v, 0f, 1f);

		/// <summary>The smaller of a and b.</summary>
		public static float Min(float a, float b) => Math.Min(a, b);

		/// <summary>v rounded to the nearest whole number.</summary>
		public static float Round(float v) => MathF.Round(v);
	}

	public static class Time
	{
		// Every frame of the player lasts as long.
		public static float deltaTime = 0.02f;
	}

	public static class Screen
	{
		public static int width = 800;
		public static int height = 500;
	}

	public static class Input
	{
		// Both set by the player.
		public static Vector3 mousePosition;
		public static KeyCode? keyDown;

		/// <summary>Whether that key went down this frame.</summary>
		public static bool GetKeyDown(KeyCode key) => keyDown == key;
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	public static class GUI
	{
		public static Color color = new Color(1f, 1f, 1f, 1f);
		public static int depth;

		/// <summary>Draws nothing: there is no renderer.</summary>
		public static void DrawTexture(Rect position, Texture2D image)
		{
		}
	}

	public static class Debug
	{
		/// <summary>Writes the message to the console.</summary>
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class PlayerPrefs
	{
		private const string FileName = "PlayerPrefs.txt";
		private static Dictionary<string, int> prefs = new Dictionary<string, int>();

		/// <summary>Reads the saved preferences, as the player does at start.</summary>
		public static void Load() => prefs = File.Exists(FileName) ? File.ReadAllLines(FileName).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new Dictionary<string, int>();

		/// <summary>Whether the key is set.</summary>
		public static bool HasKey(string key) => prefs.ContainsKey(key);

		/// <summary>The key's value, 0 when it is not set.</summary>
		public static int GetInt(string key) => prefs.GetValueOrDefault(key);

		/// <summary>Sets the key in memory until Save.</summary>
		public static void SetInt(string key, int value) => prefs[key] = value;

		/// <summary>Writes the preferences to the working folder.</summary>
		public static void Save() => File.WriteAllLines(FileName, prefs.Select(p => p.Key + "=" + p.Value));
	}

	public static class Resources
	{
		private static string Root => Path.Combine(AppContext.BaseDirectory, "Resources");

		/// <summary>The text asset Resources/path.txt beside the game's assembly.</summary>
		public static Object Load(string path) => new TextAsset { text = File.ReadAllText(Path.Combine(Root, path + ".txt")) };

		/// <summary>One sprite per file of Resources/path, in file-name order, named after the file.</summary>
		public static Object[] LoadAll(string path, Type systemTypeInstance) => Directory.GetFiles(Path.Combine(Root, path)).OrderBy(f => f, StringComparer.Ordinal)
			.Select(f => new Sprite { name = Path.GetFileNameWithoutExtension(f) }).ToArray();
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		// Set by the player, which builds each scene's objects.
		public static Action<string> sceneBuilder;

		/// <summary>Destroys every object, then has the player build the named scene.</summary>
		public static void LoadScene(string sceneName)
		{
			GameObject.All.Clear();
			sceneBuilder(sceneName);
		}
	}
}
