using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenu : MonoBehaviour 
{
	// The game's start: saved data and the banner are loaded once the main menu shows
	void Start () 
	{
		GlobalVars.LoadGlobalData();
		GlobalVars.LoadBannerAds();
	}

	/// <summary>
	/// Start the game
	/// </summary>
	public void PlayBtn()
	{
		SceneManager.LoadScene("Game");
	}

	/// <summary>
	/// Show the achievements
	/// </summary>
	public void AchievBtn()
	{
		SceneManager.LoadScene("Achievement");
	}
}
