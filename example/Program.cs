// The start, doing the engine's part: it builds the scene, holds the keys and buttons named on
// the command line (D W Fire) and runs 190 s of game time at 50 frames a second.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

Engine.held.UnionWith (args);
Scene.Build ();
var player = PlayerHealth.instance;
var boss = GameObject.Find ("Spawner").GetComponent<Spawner> ().boss;
var game = Manager.instance;
for (int frame = 1; frame <= 190 * 50; frame++)
{
	Engine.Frame (0.02f);
	if (frame % 500 == 0)
	{
		var p = player.transform.position;
		int shots = game.playerBulletPooler.pooledObjects.Count (o => o.activeSelf);
		int enemies = Engine.objects.Count (g => g.name == "Enemy" && g.activeInHierarchy);
		Console.WriteLine ($"{Time.time:0} s  player ({p.x:0.##}, {p.y:0.##})  health {player.health}  shots {shots}  enemies {enemies}  boss {boss.activeSelf}  text \"{game.endGameText.text.Replace ('\n', ' ')}\"");
	}
}

// What the editor's scene and prefabs would hold. Each object is built inactive and its fields
// set; then the roots are activated, as a scene load does. Prefabs and the boss stay inactive.
public static class Scene
{
	static GameObject Make (string name, Transform parent = null, bool active = true)
	{
		var g = new GameObject (name);
		g.SetActive (active && parent != null);
		g.transform.parent = parent;
		return g;
	}

	static GameObject Mover (string name, float speed, bool impulse)
	{
		var g = Make (name);
		g.AddComponent<Rigidbody2D> ();
		var mover = g.AddComponent<moverBasic> ();
		mover.speed = new Vector3 (speed, 0);
		mover.applyForceOnEnable = impulse;
		return g;
	}

	static ObjectPoolerScript Pool (GameObject manager, GameObject prefab)
	{
		var pool = Make (prefab.name + " pool", manager.transform).AddComponent<ObjectPoolerScript> ();
		pool.pooledObject = prefab;
		return pool;
	}

	public static void Build ()
	{
		var cam = Make ("Main Camera");
		cam.tag = "MainCamera";
		var camera = cam.AddComponent<Camera> ();
		camera.orthographicSize = 11.25f;
		camera.pixelWidth = 192;
		camera.pixelHeight = 108;
		cam.AddComponent<PixelBoy> ();

		var manager = Make ("Manager");
		var m = manager.AddComponent<Manager> ();
		m.standardBulletPooler = Pool (manager, Mover ("Bullet", -10, true));
		m.playerBulletPooler = Pool (manager, Mover ("Shockwave", 15, true));
		m.explosionPooler = Pool (manager, Make ("Explosion"));
		m.healthKitPrefab = Mover ("HealthKit", -2, false);
		m.healthKitPrefab.AddComponent<Collider2D> ();
		var pickupSound = Make ("PickupSound", m.healthKitPrefab.transform, false);
		pickupSound.AddComponent<AudioSource> ();
		m.healthKitPrefab.AddComponent<HealthPickup> ().pickupSound = pickupSound.transform;

		var ui = Make ("UI");
		m.endGameText = ui.AddComponent<Text> ();

		var player = Make ("Player");
		player.tag = "Player";
		var health = player.AddComponent<PlayerHealth> ();
		health.healthSlider = ui.AddComponent<Slider> ();
		health.playerHitClip = new AudioClip ();
		health.playerDeathClip = new AudioClip ();
		health.deathSound = Make ("DeathSound", player.transform, false).transform;
		health.deathSound.gameObject.AddComponent<AudioSource> ();
		player.AddComponent<AudioSource> ();
		player.AddComponent<PlayerMovement> ();
		var shooting = player.AddComponent<PlayerShooting> ();
		shooting.myBulletType = Shooter.BulletType.PlayerShockwave;
		shooting.myAudioSource = player.AddComponent<AudioSource> ();
		player.AddComponent<Collider2D> ();
		Make ("Badge", player.transform).AddComponent<UI_NonRotate> ();
		player.transform.position = new Vector3 (-15, 0);

		var spawner = Make ("Spawner").AddComponent<Spawner> ();
		spawner.enemyPrefabs = new[] { Mover ("Enemy", -3, false) };
		spawner.boss = Make ("Boss");

		var background = Make ("Background");
		background.AddComponent<Renderer> ();
		var layer = background.AddComponent<TextureToSpriteLayer> ();
		layer.desiredLayerName = "Background";
		layer.desiredSortingOrder = -10;

		foreach (var root in new[] { cam, manager, ui, player, spawner.gameObject, background })
			root.SetActive (true);
	}
}
