/*
 * Runs a help button sprite that hides whenever the board's EnableHelpBtn returns true and
 * otherwise sits in the bottom-right corner, fading in; a click asks the board to show help and
 * hides the button again.
 */
using UnityEngine;

public class HelpBtn : MonoBehaviour 
{
    void Update()
    {
        if(GlobalVars.Board.EnableHelpBtn())
        {
			// Hiding means zero alpha plus parking at x = 10.
			GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f, 0);
			transform.position = new Vector3 (10, 0);
        }
        else
        {
			// Orthographic size 5 and aspect 1.6 give 10 by 16 units, so the button lands at (7.6,
			// -4.6), 0.4 in from the corner.
			float cameraHeight = 2f * Camera.main.orthographicSize;
			float cameraWidth = cameraHeight * Camera.main.aspect;
			transform.position = new Vector3 (cameraWidth/2.0f - 0.4f, 0.4f - cameraHeight/2.0f);

			float alpha = GetComponent<SpriteRenderer>().color.a;
			// Adds 0.05 per frame, so fading in from zero takes 20 frames.
			alpha = Mathf.Min (alpha + 0.05f, 1.0f);
			GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f, alpha);
        }
    }

	void OnMouseDown()
	{
		GlobalVars.Board.DisplayHelp();
		GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f, 0);
		transform.position = new Vector3 (10, 0);
	}
}
