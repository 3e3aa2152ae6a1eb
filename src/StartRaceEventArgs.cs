/*
 * Read-only bundle of race settings carried by the start-race event. It holds the chosen player
 * and index, checkpoint times, speeds and accelerations, turbo, combo and hit tuning, and theme
 * timing. It also holds distance and time bonuses, direction, shots mode and slipstream distance.
 * The constructor stores each argument in its own field, and each property only returns one field;
 * nothing is checked, clamped or derived. The checkpoint list is stored as the reference passed
 * in, so later changes the caller makes to it show through CheckpointTimes.
 */
using UnityEngine;
using System.Collections.Generic;

public class StartRaceEventArgs : System.EventArgs
{

	private Player selectedPlayer;
	private int selectedPlayerInd;
	/// <summary>
	/// No count or ordering of the times is enforced here.
	/// </summary>
	private List<float> checkpointTimes;

	//speed
	private float accelPlayerFw;
	private float accelPlayerBw;
	private float accelOpponentFw;
	private float accelOpponentBw;
	private float speedPlayer;
	private float speedPlayerMax;
	private float speedTraffic;

	//turbo, combo and hit
	private int turbosToEnable;
	private float turboSpeedInc;
	private float turboDuration;
	private float comboSpeedInc;
	private float comboDuration;
	private float hitSpeedDec;
	private float hitDuration;

	//Theme
	private ThemeId themeIni;
	private float themeChangeTimeMin;
	private float themeChangeTimeMax;

	//Additions
	private float addMetersTurbo;
	private float addTimeSaveMe;
	private float addMetersExplosion;
	private float addMetersCombo;

	//direction, shots and slipsteam
	private GameDirection direction;
	private GameShots shots;
	private float distSlipsteam;
	
	/// <summary>
	/// Argument order differs from field order: accelerations come after the theme times and
	/// bonuses after those. Since most parameters are floats, swapping two compiles silently, so
	/// callers must match positions exactly.
	/// </summary>
	public StartRaceEventArgs (Player player, 
	                           int playerInd, 
	                           List<float> times, 
							   float spPlayer, 
							   float spPlayerMax, 
							   float spTraffic,
							   int turbosToEnable,
							   float turboSpeedInc,
							   float turboDuration,
							   float comboSpeedInc,
							   float comboDuration,
							   float hitSpeedDec,
							   float hitDuration,
							   ThemeId themeIni,
							   float themeChangeTimeMin,
							   float themeChangeTimeMax,
							   float accelPlayerFw,
							   float accelPlayerBw,
							   float accelOpponentFw,
							   float accelOpponentBw,
							   float addMetersTurbo,
							   float addTimeSaveMe,
							   float addMetersExplosion,
							   float addMetersCombo,
	                           GameDirection gameDirection,
	                           GameShots gameShots,
	                           float distSlipsteam)
	{
		this.selectedPlayer = player;
		this.selectedPlayerInd = playerInd;
		this.checkpointTimes = times;
		this.speedPlayer = spPlayer;
		this.speedPlayerMax = spPlayerMax;
		this.speedTraffic = spTraffic;
		// An int, unlike the other turbo settings, which are floats.
		this.turbosToEnable = turbosToEnable;
		this.turboSpeedInc = turboSpeedInc;
		this.turboDuration = turboDuration;
		this.comboSpeedInc = comboSpeedInc;
		this.comboDuration = comboDuration;
		this.hitSpeedDec = hitSpeedDec;
		this.hitDuration = hitDuration;
		this.themeIni = themeIni;
		this.themeChangeTimeMin = themeChangeTimeMin;
		this.themeChangeTimeMax = themeChangeTimeMax;
		this.accelPlayerFw = accelPlayerFw;
		this.accelPlayerBw = accelPlayerBw;
		this.accelOpponentFw = accelOpponentFw;
		this.accelOpponentBw = accelOpponentBw;
		this.addMetersTurbo = addMetersTurbo;
		this.addTimeSaveMe = addTimeSaveMe;
		this.addMetersExplosion = addMetersExplosion;
		this.addMetersCombo = addMetersCombo;
		this.direction = gameDirection;
		this.shots = gameShots;
		this.distSlipsteam = distSlipsteam;
	}
	public Player SelectedPlayer{
		get{return this.selectedPlayer;}
	}
	public int SelectedPlayerInd{
		get{return this.selectedPlayerInd;}
	}
	/// <summary>
	/// Returns the stored list itself, so a caller can change its contents though the property has
	/// no setter.
	/// </summary>
	public List<float> CheckpointTimes{
		get{return this.checkpointTimes;}
	}
	public float SpeedPlayer{
		get{return this.speedPlayer;}
	}
	public float SpeedPlayerMax{
		get{return this.speedPlayerMax;}
	}
	public float SpeedTraffic{
		get{return this.speedTraffic;}
	}
	public int TurbosToEnable{
		get{return this.turbosToEnable;}
	}
	public float TurboSpeedInc{
		get{return this.turboSpeedInc;}
	}
	public float TurboDuration{
		get{return this.turboDuration;}
	}
	public float ComboSpeedInc{
		get{return this.comboSpeedInc;}
	}
	public float ComboDuration{
		get{return this.comboDuration;}
	}
	public float HitSpeedDec{
		get{return this.hitSpeedDec;}
	}
	public float HitDuration{
		get{return this.hitDuration;}
	}
	public ThemeId ThemeIni{
		get{return this.themeIni;}
	}
	public float ThemeChangeTimeMin{
		get{return this.themeChangeTimeMin;}
	}
	public float ThemeChangeTimeMax{
		get{return this.themeChangeTimeMax;}
	}
	public float AccelPlayerFw{
		get{return this.accelPlayerFw;}
	}
	public float AccelPlayerBw{
		get{return this.accelPlayerBw;}
	}
	public float AccelOpponentFw{
		get{return this.accelOpponentFw;}
	}
	public float AccelOpponentBw{
		get{return this.accelOpponentBw;}
	}
	public float AddMetersTurbo{
		get{return this.addMetersTurbo;}
	}
	public float AddTimeSaveMe{
		get{return this.addTimeSaveMe;}
	}
	public float AddMetersExplosion{
		get{return this.addMetersExplosion;}
	}
	public float AddMetersCombo{
		get{return this.addMetersCombo;}
	}
	public GameDirection Direction{
		get{return this.direction;}
	}
	public GameShots Shots{
		get{return this.shots;}
	}
	public float DistSlipsteam{
		get{return this.distSlipsteam;}
	}
}
