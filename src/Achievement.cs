using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

public class Achievement : MonoBehaviour 
{
	private GameObject SoundON;
	private GameObject SoundOFF;

	// Use this for initialization
	void Start () 
	{
		// Adjust the screen to the current resolution
		GameObject Canvas = GameObject.Find("Canvas");
		Rect r = Canvas.GetComponent<RectTransform>().rect;
		// Canvas width minus 100 is split into 8 slots. With width 900, delim is 100 and the four
		// columns sit at x = 100, 300, 500, 700.
		float delim = (r.width - 100) / 8;

		for (int i = 0; i < 8 ; ++i)
		{
			// Objects named Lock1..Lock8 and Achiev1..Achiev8 must exist in the scene, or the next
			// lines throw.
			GameObject Lock = GameObject.Find("Lock" + (i+1));
			GameObject Ach = GameObject.Find("Achiev" + (i+1));

			// The y position is kept from the scene, so rows are laid out in the editor and i % 4
			// picks only the column.
			Vector3 V = new Vector3((2 * (i%4) + 1) * delim, Lock.transform.position.y);
			Lock.transform.position = V;
			// Exactly one of the lock and the achievement icon is active.
			Lock.SetActive(GlobalVars.Achiev[i] == false);
			Ach.transform.position = V;
			Ach.SetActive(GlobalVars.Achiev[i] == true);
		}
		
		SoundON = GameObject.Find("SoundOn");
		SoundOFF = GameObject.Find("SoundOff");
		SoundON.SetActive(!AudioListener.pause);
		SoundOFF.SetActive(AudioListener.pause);
	}

	void Update()
	{
		// Return to main menu
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			// Each press starts a new coroutine, so repeated presses start several fades.
			StartCoroutine(GotoMain());
		}
	}

	/// <summary>
	/// Go to the main menu
	/// </summary>
	public void MainBtn()
	{
		StartCoroutine(GotoMain());
	}

	/// <summary>
	/// Mute or unmute the audio
	/// </summary>
	public void SoundBtn()
	{
		AudioListener.pause = !AudioListener.pause;
		SoundON.SetActive(!AudioListener.pause);
		SoundOFF.SetActive(AudioListener.pause);
		// Saved immediately under the same key that SaveGlobalData uses.
		PlayerPrefs.SetInt("Sound", AudioListener.pause ? 1 : 0);
		PlayerPrefs.Save();
	}
	
	/// <summary>
	/// Start the fading and then come back to the main menu
	/// </summary>
	public IEnumerator GotoMain()
	{
		// Needs a Fading component on this object. BeginFade returns the time a full fade takes.
		float fadeTime = gameObject.GetComponent<Fading>().BeginFade(1);
		yield return new WaitForSeconds (fadeTime);
		SceneManager.LoadScene("Main");
	}
}
