using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public abstract class PlayerTemplate : MonoBehaviour ,IDamageable
{
	// Template class to base the player character off
	[SerializeField] private int Maxhealth = 100;
	[SerializeField] private string nextLevel;
	[SerializeField] private int enemyCount;
	public int maxHealth { get; set; }
	public int health { get; set; }
	public int tag { get; set; }
	public int dmg;

	public void HealthInitialisation()
	{
		// initilize player health
		tag = 1;
		maxHealth = Maxhealth;
		health = Maxhealth;
	}

	public void HealthSync()
	{
		// cap for player health
		if(health > maxHealth)
		{
			health = maxHealth;
		}
	}

	public void Attacked(EnemyTemplate attacker)
	{
		// logic for player being attacked
		health -= attacker.dmg;
	}

	public void Win()
	{
		// checks end condition of level
		if(Tracker.enemysDefeated == enemyCount)
		{
			// The counter is static and survives scene loads, so it is cleared before the next
			// level.
			Tracker.enemysDefeated = 0;
			SceneManager.LoadScene(nextLevel);
		}
	}

	public void Death()
	{
		// checking for player death
		if(health <= 0)
		{
			SceneManager.LoadScene("death");
		}
	}

	public void Healing(int amount)
	{
		// heals player class
		health += amount;
		HealthSync();
	}



	
}
