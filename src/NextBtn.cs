/*
 * Drives the next-level button: it registers itself in GlobalVars on Awake, appears centered and
 * fades in while the board reports completion, and stays hidden off to the side otherwise. A click
 * starts the menu fade, then either returns to the main menu after the last level or loads the
 * following level.
 */
using UnityEngine;

public class NextBtn : MonoBehaviour 
{
    // Use this for initialization
    void Awake () 
	{
		GlobalVars.NextBtn = this;
		GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f, 0);
    }
    
    // Update is called once per frame
    void Update () 
	{
		if (GlobalVars.Board.IsCompleted()) 
		{
			transform.position = new Vector3(0, 0);
			float alpha = GetComponent<SpriteRenderer>().color.a;
			alpha = Mathf.Min (alpha + 0.05f, 1.0f);
			GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f, alpha);
		} 
		else 
		{
			GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f, 0);
			transform.position = new Vector3(10, 0);
		}
	}

	void OnMouseDown()
	{
		// Both coroutines are started on this button, so they stop if it is destroyed or
		// deactivated before finishing.
		GlobalVars.Menu.BeginFading();
		if (GlobalVars.Board.Level == GlobalVars.LastLevel)
			StartCoroutine(GlobalVars.Menu.GotoMain());
		else
		{
			int newLvl = GlobalVars.Board.Level + 1;
			StartCoroutine(GlobalVars.Board.ChangeLevel(newLvl));
			GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f, 0);
			transform.position = new Vector3(10, 0);
		}
	}
}
