/*
 * Restores player health on touch and keeps Manager's static count of live kits current, which
 * Manager checks before dropping another kit.
 */
using UnityEngine;

public class HealthPickup : MonoBehaviour
{
		public float healthValue = 28.3f;
		public Transform pickupSound;

		void OnEnable() 
		{
			Manager.activeHealthKits ++;
		}

		void OnDisable() 
		{
			Manager.activeHealthKits --;
		}

		void OnTriggerEnter2D (Collider2D other) 
		{
			if (other.tag == "Player") 
			{
				PlayerHealth playerHealth = other.GetComponentInParent<PlayerHealth> ();

				if (playerHealth.health < playerHealth.maxHealth) 
				{
					// Adds healthValue but caps the result at maxHealth, so 90 + 28.3 with a max
					// of 100 gives 100.
					playerHealth.health = Mathf.Clamp (playerHealth.health + healthValue, 0f, playerHealth.maxHealth);
					// Detaching the sound lets it outlive the destroyed kit.
					pickupSound.SetParent (null);
					pickupSound.gameObject.SetActive (true);
					Destroy (this.gameObject);
				}
			}
		}

		void Update ()
		{
			// Kits that drift 5 units past the left world bound are removed.
			if (transform.position.x <= Manager.instance.worldBoundsLeft - 5)
			{
				Destroy (gameObject);
			}
		}
}
