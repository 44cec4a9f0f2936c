/*
 * Holds the scene-wide singleton with the world bounds, bullet and explosion pools, and end-game
 * text; it decides health-kit drops and, through name-based Invoke calls, shows the end message
 * and reloads scene 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class Manager : MonoBehaviour
{
		public static Manager instance;
		public ObjectPoolerScript standardBulletPooler;
		public ObjectPoolerScript playerBulletPooler;
		public ObjectPoolerScript explosionPooler;
		public Text endGameText;

		public float worldBoundsBottom = -12.5f;
		public float worldBoundsTop = 12.5f;
		public float worldBoundsLeft = -20f;
		public float worldBoundsRight = 20f;

		public int maxHealthKits = 3;
		public GameObject healthKitPrefab;
		public static int activeHealthKits;

		void Awake () 
		{
				// The first Manager becomes instance, and any later one destroys its own
				// GameObject.
				if (instance == null) 
				{
						instance = this;
				}
				else 
				{
					Debug.Log ("There were two Manager instances. Destroying one");
					Destroy (gameObject);
				}
		}

		public void ShouldIDropHealth (Vector2 position)
		{
			if (activeHealthKits >= instance.maxHealthKits) 
			{
				return;
			}

			float dropRateModifier = 1f;

			if (Spawner.bossSpawned)
			{
				dropRateModifier = 2f;
			}

			// The drop chance in percent is missing health times the modifier: at 70 of 100 health
			// it is 30%, or 60% once the boss has spawned.
			if (Random.Range (0, 100) < (PlayerHealth.instance.maxHealth - PlayerHealth.instance.health) * dropRateModifier) 
			{
				Instantiate (healthKitPrefab, position, Quaternion.identity);
			}
		}

		public void SpawnExplosion (Vector2 where) 
		{
				GameObject explosion = explosionPooler.GetPooledObject();
				explosion.transform.position = where;
				explosion.SetActive(true);
		}

		/// <summary>
		/// PlayerHealth calls this by name through Invoke, so its name must stay.
		/// </summary>
		void GameOverMessage()
		{
			endGameText.text = "YOU DIED!\n\nDon't do that...";
			// ReturnToMenu is called by name, so renaming it breaks this call.
			Invoke ("ReturnToMenu", 2.5f);
		}

		void ReturnToMenu ()
		{
			if (GameObject.Find ("UI")) 
			{
				DestroyImmediate (GameObject.Find ("UI"));	
			}
			UnityEngine.SceneManagement.SceneManager.LoadScene (0);
		}

		void YouWon()
		{
			endGameText.text = "YOU WON!\n\nYou're the best jetpack-riding mutant-killin' badass diva in the end of the world.. so.. go you!";
			Invoke ("ReturnToMenu", 5f);
		}
}
