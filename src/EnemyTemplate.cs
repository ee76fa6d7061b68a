using UnityEngine;

public abstract class EnemyTemplate : MonoBehaviour,IDamageable
{
	// template to implement all enemy bases on
	[SerializeField] private int Maxhealth = 100;
	public int maxHealth { get; set; }
	public int tag { get; set; }
	public int health { get; set; }
	public int dmg;
	[SerializeField] PlayerTemplate player;
	[SerializeField] private Transform hitbox;
	[SerializeField] private float size;

	public void HealthSync()
	{
		tag = 0;
		// Copies the inspector value into the interface properties; subclasses must call this or
		// health starts at 0 and the enemy dies on its first Update.
		maxHealth = Maxhealth;
		health = Maxhealth;
	}

	public void Death()
	{
		if(health <= 0)
		{
			// Counted once per destroyed enemy; PlayerTemplate.Win compares this total against
			// enemyCount.
			Tracker.enemysDefeated++;
			Destroy(this.gameObject);
		}
	}

	/// <summary>
	/// The argument is unused; damage always comes from the serialized player reference, which must
	/// be assigned.
	/// </summary>
	public void Attacked(EnemyTemplate attacker)
	{
		health -= player.dmg;
	}

	public void Attacking()
	{
		// creates hitbox in the front of entity
		Collider2D[] entity = Physics2D.OverlapCircleAll(hitbox.position, size);
		foreach (Collider2D go in entity)
		{
			// checks if collider is player
			PlayerTemplate target = go.GetComponent<PlayerTemplate>();
			if (target != null)
			{
				// attack the player
				target.Attacked(this);
				// sync health bar with player
				go.GetComponent<HealthBarSystem>().HealthBarSync();
			}
		}
	}

	public void Healing(int amount)
	{
		// unimplemented function to enemys cant be healed
	}

	private void OnDrawGizmosSelected()
	{
		Gizmos.DrawSphere(hitbox.position, size);
	}
}
