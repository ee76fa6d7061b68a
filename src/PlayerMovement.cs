/*
 * Reads the movement axes every frame and applies them as a position offset on each physics step,
 * also feeding the animator's Speed value.
 */
using UnityEngine;

public class PlayerMovement : MonoBehaviour
{
	Transform trans;
	Vector3 move;
	[SerializeField] private float speed;
	[SerializeField] private Animator animator;
	float Aspeed;

	private void Start()
	{
		trans = GetComponent<Transform>();
		
	}

	public void Update()
	{
		move = new Vector3(Input.GetAxis("Horizontal"), Input.GetAxis("Vertical"));
		
		
	}
	public void FixedUpdate()
	{
		Move();
		Aspeed = Mathf.Abs(Input.GetAxis("Horizontal")) + Mathf.Abs(Input.GetAxis("Vertical"));
		animator.SetFloat("Speed", Aspeed);
	}

	private void Move()
	{
		// Not scaled by time, so speed 5 moves 0.5 units per physics step at full input.
		transform.position += (move * (speed / 10));
	}


}
