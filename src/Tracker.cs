/*
 * Static kill count that lasts across scene loads until it is reset.
 */
using UnityEngine;

public static class Tracker
{
	public static int enemysDefeated;
}
