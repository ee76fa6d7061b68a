/*
 * Any collider entering this trigger activates every spawner in the list.
 */
using System.Collections.Generic;
using UnityEngine;

public class Trigger : MonoBehaviour
{
    [SerializeField] List<Spawner> spawners;
	private void OnTriggerEnter2D(Collider2D collision)
	{
        //activates spawners
        foreach(Spawner spawner in spawners)
		{
			// Entering again is harmless, because each spawner still stops at its own count.
			spawner.isActive = true;
		}
    }

}
