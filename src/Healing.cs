using UnityEngine;

public class Healing : MonoBehaviour
{
	[SerializeField] int healingValue;
	private void OnTriggerEnter2D(Collider2D collision)
	{
		// only the player takes the pickup
		if(collision.GetComponent<PlayerTemplate>() == null) return;
		//heals player by givven amount
		collision.GetComponent<IDamageable>().Healing(healingValue);
		collision.GetComponent<HealthBarSystem>().HealthBarSync();
		Destroy(gameObject);
	}
}
