/*
 * Tracks which of three color channels reach a receiver and checks whether that mix matches its
 * required Color. It then swaps the sprite to match. LightOn adds channels cumulatively, and
 * LightOff clears them all.
 */
using UnityEngine;

public class LightManager : ElementManager
{
	public bool IsON = false;
	/// <summary>
	/// Holds 0 or 1 per channel, and only LightOn sets entries, so hits accumulate until LightOff.
	/// </summary>
	int[] ColRays = new int[3];
	
	void CheckColor()
	{
		// Color picks a channel combination: 0 to 2 are single channels, 3 to 5 are pairs, 6 is
		// all and 7 is none; for example, Color 4 needs exactly channels 0 and 2.
		IsON = (Color == 0 && ColRays[0]==1 && ColRays[1]==0 && ColRays[2]==0)
			|| (Color == 1 && ColRays[0]==0 && ColRays[1]==1 && ColRays[2]==0)
			|| (Color == 2 && ColRays[0]==0 && ColRays[1]==0 && ColRays[2]==1)
			|| (Color == 3 && ColRays[0]==0 && ColRays[1]==1 && ColRays[2]==1)
			|| (Color == 4 && ColRays[0]==1 && ColRays[1]==0 && ColRays[2]==1)
			|| (Color == 5 && ColRays[0]==1 && ColRays[1]==1 && ColRays[2]==0)
			|| (Color == 6 && ColRays[0]==1 && ColRays[1]==1 && ColRays[2]==1)
			|| (Color == 7 && ColRays[0]==0 && ColRays[1]==0 && ColRays[2]==0);
	}
		
	public void LightOn(int color)
	{
		
		// Same mapping as CheckColor; for example, color 5 sets channels 0 and 1.
		if (color == 0 || color == 4 || color == 5 || color == 6)
		{
			ColRays[0] = 1;
		}
		if (color == 1 || color == 3 || color == 5 || color == 6)
		{
			ColRays[1] = 1;
		}
		if (color == 2 || color == 3 || color == 4 || color == 6)
		{
			ColRays[2] = 1;
		}
		CheckColor();
		Sprite sprite;
		if(IsON)
		{
			// Lit sprites sit at even index (Color+1)*2 and unlit at Color*2+1, so Color 2 uses 6
			// lit and 5 unlit.
			sprite = GlobalVars.TexLight[(Color + 1) * 2] as Sprite;
		}
		else
		{
			sprite = GlobalVars.TexLight[Color * 2 + 1] as Sprite;
		}
		GetComponent<SpriteRenderer>().sprite = sprite;
	}
	public void LightOff()
	{
		ColRays = new int[3];
		CheckColor();
		Sprite sprite;
		if(IsON)
		{
			sprite = GlobalVars.TexLight[(Color + 1) * 2] as Sprite;
		}
		else
		{
			sprite = GlobalVars.TexLight[Color * 2 + 1] as Sprite;
		}
		GetComponent<SpriteRenderer>().sprite = sprite;
	}
}
