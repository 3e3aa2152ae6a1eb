/*
 * Three tuning floats per player; Scene gives hitSpeedDec as a negative number.
 */
using UnityEngine;

// One playable character.
[System.Serializable]
public class Player
{
	public float speedPlayer;
	public float turboSpeedInc;
	public float hitSpeedDec;
}
