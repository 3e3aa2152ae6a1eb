using UnityEngine;

// The race state: the gameplay fills it, the UI and the particles read it.
public static class GameplayData
{
	public static int PlayerInd { get; set; }
	public static Player Player { get; set; }
	public static float RaceTime { get; set; }
	public static float CheckpointTime { get; set; }
	public static float TurboDuration { get; set; }
	public static int TurboAmount { get; set; }
	public static bool IsTurboEnabled { get; set; }
	public static float DeadCounter { get; set; }
	public static float DistanceMeters { get; set; }
	public static float ExplosionsMeters { get; set; }
	public static float TurboMeters { get; set; }
	public static float TotalMeters { get; set; }
}
