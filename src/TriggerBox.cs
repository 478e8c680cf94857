using UnityEngine;

public class TriggerBox : MonoBehaviour {
	private GameObject gameScripts;
	public AudioClip[] punches;
	private bool isPunch;

	// Use this for initialization
	void Start () {
		gameScripts = GameObject.FindGameObjectWithTag ("Scripts");
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Melee hit zone: pushes and spins every rigidbody within 1 unit that is outside this object's
	/// own hierarchy.
	/// </summary>
	public void EnemyDamage(Vector3 direction) {
		// A 0.1 cast distance makes this close to an overlap test of radius 1 around the zone.
		// The mask ~0 sets every bit, so the sphere cast tests all layers.
		RaycastHit[] hits = Physics.SphereCastAll(transform.position, 1, transform.forward, 0.1f, ~0);
		for(int i = 0; i < hits.Length; i++) {
			if(hits[i].collider.GetComponent<Rigidbody>() && hits[i].collider.transform.root != gameObject.transform.root) {
				if(hits[i].collider.tag == "HitBox" && hits[i].collider.transform.root.GetComponent<People>()) {
					hits[i].collider.transform.root.GetComponent<People>().HitMe(6f, false, true, gameObject);
				}
				if(hits[i].collider.tag == "Player") {
					gameScripts.GetComponent<PlayerParams>().Damage(20f, transform.forward);
				}
				// Lowers the push by 0.5 on y before scaling by 10, e.g. direction (1,0,0) becomes
				// an impulse of (10,-5,0).
				hits[i].collider.GetComponent<Rigidbody>().AddForce(new Vector3(direction.x, direction.y - 0.5f, direction.z) * 10f, ForceMode.Impulse);
				hits[i].collider.GetComponent<Rigidbody>().AddTorque(5f, 4f, 3f, ForceMode.Impulse);
				// Only one punch sound per call, however many bodies are hit; reset after the
				// loop.
				if(!isPunch) {
					isPunch = true;
					GetComponent<AudioSource>().PlayOneShot(punches[Random.Range(0, punches.Length)], 2.5f);
				}
			}
		}
		isPunch = false;
	}
}
