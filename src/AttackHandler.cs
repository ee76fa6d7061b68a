using UnityEngine;

public class AttackHandler : MonoBehaviour
{
    [SerializeField] private Transform hitbox;
    [SerializeField] private float size;
    [SerializeField] private Animator animator;
	[SerializeField] AudioSource Audio;

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Mouse0))
        {
            MeleeAttack();

            // The attack flag stays true only for the frame the click lands, since every other
            // frame clears it.
            animator.SetBool("attack", true);
			Audio.Play();
        }
        else
        {
            animator.SetBool("attack", false);
        }
    }

    private void MeleeAttack()
    {
        // checks for collisions with enemy objects
        Collider2D[] entity = Physics2D.OverlapCircleAll(hitbox.position, size);
        foreach (Collider2D go in entity)
        {
            // gets compoents of hitbox and fires function
            EnemyTemplate entityGo = go.GetComponent<EnemyTemplate>();
            if (entityGo != null)
            {
                entityGo.Attacked(entityGo);
                // Assumes every enemy with EnemyTemplate also carries a HealthBarSystem; without
                // one this line throws.
                go.GetComponent<HealthBarSystem>().HealthBarSync();
            }
        }
    }
    // visual feedback to hitbox
    private void OnDrawGizmosSelected()
    {
        Gizmos.DrawSphere(hitbox.position, size);
    }
}
