using UnityEngine;

/// <summary>
/// Blinks the mesh renderer on and off, changing state every 0.15 s of game time.
/// </summary>
public class FlashingLights : MonoBehaviour {

	private float flashTime;
	private MeshRenderer myRenderer;
	// Use this for initialization
	void OnEnable () {
		this.myRenderer = GetComponent<MeshRenderer> ();
	}
	
	// Update is called once per frame
	void Update () {
		// One toggle every 0.15 s, so a full on-off cycle takes 0.3 s.
		if (Time.time - flashTime > 0.15f) {
			this.myRenderer.enabled = !this.myRenderer.enabled;
			this.flashTime = Time.time;
		}
	}
}
