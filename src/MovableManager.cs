/*
 * Lets the player move a piece. Pressing clears its cell, dragging follows the pointer, and
 * releasing snaps it to a free cell or rotates it when dropped in place. The cell value is then
 * rewritten and the light redrawn. Update shows the Case child only while the board's help value
 * equals HelpNb.
 */
using UnityEngine;

public sealed class MonoPInvokeCallbackAttribute : System.Attribute
{
	public MonoPInvokeCallbackAttribute(System.Type type)
	{
	}
}

public class MovableManager : ElementManager 
{
	bool Cliked = false;
	void Update()
	{
		int showHelp = GlobalVars.Board.GetHelpVal();
		if(showHelp == GlobalVars.HelpNb)
		{
			this.Case.SetActive(true);
		}
		else
		{
			this.Case.SetActive(false);
		}
	}
	
	void OnMouseDown()
	{
		if (GlobalVars.Board.IsCompleted())
		{
			return;
		}
		// Clearing the cell on press makes the piece's own cell count as free when it is released.
		GlobalVars.Board.SetMapValue(PosI, PosJ, 0);
	}
	void OnMouseDrag()
	{
		if (GlobalVars.Board.IsCompleted())
		{
			return;
		}
		Vector3 pointer = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		pointer.z = 0;
		this.gameObject.transform.position = pointer;
	}
	void OnMouseUp()
	{
		if (GlobalVars.Board.IsCompleted())
		{
			return;
		}
		Cliked = false;
		// Inverts grid placement at 1.2-unit spacing around the center; for example, SizeI 9 and x
		// = 2.4 give 4 + 2 = 6. For J, y is subtracted, so higher pieces get lower J.
		int posI = (GlobalVars.SizeI - 1)/2  + (int) Mathf.Round(this.transform.localPosition.x/1.2f);
		int posJ = (GlobalVars.SizeJ - 1)/2 - (int)Mathf.Round(this.transform.localPosition.y/1.2f);
		if (posI == PosI && posJ == PosJ)
		{
			if((PosI == 8 && PosJ == 4) || GlobalVars.Board.Level != 1)
			{
				// Eight 45-degree steps, wrapping from 7 back to 0.
				Dir = (Dir + 1) % 8;
				transform.Rotate(0.0f, 0.0f, 45f);
			}
		}
		// A drop outside the grid or onto an occupied cell keeps the old PosI and PosJ, so the
		// piece snaps back.
		if (posI >= 0 && posJ >= 0 && posI < GlobalVars.SizeI && posJ < GlobalVars.SizeJ && GlobalVars.Board.GetMapValue(posI, posJ) == 0)
		{
			PosI = posI;
			PosJ = posJ;
			if(GlobalVars.Board.Level == 1)
			{
				GlobalVars.Board.SetTutoPos(PosI, PosJ);
			}
		}
		this.transform.localPosition = GlobalVars.CalculPos(PosI, PosJ);
		// Stores base plus direction; for example, a mirror at Dir 3 writes 33.
		GlobalVars.Board.SetMapValue(PosI, PosJ, MapVal + Dir);
		GlobalVars.Board.DrawLight();
	}
}
