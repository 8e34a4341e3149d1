/*
 * Spawns randomly chosen prefabs every timeBetweenSpawns seconds around the world origin until a
 * stop timer cancels the repeat.
 */
using UnityEngine;

public class Spawner : MonoBehaviour {

    public GameObject[] spawnPrefabs;
    public int numToSpawn;
    public float timeBetweenSpawns;
    public float distRadius;

    private int spawned;
    private float totalSpawnTime;


    void Start () {
        // For example, 5 spawns 2 s apart stop at 10 s, after spawns at 0, 2, 4, 6 and 8 s.
        totalSpawnTime = numToSpawn * timeBetweenSpawns;

        InvokeRepeating("SpawnItem", 0f, timeBetweenSpawns);

        Invoke("StopSpawning", totalSpawnTime);
	}
	
	void Update () {
		
	}

    private void SpawnItem() {
        int whichPrefab = Random.Range(0,  spawnPrefabs.Length);
        GameObject go = GameObject.Instantiate(spawnPrefabs[whichPrefab]);
        Vector2 v = Random.insideUnitCircle * distRadius;
        // The circle point maps to X and Z, and the prefab's own height is kept.
        go.transform.position = new Vector3(v.x, go.transform.position.y, v.y);
        spawned++;
    }

    private void StopSpawning() {
        this.CancelInvoke();
    }
}
