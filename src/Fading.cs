using UnityEngine;

public class Fading : MonoBehaviour 
{
	public Texture2D fadeOutTexture;
	public float fadeSpeed = 0.8f;

	private int drawDepth = -1000;
	/// <summary>
	/// Starts opaque and fading in, so every scene opens from the fade texture.
	/// </summary>
	private float alpha = 1.0f;
	private int fadeDir = -1;

	// Update the alpha value each time a frame is rendered, by using the current frame rate, the direction of the fading, 
	// the fading is faster if the system is fast
	void OnGUI()
	{
		// Scaled by deltaTime; at speed 0.8 a full fade takes 1.25 s whatever the frame rate.
		alpha += fadeDir * fadeSpeed * Time.deltaTime;
		alpha = Mathf.Clamp01(alpha);

		GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, alpha);
		// A very low depth draws this over other OnGUI content.
		GUI.depth = drawDepth;
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), fadeOutTexture);
	}

	public float BeginFade(int Direction)
	{
		fadeDir = Direction;
		// The time a full fade takes, in seconds.
		return 1 / fadeSpeed;
	}
}
