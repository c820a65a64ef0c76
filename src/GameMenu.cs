using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

public class GameMenu : MonoBehaviour 
{
	private GameObject MenuPanel;

	void Awake () 
	{
		GlobalVars.Menu = this;
		// Kept here, since Find no longer sees the panel once it is hidden.
		MenuPanel = GameObject.Find("Menu");
		MenuPanel.SetActive(false);
	}

	/// <summary>
	/// Show the in-game menu
	/// </summary>
	public void Open()
	{
		MenuPanel.SetActive(true);
	}

	/// <summary>
	/// Start the fade out
	/// </summary>
	public void BeginFading()
	{
		GetComponent<Fading>().BeginFade(1);
	}

	/// <summary>
	/// Wait for the fade out, then come back to the main menu
	/// </summary>
	public IEnumerator GotoMain()
	{
		yield return new WaitForSeconds (1 / GetComponent<Fading>().fadeSpeed);
		SceneManager.LoadScene("Main");
	}
}
