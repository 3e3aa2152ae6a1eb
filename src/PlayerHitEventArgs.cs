/*
 * Carries whether the player was hit from the front, the contact point and the player's transform,
 * all fixed at construction and exposed read-only.
 */
using UnityEngine;

public class PlayerHitEventArgs : System.EventArgs
{
	private bool frontHit;
	private Vector3 contactPoint;
	private Transform myTransform;

	public PlayerHitEventArgs (bool frontHit, Vector3 contactPoint, Transform myTransform)
	{
		this.frontHit = frontHit;
		this.contactPoint = contactPoint;
		this.myTransform = myTransform;
	}
	public bool FrontHit{
		get{return this.frontHit;}
	}
	public Vector3 ContactPoint{
		get{return this.contactPoint;}
	}
	public Transform MyTransform{
		get{return this.myTransform;}
	}
}
