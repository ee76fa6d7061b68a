/*
 * Shared health contract used by health bars, pickups and story triggers.
 */
using UnityEngine;

public interface IDamageable
{
	int maxHealth { get; set; }
	int health { get; set; }
	int tag { get; set; }

	void Attacked(EnemyTemplate attacker);

	void Healing(int amount);
}
