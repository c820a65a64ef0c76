// Plays the Unity player's part, no more: builds each scene's objects as its scene file would,
// runs frames, passes typed input and prints what is on screen.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Player
{
	private static string Scene;

	static void Main()
	{
		Start();
		Console.Write(Show());
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			Run(line);
			Console.Write(Show());
		}
	}

	/// <summary>
	/// Start as the Unity player does: read the saved preferences, then open scene "Main"
	/// </summary>
	public static void Start()
	{
		PlayerPrefs.Load();
		SceneManager.sceneBuilder = Build;
		SceneManager.LoadScene("Main");
	}

	// Makes the objects of a scene, then sends Awake to all, then Start to all
	static void Build(string scene)
	{
		Scene = scene;
		new GameObject("Main Camera").AddComponent<Camera>();
		if (scene == "Main")
		{
			new GameObject("MainMenu").AddComponent<MainMenu>();
		}
		else if (scene == "Game")
		{
			new GameObject("Menu");
			new GameObject("Tuto");
			Button<HelpBtn>("HelpBtn");
			Button<NextBtn>("NextBtn");
			Button<OpenMenu>("OpenMenu");
			GameObject board = new GameObject("Board");
			board.AddComponent<Fading>();
			board.AddComponent<GameMenu>();
			board.AddComponent<BoardManager>();
		}
		else if (scene == "Achievement")
		{
			new GameObject("Canvas").AddComponent<RectTransform>().rect = new Rect(0, 0, Screen.width, Screen.height);
			for (int i = 1; i <= 8; ++i)
			{
				// Two rows of four; Achievement sets the columns
				Vector3 row = new Vector3(0, i <= 4 ? 300 : 150);
				new GameObject("Lock" + i).transform.position = row;
				new GameObject("Achiev" + i).transform.position = row;
			}
			new GameObject("SoundOn");
			new GameObject("SoundOff");
			GameObject achievement = new GameObject("Achievement");
			achievement.AddComponent<Fading>();
			achievement.AddComponent<Achievement>();
		}
		Send("Awake");
		Send("Start");
	}

	static void Button<T>(string name) where T : MonoBehaviour, new()
	{
		GameObject button = new GameObject(name);
		button.AddComponent<SpriteRenderer>();
		button.AddComponent<T>();
	}

	// Active objects only; one that an earlier call removed or hid is passed over
	static void Send(string message)
	{
		foreach (GameObject obj in GameObject.All.ToArray())
		{
			if (obj.activeSelf && GameObject.All.Contains(obj))
			{
				obj.SendMessage(message);
			}
		}
	}

	/// <summary>
	/// Carry out one command: frame N, key NAME, mouse X Y or send OBJECT MESSAGE
	/// </summary>
	public static void Run(string command)
	{
		string[] words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 2 && words[0] == "frame")
		{
			for (int n = int.Parse(words[1]); n > 0; --n)
			{
				Send("Update");
				Send("OnGUI");
			}
		}
		else if (words.Length == 2 && words[0] == "key" && Enum.TryParse(words[1], out KeyCode key))
		{
			Input.keyDown = key;
			Run("frame 1");
			Input.keyDown = null;
		}
		else if (words.Length == 3 && words[0] == "mouse")
		{
			Input.mousePosition = new Vector3(float.Parse(words[1], CultureInfo.InvariantCulture), float.Parse(words[2], CultureInfo.InvariantCulture));
		}
		else if (words.Length == 3 && words[0] == "send")
		{
			GameObject.Find(words[1])?.SendMessage(words[2]);
		}
	}

	/// <summary>
	/// What is on screen: scene, fade and sound, then each active object with its position, turn, sprite and alpha
	/// </summary>
	public static string Show()
	{
		string screen = $"scene {Scene}, fade {F(GUI.color.a)}, sound {(AudioListener.pause ? "off" : "on")}\n";
		foreach (GameObject obj in GameObject.All)
		{
			SpriteRenderer renderer = obj.GetComponent<SpriteRenderer>();
			Vector3 p = obj.transform.position;
			string line = $"  {obj.name} ({F(p.x)}, {F(p.y)}) {F(obj.transform.eulerAngles.z)} {renderer?.sprite?.name} {(renderer == null ? "" : F(renderer.color.a))}";
			screen += obj.activeSelf ? line.TrimEnd() + "\n" : "";
		}
		return screen;
	}

	static string F(float v)
	{
		return v.ToString("0.##", CultureInfo.InvariantCulture);
	}
}
