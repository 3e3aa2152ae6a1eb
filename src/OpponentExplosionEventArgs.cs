/*
 * Carries the exploding opponent's transform, fixed at construction and read-only afterwards.
 */
using UnityEngine;

public class OpponentExplosionEventArgs : System.EventArgs
{
	private Transform myTransform;

	public OpponentExplosionEventArgs (Transform myTransform)
	{
		this.myTransform = myTransform;
	}
	public Transform MyTransform{
		get{return this.myTransform;}
	}
}
