using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each test builds the example's scene afresh and drives it with the stand-in's frames.
public class Jobs
{
	readonly Manager manager;
	readonly PlayerHealth health;
	readonly Transform player;

	public Jobs ()
	{
		Engine.Reset ();
		(Manager.activeHealthKits, Spawner.activeEnemies) = (0, 0);
		Scene.Build ();
		(manager, health) = (Manager.instance, PlayerHealth.instance);
		player = health.transform;
		Run (0.02f);
	}

	static void Run (float seconds)
	{
		for (int i = Mathf.RoundToInt (seconds * 50); i > 0; i--)
			Engine.Frame (0.02f);
	}

	static GameObject[] Active (string name) => Engine.objects.Where (g => g.name == name && g.activeSelf).ToArray ();
	static (float, float) At (GameObject g) => (g.transform.position.x, g.transform.position.y);
	static Spawner Spawner => GameObject.Find ("Spawner").GetComponent<Spawner> ();
	GameObject Kit () => (GameObject)GameObject.Instantiate (manager.healthKitPrefab, player.position, Quaternion.identity);

	[Fact]
	public void ASecondManagerOrPlayerHealthLogsAndDestroysItself ()
	{
		var log = new StringWriter ();
		System.Console.SetOut (log);
		var copies = new[] { manager.gameObject, player.gameObject }.Select (GameObject.Instantiate).ToList ();
		Run (0.02f);
		Assert.Same (manager, Manager.instance);
		Assert.Same (health, PlayerHealth.instance);
		Assert.All (copies, c => Assert.True (c == null));
		Assert.Contains ("There were two Manager instances", log.ToString ());
	}

	[Theory, InlineData ("D W", 1, 9.5f, 6f), InlineData ("A S", -1, -19f, -1f)]
	public void MovementIsInUnitsPerSecondWithinTheBounds (string keys, int way, float x, float y)
	{
		float start = player.position.x;
		Engine.held.UnionWith (keys.Split (' '));
		Run (1);
		Assert.Equal (start + way, player.position.x, 3);
		Run (30);
		Assert.Equal ((x, y), At (player.gameObject));
	}

	[Fact]
	public void FireShootsOncePerDelayFromThePoolerOfItsType ()
	{
		Engine.held.Add ("Fire");
		for (int frame = 0; frame < 100; frame++)
		{
			int shots = Active ("Shockwave").Length;
			Engine.Frame (0.02f);
			if (Active ("Shockwave").Length > shots)
				Assert.Equal (player.position.x, Active ("Shockwave")[shots].transform.position.x);
		}
		// fireDelay 0.33 at 50 frames a second: a shot every 17 frames.
		Assert.Equal (5, Active ("Shockwave").Length);
		Assert.True (player.GetComponent<PlayerShooting> ().myAudioSource.isPlaying);
		var gunner = new GameObject ("Gunner").AddComponent<PlayerShooting> ();
		gunner.myAudioSource = gunner.gameObject.AddComponent<AudioSource> ();
		Run (0.02f);
		Assert.Single (Active ("Bullet"));
	}

	[Fact]
	public void PoolGivesTheFirstFreeCopyAndGrowsOnlyWhenAllowed ()
	{
		var pool = manager.explosionPooler;
		Assert.Equal (pool.pooledAmount, pool.pooledObjects.Count);
		Assert.All (pool.pooledObjects, o => Assert.False (o.activeSelf || o.transform.parent != pool.transform));
		pool.pooledObjects.ForEach (o => o.SetActive (true));
		Assert.Same (pool.transform, pool.GetPooledObject ().transform.parent);
		Assert.Equal (pool.pooledAmount + 1, pool.pooledObjects.Count);
		pool.willGrow = false;
		Assert.Null (pool.GetPooledObject ());
		pool.pooledObjects[5].SetActive (false);
		pool.pooledObjects[3].SetActive (false);
		Assert.Same (pool.pooledObjects[3], pool.GetPooledObject ());
	}

	[Fact]
	public void MoverPushesOnEachEnableOrTranslatesEveryStep ()
	{
		var shot = manager.playerBulletPooler.GetPooledObject ();
		for (int i = 0; i < 2; i++)
		{
			shot.SetActive (false);
			shot.SetActive (true);
			float x = shot.transform.position.x;
			Run (1);
			Assert.Equal (x + shot.GetComponent<moverBasic> ().speed.x, shot.transform.position.x, 3);
		}
		var enemy = GameObject.Instantiate (Spawner.enemyPrefabs[0]);
		Run (1);
		Assert.Equal (enemy.GetComponent<moverBasic> ().speed.x, enemy.transform.position.x, 3);
	}

	[Fact]
	public void SpawnerKeepsItsCapAndCooldownThenBringsTheBoss ()
	{
		var spawner = Spawner;
		var (x, y) = At (Active ("Enemy").Single ());
		Assert.Equal (28, x, 3);
		Assert.InRange (y, manager.worldBoundsBottom, manager.worldBoundsTop);
		Spawner.activeEnemies = spawner.maxEnemies;
		int enemies = Active ("Enemy").Length;
		Run (5);
		Spawner.activeEnemies = 0;
		Run (spawner.waveCooldownTime - 0.1f);
		Assert.Equal (enemies, Active ("Enemy").Length);
		Run (0.2f);
		Assert.Equal (enemies + 1, Active ("Enemy").Length);
		for (int round = 1; round <= 2; round++)
		{
			spawner.timeUntilBoss = Time.timeSinceLevelLoad + 1;
			Run (0.9f);
			Assert.False (spawner.boss.activeSelf);
			Run (0.2f);
			Assert.True (spawner.boss.activeSelf && Spawner.bossSpawned && !spawner.enabled);
			Manager.instance.Invoke ("ReturnToMenu", 0f);
			Run (0.02f);
			Scene.Build ();
			spawner = Spawner;
		}
	}

