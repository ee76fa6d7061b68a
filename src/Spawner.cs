/*
 * Once activated, creates its prefab at its own position, one per frame, until the set number has
 * been spawned.
 */
using UnityEngine;

public class Spawner : MonoBehaviour
{
	// spawn class for enemys
	Transform trans;
	[SerializeField] private GameObject thingToSpawn;
	public bool isActive;
	[SerializeField] private int numberOfSpawnables;
	private int spawnCounter;
	void Awake()
    {
		spawnCounter = 0;
		isActive = false;
		trans = gameObject.GetComponent<Transform>();
		
    }

    // Update is called once per frame
    void Update()
    {
		
        // A count of zero or less spawns nothing, and clearing isActive stops further spawns.
        if(isActive && spawnCounter<numberOfSpawnables)
		{
			spawnCounter++;
			Spawn();
		}
    }

	public void Spawn()
	{
		Instantiate(thingToSpawn, trans.position,Quaternion.identity);
	}

}
