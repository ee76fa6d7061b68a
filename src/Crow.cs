/*
 * Chases the player using a two-state machine: roaming moves it toward the player, and once close
 * enough with the cooldown over, the next frame strikes, plays the sound and goes back to roaming.
 */
using UnityEngine;

public class Crow : EnemyTemplate
{
	// crow code extends enemy template
	enum State
	{
		Roaming,
		Attack
	}

	[SerializeField] AudioSource auudio;
	Transform trans;
	Transform tPlayer;
	State state;
	public float frequency;
	float next;

	private void Awake()
	{
		
		state = State.Roaming;
		trans = gameObject.GetComponent<Transform>();
		tPlayer = GameObject.FindGameObjectWithTag("Player").GetComponent<Transform>();
		HealthSync();
	}

	private void Update()
	{
		// Checked before acting, so a crow at zero health does not strike again.
		Death();
		if(health <= 0) return;
		switch(state)
		{
			case State.Roaming:
				Movement();
				break;
			case State.Attack:
				Attacking();
				state = State.Roaming;
				auudio.Play();
				break;
		}
	}

	private void Movement()
	{
		transform.position = Vector2.MoveTowards(transform.position, tPlayer.position, 2 * Time.deltaTime);


		// With frequency 1.5, a strike queued at time 10 sets next to 11.5, so no other strike is
		// queued before then.
		if(Vector3.Distance(transform.position, tPlayer.position) < 3 && Time.time > next)
		{
			next = Time.time + frequency;
			state = State.Attack;
		}
	}
}