	[Fact]
	public void DeathExplodesHidesThePlayerThenReturnsToTheMenu ()
	{
		health.health = 0;
		Run (0.02f);
		Assert.Equal (0, health.healthSlider.value);
		Assert.True (health.deathSound.parent == null && health.deathSound.gameObject.activeSelf);
		Assert.Equal (At (player.gameObject), At (Active ("Explosion").Single ()));
		Assert.False (player.gameObject.activeSelf);
		Run (0.48f);
		Assert.Equal ("", manager.endGameText.text);
		Run (0.04f);
		Assert.StartsWith ("YOU DIED!", manager.endGameText.text);
		Run (2.46f);
		Assert.Equal (-1, Engine.loadedScene);
		Run (0.08f);
		Assert.Equal (0, Engine.loadedScene);
		Assert.Null (GameObject.Find ("UI"));
	}

	[Fact]
	public void PlayerSoundsPlayTheirClips ()
	{
		var source = player.GetComponent<AudioSource> ();
		health.PlayDeathSound ();
		Assert.True (source.isPlaying);
		Assert.Same (health.playerDeathClip, source.clip);
		source.pitch = 0;
		health.PlayHitSound ();
		Assert.Same (health.playerHitClip, source.clip);
		Assert.InRange (source.pitch, 0.9f, 1.1f);
	}

	[Fact]
	public void HealthDropsByMissingHealthUnderTheCap ()
	{
		var where = new Vector2 (3, 4);
		manager.ShouldIDropHealth (where);
		Assert.Empty (Active ("HealthKit"));
		health.health = 0;
		manager.ShouldIDropHealth (where);
		Assert.Equal ((3f, 4f), At (Active ("HealthKit").Single ()));
		manager.maxHealthKits = 1;
		manager.ShouldIDropHealth (where);
		Assert.Single (Active ("HealthKit"));
		(manager.maxHealthKits, health.health, Spawner.bossSpawned) = (100, 50, true);
		for (int i = 0; i < 20; i++)
			manager.ShouldIDropHealth (where);
		Assert.Equal (21, Active ("HealthKit").Length);
	}

	[Fact]
	public void KitHealsBelowMaxIsSpentAndLeavesPastTheBound ()
	{
		health.health = 50;
		var kit = Kit ();
		var sound = kit.GetComponent<HealthPickup> ().pickupSound;
		Run (0.04f);
		Assert.Equal (78.3f, health.health, 3);
		Assert.True (kit == null && Manager.activeHealthKits == 0);
		Assert.True (sound && sound.parent == null && sound.gameObject.activeSelf);
		Assert.False (manager.healthKitPrefab.GetComponent<HealthPickup> ().pickupSound.gameObject.activeSelf);
		health.health = 90;
		Kit ();
		Run (0.04f);
		Assert.Equal (100, health.health);
		kit = Kit ();
		Run (0.04f);
		Assert.True (kit);
		kit.transform.position = new Vector3 (manager.worldBoundsLeft - 4.9f, 0);
		Run (0.02f);
		Assert.True (kit);
		Run (0.04f);
		Assert.False (kit);
	}

	[Fact]
	public void ExplosionAppearsAtThePoint ()
	{
		manager.SpawnExplosion (new Vector2 (4, -2));
		Assert.Equal ((4f, -2f), At (Active ("Explosion").Single ()));
	}

	[Fact]
	public void VictoryShowsItsTextAndReturnsToTheMenuAfterFiveSeconds ()
	{
		manager.Invoke ("YouWon", 0f);
		Run (0.02f);
		Assert.StartsWith ("YOU WON!", manager.endGameText.text);
		Run (4.9f);
		Assert.Equal (-1, Engine.loadedScene);
		Run (0.2f);
		Assert.Equal (0, Engine.loadedScene);
	}

	[Fact]
	public void PixelBoyDrawsThroughABufferOfItsHeightAndTheScreensAspect ()
	{
		var screen = Engine.screen;
		for (int i = 0; i < screen.pixels.Length; i++)
			screen.pixels[i] = i / screen.width * 1000 + i % screen.width;
		Run (0.02f);
		var image = Engine.image;
		Assert.Equal (114, image.pixels.Take (image.width).Distinct ().Count ());
		Assert.Equal (64, Enumerable.Range (0, image.height).Select (y => image.pixels[y * image.width] / 1000).Distinct ().Count ());
		Assert.Equal (FilterMode.Point, screen.filterMode);
	}

	[Fact]
	public void SortingLayerIsSetOnceAtStart ()
	{
		var background = GameObject.Find ("Background");
		var renderer = background.GetComponent<Renderer> ();
		Assert.Equal (("Background", -10), (renderer.sortingLayerName, renderer.sortingOrder));
		background.GetComponent<TextureToSpriteLayer> ().desiredSortingOrder = 5;
		Run (0.02f);
		Assert.Equal (-10, renderer.sortingOrder);
	}

	[Theory, InlineData (true), InlineData (false)]
	public void NonRotateKeepsItsRotationAndLocalPlace (bool keepRotation)
	{
		var badge = GameObject.Find ("Badge").transform;
		badge.GetComponent<UI_NonRotate> ().keepRotation = keepRotation;
		var turn = new Quaternion (0, 0, 0.7071068f, 0.7071068f); // a quarter turn about z
		player.rotation = turn;
		badge.localPosition = new Vector3 (5, 5);
		Run (0.02f);
		Assert.Equal (keepRotation ? 0 : turn.z, badge.rotation.z, 4);
		Assert.Equal (0, badge.localPosition.x);
	}
}
