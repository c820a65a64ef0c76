/*
 * Places a menu button 0.4 units inside the top-right corner at Start and opens the game menu on
 * click.
 */
using UnityEngine;

public class OpenMenu : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
		float cameraHeight = 2f * Camera.main.orthographicSize;
		float cameraWidth = cameraHeight * Camera.main.aspect;
		// Computed once, so later camera size or aspect changes are not followed.
		transform.position = new Vector3 (cameraWidth/2.0f - 0.4f, cameraHeight/2.0f - 0.4f);
	}

	void OnMouseDown()
	{
		GlobalVars.Menu.Open();
	}
}
