/*
 * Draws fadeTexture over the full screen with an alpha that rises from 0 to 1 at fadeSpeed per
 * second, so 0.2 takes five seconds.
 */
using UnityEngine;

[System.Serializable]
public class fade : MonoBehaviour {
	public Texture2D fadeTexture;
	public float fadeSpeed = 0.2f;
	public int drawDepth = -1000;

	private float alpha;
	private int fadeDir = -1;

	void OnGUI()
	{
		alpha -= fadeDir * fadeSpeed * Time.deltaTime;
		alpha = Mathf.Clamp01(alpha);

		Color newColor = GUI.color;
		newColor.a = alpha;
		GUI.color = newColor;

		GUI.depth = drawDepth;
		GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height), fadeTexture);
	}
}
