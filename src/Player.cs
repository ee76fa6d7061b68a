using UnityEngine;

public class Player : PlayerTemplate
{
	// extends from player template
	void Start()
	{
		// Must run before Update checks death, or zero health restarts the level at once.
		HealthInitialisation();
	}


	void Update()
	{
		//check for player win/death conditons
		Win();
		Death();
	}
}
