/*
 * Holds game-wide static state shared by the scene scripts: eight achievement flags, level limits,
 * board size, two object arrays, and references to the board, menu and next button that other
 * scripts reach through it. The achievement flags and the mute setting persist through
 * PlayerPrefs: LoadGlobalData fills them from storage and SaveGlobalData writes them back.
 * CalculPos turns grid cells into world positions, Equals compares positions within rounding, and
 * LoadBannerAds builds a hidden ad banner.
 */
using UnityEngine;
using System;

public static class GlobalVars
{
	// Ads
	public static GoogleMobileAds.Api.BannerView Banner = null;

	// Global score data
    public static int LastLevel = 36;
    public static int HelpNb = 3;
    /// <summary>
    /// One flag per achievement, with index i stored under key Achiev(i+1); the achievement screen
    /// and both save methods assume exactly eight entries.
    /// </summary>
    public static bool[] Achiev = new bool[] {false, false, false, false, false, false, false, false};
	
    // Used to make reference to objects from other scripts
    public static BoardManager Board;
	public static GameMenu Menu;
	public static NextBtn NextBtn;

    public static int MaxLevel;
	public static int SizeI;
	public static int SizeJ;
    public static UnityEngine.Object[] TexLight;
	public static UnityEngine.Object[] TexRays;

    public static Vector3 CalculPos(int posI, int posJ)
    {
		float x = 1.2f * (posI - (SizeI - 1) / 2);
		float y = 1.2f * ((SizeJ - 1) / 2 - posJ);
        return new Vector3(x, y, 0);
    }

	/// <summary>
	/// Vectors count as equal when each component matches after rounding to three decimals: 1.2004
	/// and 1.1996 both round to 1.2.
	/// </summary>
	public static bool Equals(Vector3 V1, Vector3 V2)
	{
		return (Math.Round (V1.x, 3) == Math.Round (V2.x, 3) 
		        && Math.Round (V1.y, 3) == Math.Round (V2.y, 3) 
		        && Math.Round (V1.z, 3) == Math.Round (V2.z, 3));
	}
    
	/// <summary>
	/// Load the score previously stocked on the device
	/// </summary>
    public static void LoadGlobalData()
    {
        // Only the first key is checked; any later missing key reads as 0, so its flag becomes
        // false. Without saved data the array keeps its current values.
        if (PlayerPrefs.HasKey("Achiev1"))
        {
            Achiev[0] = PlayerPrefs.GetInt("Achiev1") == 1 ? true : false;
            Achiev[1] = PlayerPrefs.GetInt("Achiev2") == 1 ? true : false;
            Achiev[2] = PlayerPrefs.GetInt("Achiev3") == 1 ? true : false;
            Achiev[3] = PlayerPrefs.GetInt("Achiev4") == 1 ? true : false;
            Achiev[4] = PlayerPrefs.GetInt("Achiev5") == 1 ? true : false;
            Achiev[5] = PlayerPrefs.GetInt("Achiev6") == 1 ? true : false;
            Achiev[6] = PlayerPrefs.GetInt("Achiev7") == 1 ? true : false;
            Achiev[7] = PlayerPrefs.GetInt("Achiev8") == 1 ? true : false;
        }
		// Stored 1 means audio paused (muted); read apart, since SoundBtn saves it alone.
		AudioListener.pause = PlayerPrefs.GetInt("Sound") == 1 ? true : false;
    }
    
	/// <summary>
	/// Save the dequired score on the device
	/// </summary>
    public static void SaveGlobalData()
    {
		// Keys are 1-based while array indices are 0-based, matching LoadGlobalData.
		PlayerPrefs.SetInt("Achiev1", Achiev[0] ? 1 : 0);
		PlayerPrefs.SetInt("Achiev2", Achiev[1] ? 1 : 0);
		PlayerPrefs.SetInt("Achiev3", Achiev[2] ? 1 : 0);
		PlayerPrefs.SetInt("Achiev4", Achiev[3] ? 1 : 0);
		PlayerPrefs.SetInt("Achiev5", Achiev[4] ? 1 : 0);
		PlayerPrefs.SetInt("Achiev6", Achiev[5] ? 1 : 0);
		PlayerPrefs.SetInt("Achiev7", Achiev[6] ? 1 : 0);
		PlayerPrefs.SetInt("Achiev8", Achiev[7] ? 1 : 0);
		PlayerPrefs.SetInt("Sound", AudioListener.pause ? 1 : 0);
        PlayerPrefs.Save();
    }

	public static void LoadBannerAds ()
	{
		string adUnitId = "YOUR_AD_UNIT_ID";
		try
		{
			// The banner is placed at x 0, y equal to the screen height, then loaded and hidden at
			// once, so it stays invisible until shown.
			Banner = new GoogleMobileAds.Api.BannerView(adUnitId, GoogleMobileAds.Api.AdSize.Banner, 0, Screen.height);
			GoogleMobileAds.Api.AdRequest request = new GoogleMobileAds.Api.AdRequest.Builder()
				.AddTestDevice("SIMULATOR")
				.AddTestDevice("YOUR_TEST_DEVICE_ID")
				.Build();
			
			Banner.LoadAd(request);
			Banner.Hide();
		}
		catch (Exception e)
		{
			Debug.Log("Error: " + e.StackTrace + "\n");
		}
	}
}
