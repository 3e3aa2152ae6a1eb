/*
 * Caches the object's Renderer on Start and resets its float timer to zero on every enable.
 */
using UnityEngine;

public class MovingReflections : MonoBehaviour {

	public float speed = 2f;
	public bool flipDirection;
	private float timer;
	private Renderer myRenderer;

	// Use this for initialization
	void Start () {
		this.myRenderer = GetComponent<Renderer> ();
	}



	void OnEnable(){
		this.timer = 0;
	}
}
