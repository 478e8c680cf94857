/*
 * Keeps this object 10 units above the player, and switches the snow system off while something is
 * overhead.
 */
using UnityEngine;


public class Snow : MonoBehaviour 
{
	public GameObject player;
	public GameObject snowSystem;
	
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		gameObject.transform.position = new Vector3(player.transform.position.x, player.transform.position.y + 10.0F, player.transform.position.z);
	}
	
	void FixedUpdate ()
	{
		RaycastHit hit;
				
		// The ray starts 1 unit up the player's axis and checks 20 units straight up.
		if(Physics.Raycast(player.transform.position + player.transform.up*1.0F, Vector3.up, out hit, 20))
		{
			if(snowSystem.active)
				snowSystem.active = false;
		}
		else
		{
			if(!snowSystem.active)
				snowSystem.active = true;
		}
	}
	
	
}
