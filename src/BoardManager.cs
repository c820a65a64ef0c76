using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BoardManager : MonoBehaviour 
{
	public int Level = 1;

	// Steps of the directions 0..7, 45° apart counter-clockwise from the right; posJ grows downward.
	private static readonly int[] StepI = {1, 1, 0, -1, -1, -1, 0, 1};
	private static readonly int[] StepJ = {0, -1, -1, -1, 0, 1, 1, 1};

	private int[,] Map;
	private int HelpVal = 0;
	private GameObject Tuto;
	private List<GameObject> Pieces = new List<GameObject>();
	private List<GameObject> Rays = new List<GameObject>();
	// Cell, direction and colour of each ray drawn, so that loops end
	private HashSet<int> Passed = new HashSet<int>();

	void Awake () 
	{
		GlobalVars.Board = this;
		GlobalVars.TexLight = Resources.LoadAll("Lights", typeof(Sprite));
		GlobalVars.TexRays = Resources.LoadAll("Rays", typeof(Sprite));
		Tuto = GameObject.Find("Tuto");
	}

	void Start () 
	{
		LoadLevel(Level);
	}

	/// <summary>
	/// Build the pieces of a level from its file, then light the board
	/// </summary>
	public void LoadLevel(int lvl)
	{
		Level = lvl;
		HelpVal = 0;
		foreach (GameObject piece in Pieces)
		{
			Destroy(piece);
		}
		Pieces.Clear();
		string[] rows = (Resources.Load("Levels/Level" + lvl) as TextAsset).text.Trim().Split('\n');
		GlobalVars.SizeJ = rows.Length;
		GlobalVars.SizeI = rows[0].Trim().Split(' ').Length;
		Map = new int[GlobalVars.SizeI, GlobalVars.SizeJ];
		for (int j = 0; j < GlobalVars.SizeJ; ++j)
		{
			string[] values = rows[j].Trim().Split(' ');
			for (int i = 0; i < GlobalVars.SizeI; ++i)
			{
				Map[i, j] = int.Parse(values[i]);
			}
		}
		Tuto.SetActive(lvl == 1);
		for (int j = 0; j < GlobalVars.SizeJ; ++j)
		{
			for (int i = 0; i < GlobalVars.SizeI; ++i)
			{
				if (Map[i, j] != 0)
				{
					AddPiece(i, j, Map[i, j]);
				}
			}
		}
		DrawLight();
	}

	void AddPiece(int i, int j, int value)
	{
		GameObject piece = new GameObject("Piece");
		piece.transform.position = GlobalVars.CalculPos(i, j);
		piece.transform.Rotate(0, 0, 45f * (value % 10));
		piece.AddComponent<SpriteRenderer>();
		ElementManager elt;
		if (value >= 30 && value < 100)
		{
			// MovableManager shows this child while the help is on
			new GameObject("Case").transform.parent = piece.transform;
			elt = piece.AddComponent<MovableManager>();
			SetTutoPos(i, j);
		}
		else if (value >= 10 && value < 20)
		{
			elt = piece.AddComponent<LightManager>();
		}
		else
		{
			elt = piece.AddComponent<ElementManager>();
		}
		elt.Init(i, j, value % 10);
		piece.name = elt.GetEltType() + i + "_" + j;
		Pieces.Add(piece);
	}

	/// <summary>
	/// Remove the rays, then follow the beam of every projector and light the receivers it reaches
	/// </summary>
	public void DrawLight()
	{
		foreach (GameObject ray in Rays)
		{
			Destroy(ray);
		}
		Rays.Clear();
		Passed.Clear();
		foreach (GameObject piece in Pieces)
		{
			LightManager light = piece.GetComponent<LightManager>();
			if (light != null)
			{
				light.LightOff();
			}
		}
		for (int i = 0; i < GlobalVars.SizeI; ++i)
		{
			for (int j = 0; j < GlobalVars.SizeJ; ++j)
			{
				if (Map[i, j] >= 100)
				{
					Beam(i, j, Map[i, j] % 10, (Map[i, j] - 100) / 10);
				}
			}
		}
	}

	// Follows a beam from the cell it leaves, one neighbour cell at a time, until something ends it
	void Beam(int i, int j, int dir, int color)
	{
		while (true)
		{
			i += StepI[dir];
			j += StepJ[dir];
			if (i < 0 || j < 0 || i >= GlobalVars.SizeI || j >= GlobalVars.SizeJ || !Passed.Add(((i * 100 + j) * 8 + dir) * 8 + color))
			{
				return;
			}
			GameObject ray = new GameObject("Ray");
			ray.transform.position = GlobalVars.CalculPos(i, j);
			ray.transform.Rotate(0, 0, 45f * dir);
			ray.AddComponent<SpriteRenderer>().sprite = GlobalVars.TexRays[color] as Sprite;
			Rays.Add(ray);

			int m = Map[i, j] % 10;
			switch (Map[i, j] / 10)
			{
				case 0:		// Empty goes on, a block ends the beam
					if (Map[i, j] != 0)
						return;
					break;
				case 1:		// Receiver
					Pieces.Find(p => p.GetComponent<ElementManager>().Selected(i, j)).GetComponent<LightManager>().LightOn(color);
					return;
				case 2:		// Pipe: passes along its axis only
					if (dir % 4 != m % 4)
						return;
					break;
				case 3:		// Mirror: a beam along it passes, as (2m - d) keeps it
					dir = (2 * m - dir + 8) % 8;
					break;
				case 4:		// Semi-reflecting: goes on, and a second beam leaves reflected
					Beam(i, j, (2 * m - dir + 8) % 8, color);
					break;
				case 5:		// Diagonal: the mirror stands a half step further round
					dir = (2 * m + 1 - dir + 8) % 8;
					break;
				case 6:		// Modifier: reflects, and the colour becomes its complement
					dir = (2 * m - dir + 8) % 8;
					color = color < 6 ? (color + 3) % 6 : 13 - color;
					break;
				default:	// Projector or any other value
					return;
			}
		}
	}

	/// <summary>
	/// True when every receiver is lit in its colour
	/// </summary>
	public bool IsCompleted()
	{
		foreach (GameObject piece in Pieces)
		{
			LightManager light = piece.GetComponent<LightManager>();
			if (light != null && !light.IsON)
			{
				return false;
			}
		}
		return true;
	}

	public int GetMapValue(int posI, int posJ)
	{
		return Map[posI, posJ];
	}

	public void SetMapValue(int posI, int posJ, int value)
	{
		Map[posI, posJ] = value;
	}

	/// <summary>
	/// Wait for the fade out that NextBtn started, load the new level, then fade in
	/// </summary>
	public IEnumerator ChangeLevel(int newLvl)
	{
		Fading fading = GetComponent<Fading>();
		yield return new WaitForSeconds (1 / fading.fadeSpeed);
		LoadLevel(newLvl);
		fading.BeginFade(-1);
	}

	/// <summary>
	/// Show where every movable piece may go
	/// </summary>
	public void DisplayHelp()
	{
		HelpVal = GlobalVars.HelpNb;
	}

	public int GetHelpVal()
	{
		return HelpVal;
	}

	/// <summary>
	/// True while the help is shown, which hides the help button
	/// </summary>
	public bool EnableHelpBtn()
	{
		return HelpVal == GlobalVars.HelpNb;
	}

	/// <summary>
	/// Move the tutorial hint onto the cell of the level 1 piece
	/// </summary>
	public void SetTutoPos(int posI, int posJ)
	{
		Tuto.transform.position = GlobalVars.CalculPos(posI, posJ);
	}
}
