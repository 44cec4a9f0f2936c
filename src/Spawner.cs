using UnityEngine;

public class Spawner : MonoBehaviour
{
    // Scene references
    public int maxEnemies = 6;
    public float waveCooldownTime = 10f; // To prevent spawning new enemies upon killing enemies that were just spawned
    public GameObject[] enemyPrefabs;
    public GameObject boss;
    public float timeUntilBoss = 180f;
    // To keep track of whether spawner shouldn't spawn
    private bool allowedToSpawn = true;
    public float minNormalSpawnGap = 0.5f, maxNormalSpawnGap = 3f;
    private float spawnPosX, spawnPosY;
    private GameObject enemyToSpawn;
    
    /// <summary>
    /// Static, so it is shared by every spawner and outlives scene reloads unless something resets
    /// it.
    /// </summary>
    public static int activeEnemies; // To track how many enemies are there right now on the screen
    public static bool bossSpawned;

    // Start is called before the first frame update
    void Start()
    {
        // Set spawn location
        spawnPosX = Camera.main.ViewportToWorldPoint(new Vector3 (1f, 0f, 0f)).x + 8;
        bossSpawned = false;
    }

    // Update is called once per frame
    void Update()
    {
        // If there are too many enemies, don't spawn
        if (activeEnemies >= maxEnemies) {
            // While the cap is reached, this runs every frame and keeps restarting the cooldown,
            // so spawning resumes only a full waveCooldownTime after the count falls below
            // maxEnemies.
            allowedToSpawn = false;
            CancelInvoke("AllowedToSpawn");
            Invoke ("AllowedToSpawn", waveCooldownTime);
        }

        if (allowedToSpawn)
        {
            Spawn();
        }
        // To spawn the boss
        if (Time.timeSinceLevelLoad > timeUntilBoss && !bossSpawned) {
            bossSpawned = true;
            boss.SetActive(true);
            // Disabling stops Update, so no more spawns happen after the boss appears, although
            // calls already scheduled with Invoke still run.
            this.enabled = false;
        }
    }

    // To allow the spawner to spawn
    void AllowedToSpawn() {
        allowedToSpawn = true;
    }

    void Spawn() {
        // Randomly determine what will be spawned
        enemyToSpawn = enemyPrefabs[Random.Range (0, enemyPrefabs.Length)];
        spawnPosY = Random.Range (Manager.instance.worldBoundsBottom, Manager.instance.worldBoundsTop);
        Instantiate (enemyToSpawn, new Vector2 (spawnPosX, spawnPosY), Quaternion.identity);
        // Pause to not spawn immediately
        allowedToSpawn = false;
        // Each spawn blocks further spawns for a random gap, for example between 0.5 and 3
        // seconds.
        Invoke ("AllowedToSpawn", Random.Range(minNormalSpawnGap, maxNormalSpawnGap));
    }
}
