/*
 * Each event follows one pattern: a delegate type, a static event, and an OnX method that builds
 * the arguments and calls the subscribers at once, in the order they subscribed, with a null
 * sender. Raising an event that has no subscribers does nothing, and events without data pass
 * System.EventArgs.Empty. Because the events are static, one raise reaches every subscriber in the
 * program. A subscriber stays on the list until it removes itself, as UIManager does in OnDisable.
 */
using UnityEngine;

// The game's events: each with its handler type, the event and the OnX call that raises it.
public class EventManager
{
	public delegate void TakeTurboEventHandler(object sender, TakeTurboEventArgs e);
	public static event TakeTurboEventHandler TakeTurbo;
	/// <summary>
	/// Passes on the object that was picked up; in Program this is a new, unparented object.
	/// </summary>
	public static void OnTakeTurbo(GameObject turboObj){
		if (TakeTurbo != null) TakeTurbo(null, new TakeTurboEventArgs(turboObj));
	}

	public delegate void EnableTurboEventHandler(object sender, System.EventArgs e);
	public static event EnableTurboEventHandler EnableTurbo;
	public static void OnEnableTurbo(){
		if (EnableTurbo != null) EnableTurbo(null, System.EventArgs.Empty);
	}

	public delegate void DisableTurboEventHandler(object sender, System.EventArgs e);
	public static event DisableTurboEventHandler DisableTurbo;
	public static void OnDisableTurbo(){
		if (DisableTurbo != null) DisableTurbo(null, System.EventArgs.Empty);
	}

	public delegate void EnableSlipSteamEventHandler(object sender, System.EventArgs e);
	public static event EnableSlipSteamEventHandler EnableSlipSteam;
	public static void OnEnableSlipSteam(){
		if (EnableSlipSteam != null) EnableSlipSteam(null, System.EventArgs.Empty);
	}

	public delegate void DisableSlipSteamEventHandler(object sender, System.EventArgs e);
	public static event DisableSlipSteamEventHandler DisableSlipSteam;
	public static void OnDisableSlipSteam(){
		if (DisableSlipSteam != null) DisableSlipSteam(null, System.EventArgs.Empty);
	}

	public delegate void PlayerHitEventHandler(object sender, PlayerHitEventArgs e);
	public static event PlayerHitEventHandler PlayerHit;
	/// <summary>
	/// This method takes its flag first and OnOpponentHit takes its flag last, so callers must
	/// follow each method's own order.
	/// </summary>
	public static void OnPlayerHit(bool frontHit, Vector3 contactPoint, Transform myTransform){
		if (PlayerHit != null) PlayerHit(null, new PlayerHitEventArgs(frontHit, contactPoint, myTransform));
	}

	public delegate void OpponentHitEventHandler(object sender, OpponentHitEventArgs e);
	public static event OpponentHitEventHandler OpponentHit;
	public static void OnOpponentHit(Vector3 contactPoint, Transform myTransform, bool backHit){
		if (OpponentHit != null) OpponentHit(null, new OpponentHitEventArgs(contactPoint, myTransform, backHit));
	}

	public delegate void OpponentExplosionEventHandler(object sender, OpponentExplosionEventArgs e);
	public static event OpponentExplosionEventHandler OpponentExplosion;
	public static void OnOpponentExplosion(Transform myTransform){
		if (OpponentExplosion != null) OpponentExplosion(null, new OpponentExplosionEventArgs(myTransform));
	}

	public delegate void OpponentShotEventHandler(object sender, OpponentShotEventArgs e);
	public static event OpponentShotEventHandler OpponentShot;
	/// <summary>
	/// Program passes the opponent's shot point as this transform.
	/// </summary>
	public static void OnOpponentShot(Transform particleParent){
		if (OpponentShot != null) OpponentShot(null, new OpponentShotEventArgs(particleParent));
	}

	public delegate void EndRaceEventHandler(object sender, System.EventArgs e);
	public static event EndRaceEventHandler EndRace;
	public static void OnEndRace(){
		if (EndRace != null) EndRace(null, System.EventArgs.Empty);
	}

	public delegate void CheckpointCrossingEventHandler(object sender, System.EventArgs e);
	public static event CheckpointCrossingEventHandler CheckpointCrossing;
	public static void OnCheckpointCrossing(){
		if (CheckpointCrossing != null) CheckpointCrossing(null, System.EventArgs.Empty);
	}

	public delegate void ShotHitPlayerEventHandler(object sender, ShotHitPlayerEventArgs e);
	public static event ShotHitPlayerEventHandler ShotHitPlayer;
	/// <summary>
	/// Wraps the shot object; Program's handler reads its name through e.Shot.
	/// </summary>
	public static void OnShotHitPlayer(GameObject shot){
		if (ShotHitPlayer != null) ShotHitPlayer(null, new ShotHitPlayerEventArgs(shot));
	}

	public delegate void FocusPlayerEventHandler(object sender, FocusPlayerEventArgs e);
	public static event FocusPlayerEventHandler FocusPlayer;
	/// <summary>
	/// UIManager raises this after every selection key, even when the index did not change.
	/// </summary>
	public static void OnFocusPlayer(int focusedPlayer){
		if (FocusPlayer != null) FocusPlayer(null, new FocusPlayerEventArgs(focusedPlayer));
	}

	public delegate void SelectionInputKeyEventHandler(object sender, SelectionInputKeyEventArgs e);
	public static event SelectionInputKeyEventHandler SelectionInputKey;
	/// <summary>
	/// UIManager's handler moves the index only for Left and Right, but re-announces the focus for
	/// any key.
	/// </summary>
	public static void OnSelectionInputKey(InputAction key){
		if (SelectionInputKey != null) SelectionInputKey(null, new SelectionInputKeyEventArgs(key));
	}

	public delegate void EndScoreCountingEventHandler(object sender, System.EventArgs e);
	public static event EndScoreCountingEventHandler EndScoreCounting;
	/// <summary>
	/// Program's handler for this prints the score total label.
	/// </summary>
	public static void OnEndScoreCounting(){
		if (EndScoreCounting != null) EndScoreCounting(null, System.EventArgs.Empty);
	}

	public delegate void SwitchSoundEventHandler(object sender, System.EventArgs e);
	public static event SwitchSoundEventHandler SwitchSound;
	/// <summary>
	/// UIManager answers by saving the inverse of the stored sound setting.
	/// </summary>
	public static void OnSwitchSound(){
		if (SwitchSound != null) SwitchSound(null, System.EventArgs.Empty);
	}
}
