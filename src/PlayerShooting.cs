/*
 * Fires the player's pooled shots while the "Fire" button is held, at most once per fireDelay
 * seconds.
 */
using UnityEngine;

public class PlayerShooting : Shooter
{
	float lastShot;
	public float fireDelay = 0.33f;

	void Start () 
	{
		BaseStart ();
	}
	
	void Update ()
	{
		if (Input.GetButton ("Fire") && Time.time > lastShot + fireDelay) 
		{
			lastShot = Time.time;
			myAudioSource.Play ();
			Fire ();
		}
	}
}
