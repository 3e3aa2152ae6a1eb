/*
 * Holds the game's settings on one scene object and exposes it through Instance, set in Awake;
 * UIManager reads the player list from it.
 */
using UnityEngine;
using System.Collections.Generic;

public enum GameplayPlayersCategory { Bikers, Cars }

public enum GameplayShots { No, Yes }

// The game's settings, held by the scene.
public class CoreConfig : MonoBehaviour {

	public static CoreConfig Instance { get; private set; }

	public List<Player> players;
	public GameplayPlayersCategory playersCategory;
	public GameplayShots gameShots;

	void Awake () {
		Instance = this;
	}
}
