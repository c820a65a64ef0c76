/*
 * Classifies a board piece from its cell's map value at Init by checking value ranges, and stores
 * its grid position, direction and color. It exposes these through getters that subclasses and
 * other code rely on.
 */
using UnityEngine;

public class ElementManager : MonoBehaviour 
{
	protected int PosI, PosJ, Dir, Color, MapVal;
	protected string Type = string.Empty;
	protected GameObject Case;
	// Use this for initialization
	public void Init (int posI, int posJ, int dir) 
	{
		PosI = posI;
		PosJ = posJ;
		Dir = dir;
		Transform findCase = gameObject.transform.Find("Case");
		if (findCase != null)
		{
			Case = findCase.gameObject;
		}
		
		// Ranges are checked from highest down, so the first match wins; for example, 125 gives
		// Projector with Color (125-100)/10 = 2.
		MapVal = GlobalVars.Board.GetMapValue(PosI, PosJ);
		if (MapVal >= 100) 	// Projecteur
		{
			this.Type = "Projector";
			Color = (MapVal - 100)/10;
		}
		else if (MapVal >= 60)	// Miroir Modificateur
		{	
			this.Type = "ColModif";
			// Mirror-like values are cut to the base of their range, dropping the direction part
			// so MovableManager can write back MapVal + Dir.
			MapVal = 60;
		}
		else if (MapVal >= 50)	// Miroir Diagonal
		{	
			this.Type = "Oblique";
			MapVal = 50;
		}
		else if (MapVal >= 40)	// Miroir Semi-Réflechissant
		{	
			this.Type = "SemiRef";
			MapVal = 40;
		}
		else if (MapVal >= 30)	// Miroir
		{	
			this.Type = "Mirror";
			MapVal = 30;
		}
		else if (MapVal >= 20)	// Tuyaux
		{
			this.Type = "Pipe";
		}
		
		else if (MapVal >= 10) 	// Récepteur
		{
			this.Type = "Light";
			Color = MapVal - 10;
		}
		else if (MapVal == 1) 	// Bloc
		{
			// Value 0 and values 2 to 9 match no branch and leave Type empty.
			this.Type = "Bloc";
		}
	}
	public bool Selected(int posI, int posJ)
	{
		return ((this.PosI == posI)&&(this.PosJ == posJ));
	}
	public string GetEltType()
	{
		return Type;
	}
	
	public int GetDir()
	{
		return Dir;
	}
	public int GetColor()
	{
		return Color;
	}
	public int GetPosI()
	{
		return PosI;
	}
	public int GetPosJ()
	{
		return PosJ;
	}
}
