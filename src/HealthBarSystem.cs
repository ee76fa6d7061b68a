using UnityEngine;
using UnityEngine.UI;

public class HealthBarSystem : MonoBehaviour
{
	[SerializeField] private Image Healthbar;
	[SerializeField] GameObject entity;
	float dmg;
	float dmgScale;

	public void HealthBarSync()
	{
		// size of bar = dmg taken / maxhealth
		// transform changes the scale of the health bar
		dmg = entity.GetComponent<IDamageable>().maxHealth - entity.GetComponent<IDamageable>().health;
		dmgScale = dmg / entity.GetComponent<IDamageable>().maxHealth;
		// Reset to full first so repeated syncs don't keep subtracting.
		Healthbar.rectTransform.localScale = new Vector3(1,1,1);
		Healthbar.rectTransform.localScale -= new Vector3(dmgScale,0,0);
	}
}
