/*
 * Carries where an opponent was struck, its transform and whether the hit came from behind, all
 * fixed at construction and exposed read-only.
 */
using UnityEngine;

public class OpponentHitEventArgs : System.EventArgs
{
	private Vector3 contactPoint;
	private Transform myTransform;
	private bool backHit;

	public OpponentHitEventArgs (Vector3 contactPoint, Transform myTransform, bool backHit)
	{
		this.contactPoint = contactPoint;
		this.myTransform = myTransform;
		this.backHit = backHit;
	}
	public Vector3 ContactPoint{
		get{return this.contactPoint;}
	}
	public Transform MyTransform{
		get{return this.myTransform;}
	}
	public bool BackHit{
		get{return this.backHit;}
	}
}
