/*
 * Shows a looping movie with its sound on a screen renderer and switches both on or off through
 * TVState. Update turns the set off once the player is more than 10 units away. Start leaves the
 * screen blank until the first TVState call.
 */
using UnityEngine;

public class TVSet : MonoBehaviour {
	private GameObject player;
	public new Renderer renderer;
	public MovieTexture movTexture;
	new private AudioSource audio;
	private bool isOn;

	// Use this for initialization
	void Start () {
		player = GameObject.FindGameObjectWithTag ("Player");
		audio = GetComponent<AudioSource> ();
		audio.clip = movTexture.audioClip;
		movTexture.loop = true;
		renderer.material.mainTexture = null;
	}
	
	// Update is called once per frame
	void Update () {
		// The isOn check matters because TVState only flips the state, so calling it while the set
		// is off would switch it on.
		if (isOn && Vector3.Distance(gameObject.transform.position, player.transform.position) > 10f) {
			TVState();
		}
	}

	public void TVState() {
		if (!isOn) {
			isOn = true;
			renderer.material.mainTexture = movTexture;
			movTexture.Play ();
			audio.Play ();
		} else {
			isOn = false;
			renderer.material.mainTexture = null;
			movTexture.Pause();
			audio.Pause();
		}
	}
}
