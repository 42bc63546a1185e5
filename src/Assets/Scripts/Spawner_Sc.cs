/*
 * Spawns enemies at random positions, with the interval growing shorter over time. Update spawns
 * one at once whenever no object tagged "Enemy" exists. HalfLife runs every 10 seconds and
 * restarts the repeating Spawn with a shorter interval.
 */
using UnityEngine;

public class Spawner_Sc : MonoBehaviour {

    public GameObject Mark;

    int SpawnYRandomPos;
    int SpawnXRandomPos;

    public int SpawnXRandomRange = 20;
    public int SpawnYRandomRange = 15;

    float spawnTime = 1.0f;
    float spawnerRepeatTime = 100.0f;
    float spawnNumber;

    float HalfLifeStart = 10;
    float HalfLifeRepeat = 10;

    /// <summary>
    /// Spawn picks an index from 0 to 3, so all four entries must be set.
    /// </summary>
    public GameObject[] EnemyType = new GameObject[4];

    GameObject[] gos;

    // Use this for initialization
    void Start () {
        InvokeRepeating("HalfLife", HalfLifeStart, HalfLifeRepeat);
	}
	
	// Update is called once per frame
	void Update () {
        gos = GameObject.FindGameObjectsWithTag("Enemy");
        if (gos.Length.Equals(0))
        {
            Spawn();
        }
	}

    void Spawn()
    {
        // Integer Random.Range excludes the maximum, so x falls in -20..19 with the default range.
        SpawnXRandomPos = Random.Range(SpawnXRandomRange * -1, SpawnXRandomRange);
        SpawnYRandomPos = Random.Range(SpawnYRandomRange * -1, SpawnYRandomRange);
        int randomEnemyType = Random.Range(0, 4);
        var spawnee = Instantiate(EnemyType[randomEnemyType], new Vector3(SpawnXRandomPos, SpawnYRandomPos, 0), new Quaternion());
        spawnee.name="enemy"+spawnNumber;
        spawnNumber++;
    }

    void HalfLife()
    {
        // Cuts the interval by one fifth each time: 100, then 80, 64, 51.2 seconds.
        float HalfLifePeriod = spawnerRepeatTime / 5;
        spawnerRepeatTime -= HalfLifePeriod;
        // Cancelling first prevents Spawn schedules from stacking.
        CancelInvoke("Spawn");
        InvokeRepeating("Spawn", spawnTime, spawnerRepeatTime);
    }
}
