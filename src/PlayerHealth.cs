/*
 * Tracks the player's health as a singleton, mirrors it on a slider each frame and, at zero or
 * below, plays the death effects, hides the player and asks Manager for the game-over message.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerHealth : MonoBehaviour
{
		public static PlayerHealth instance;

		public Slider healthSlider;
		public float health = 100f;
		public float collisionDamage = 20f;
		public AudioClip playerHitClip;
		public AudioClip playerDeathClip;
		public Transform deathSound;
		[HideInInspector]
		public float maxHealth;

		AudioSource myAudioSource;

		void Awake () 
		{
			if (instance == null) 
			{
				instance = this;
			}
			else 
			{
				Debug.Log ("There were two Manager instances. Destroying one");
				Destroy (gameObject);
			}

			myAudioSource = GetComponent<AudioSource> ();
			// The starting health from the inspector becomes the maximum used by pickups and drop
			// chances.
			maxHealth = health;
		}

		void Update ()
		{
				healthSlider.value = health;

				if (health <= 0f) 
				{
						PlayerDeath();
				}
		}

		void PlayerDeath ()
		{
			deathSound.SetParent (null);
			deathSound.gameObject.SetActive (true);
			Manager.instance.SpawnExplosion(transform.position);
			// Deactivation stops Update, so PlayerDeath runs once, and the message is scheduled on
			// Manager instead.
			gameObject.SetActive(false);
			Manager.instance.Invoke ("GameOverMessage", 0.5f);
		}

		public void PlayHitSound ()
		{
			myAudioSource.clip = playerHitClip;
			myAudioSource.pitch = Random.Range (0.9f, 1.1f);
			myAudioSource.Play();
		}

		public void PlayDeathSound ()
		{
			myAudioSource.clip = playerDeathClip;
			myAudioSource.Play();
		}
}
