using UnityEngine;

// Fades the screen to black, or back, over 5 seconds: a texture drawn over it.
public class ScreenFade : MonoBehaviour {
	public Texture2D fadeTexture;
	private float alpha;
	private float fadeDir;

	public void FadeIn() {
		fadeDir = 1f;
	}

	public void FadeOut() {
		fadeDir = -1f;
	}

	void Update () {
		alpha = Mathf.Clamp01 (alpha + fadeDir * Time.deltaTime / 5f);
	}

	void OnGUI() {
		if (alpha > 0) {
			GUI.color = new Color (0, 0, 0, alpha);
			GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), fadeTexture);
		}
	}
}
