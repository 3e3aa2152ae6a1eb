/*
 * Event data holding one float Score, fixed at construction.
 */
using UnityEngine;

public class SpawnCheckpointEventArgs : System.EventArgs
{
	private float score;
	
	public SpawnCheckpointEventArgs (float score)
	{
		this.score = score;
	}
	public float Score{
		get{return this.score;}
	}
}
