/*
 * Creates, shows and hides the race's particle effects in answer to static EventManager events. At
 * Start it puts one instance of each per-player prefab under every player parent. It fills
 * fixed-size pools of free-standing effects and records each prefab's longest ParticleSystem
 * duration. It then hides everything and subscribes, unsubscribing on destroy. Per-player effects
 * are shown by activating the parent at GameplayData.PlayerInd. A pooled effect is taken from the
 * first inactive instance, placed, attached to the event's transform and turned off by a coroutine
 * after its duration in race time or once that transform's object goes inactive.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ParticlesManager : MonoBehaviour {
	
	/// <summary>
	/// Only ever switched off by this class: at start, at race end and when turbo ends.
	/// </summary>
	public GameObject turboCamRays;

	[Space(20)]
	public GameObject takeTurboPlayerPrefab;
	/// <summary>
	/// One parent per player, indexed by GameplayData.PlayerInd; activating a parent is what shows
	/// the effect instance created under it.
	/// </summary>
	public List<GameObject> takeTurboPlayerParent;
	/// <summary>
	/// Longest ParticleSystem duration found in the prefab, used as race-time display length.
	/// </summary>
	private float takeTurboPlayerDuration;

	[Space(20)]
	public GameObject turboPlayerFrontPrefab;
	/// <summary>
	/// Used only for the Bikers category; for any other category these parents are never
	/// instantiated or touched.
	/// </summary>
	public List<GameObject> turboPlayerFrontParent;

	[Space(20)]
	public GameObject turboPlayerBackPrefab;
	public List<GameObject> turboPlayerBackParent;

	[Space(20)]
	public GameObject comboPlayersFrontPrefab;
	public List<GameObject> comboPlayerFrontParent;

	[Space(20)]
	public GameObject comboPlayerBackPrefab;
	public List<GameObject> comboPlayerBackParent;


	
	[Space(20)]
	public GameObject hitOpponentPrefab;
	/// <summary>
	/// Pool size, fixed at Start; when every instance is active a new request is dropped, not
	/// queued.
	/// </summary>
	public int hitOpponentInstancesAmount = 10;
	private List<GameObject> hitOpponentInstances;
	private float hitOpponentDuration;
	
	[Space(20)]
	public GameObject hitPlayerPrefab;
	public int hitPlayerInstancesAmount = 10;
	private List<GameObject> hitPlayerInstances;
	private float hitPlayerDuration;
	
	[Space(20)]
	public GameObject hitSmokePrefab;
	public int hitSmokeInstancesAmount = 10;
	private List<GameObject> hitSmokeInstances;
	private float hitSmokeDuration;
	
	[Space(20)]
	public GameObject explosionHitPrefab;
	public int explosionHitInstancesAmount = 10;
	private List<GameObject> explosionHitInstances;
	private float explosionHitDuration;
	
	[Space(20)]
	public GameObject explosionTurboPrefab;
	public int explosionTurboInstancesAmount = 10;
	private List<GameObject> explosionTurboInstances;
	private float explosionTurboDuration;


	[Space(20)]
	public GameObject shotPrefab;
	public int shotInstancesAmount = 10;
	/// <summary>
	/// Shot instances have no duration: each stays out until it passes the camera or is switched
	/// off.
	/// </summary>
	private List<GameObject> shotInstances;

	[Space(20)]
	public GameObject shotStartPrefab;
	public int shotStartInstancesAmount = 10;
	private List<GameObject> shotStartInstances;
	private float shotStartDuration;



	/// <summary>
	/// Player effects first, then the pools; disableAll relies on both being built.
	/// </summary>
	private void init(){
		initPlayerParticles ();
		initPoolParticles ();
	}

	/// <summary>
	/// Each instance sits at its parent's origin; the duration is read from the prefab, so all
	/// instances share it.
	/// </summary>
	private void initPlayerParticles(){
		for(int i=0;i<takeTurboPlayerParent.Count;i++){
			GameObject obj = Instantiate (takeTurboPlayerPrefab) as GameObject;
			obj.transform.parent = takeTurboPlayerParent [i].transform;
			obj.transform.localPosition = Vector3.zero;
		}
		this.takeTurboPlayerDuration = this.getDuration (this.takeTurboPlayerPrefab);

		if (CoreConfig.Instance.playersCategory == GameplayPlayersCategory.Bikers) {
			for (int i = 0; i < turboPlayerFrontParent.Count; i++) {
				GameObject obj = Instantiate (turboPlayerFrontPrefab) as GameObject;
				obj.transform.parent = turboPlayerFrontParent [i].transform;
				obj.transform.localPosition = Vector3.zero;
			}
		}
		for(int i=0;i<turboPlayerBackParent.Count;i++){
			GameObject obj = Instantiate (turboPlayerBackPrefab) as GameObject;
			obj.transform.parent = turboPlayerBackParent [i].transform;
			obj.transform.localPosition = Vector3.zero;
		}

		if (CoreConfig.Instance.playersCategory == GameplayPlayersCategory.Bikers) {
			for (int i = 0; i < comboPlayerFrontParent.Count; i++) {
				GameObject obj = Instantiate (comboPlayersFrontPrefab) as GameObject;
				obj.transform.parent = comboPlayerFrontParent [i].transform;
				obj.transform.localPosition = Vector3.zero;
			}
		}
		for(int i=0;i<comboPlayerBackParent.Count;i++){
			GameObject obj = Instantiate (comboPlayerBackPrefab) as GameObject;
			obj.transform.parent = comboPlayerBackParent [i].transform;
			obj.transform.localPosition = Vector3.zero;
		}
	}

	/// <summary>
	/// Shot pools and shotStartDuration are built only when shots are enabled; otherwise the shot
	/// lists stay null, which is why every shot access repeats the same CoreConfig check.
	/// </summary>
	private void initPoolParticles(){
		this.instantiatePool (this.hitOpponentPrefab, this.hitOpponentInstancesAmount, ref this.hitOpponentInstances);
		this.hitOpponentDuration = this.getDuration (this.hitOpponentPrefab);
		this.instantiatePool (this.hitPlayerPrefab, this.hitPlayerInstancesAmount, ref this.hitPlayerInstances);
		this.hitPlayerDuration = this.getDuration (this.hitPlayerPrefab);
		this.instantiatePool (this.hitSmokePrefab, this.hitSmokeInstancesAmount, ref this.hitSmokeInstances);
		this.hitSmokeDuration = this.getDuration (this.hitSmokePrefab);
		this.instantiatePool (this.explosionHitPrefab, this.explosionHitInstancesAmount, ref this.explosionHitInstances);
		this.explosionHitDuration = this.getDuration (this.explosionHitPrefab);
		this.instantiatePool (this.explosionTurboPrefab, this.explosionTurboInstancesAmount, ref this.explosionTurboInstances);
		this.explosionTurboDuration = this.getDuration (this.explosionTurboPrefab);
		if (CoreConfig.Instance.gameShots == GameplayShots.Yes) {
			this.instantiatePool (this.shotPrefab, this.shotInstancesAmount, ref this.shotInstances);
			this.instantiatePool (this.shotStartPrefab, this.shotStartInstancesAmount, ref this.shotStartInstances);
			this.shotStartDuration = this.getDuration (this.shotStartPrefab);
		}
	}
	/// <summary>
	/// Replaces the list through ref and names instances with a 1-based suffix, e.g. prefab "X"
	/// with amount 3 gives X_1, X_2, X_3. Zero or negative amount yields an empty list.
	/// </summary>
	private void instantiatePool(GameObject prefab, int amount, ref List<GameObject> instances){
		instances = new List<GameObject>();
		for (int i = 0; i<amount; i++) {
			instances.Add(Instantiate(prefab) as GameObject);
			instances[i].name = prefab.name + "_" + (i+1);
		}
	}
	/// <summary>
	/// Scans the prefab's ParticleSystems, inactive children included, and keeps the largest
	/// duration; e.g. 1.5 and 2.0 give 2.0, and none gives 0.
	/// </summary>
	private float getDuration(GameObject particle){
		float max = 0;
		ParticleSystem[] childrenPS = particle.GetComponentsInChildren<ParticleSystem>(true);
		foreach (ParticleSystem childPS in childrenPS) {
			if (childPS.duration > max) {
				max = childPS.duration;
			}
		}
		return max;
	}

	/// <summary>
	/// Hides every parent and deactivates and detaches every pool instance, with the same category
	/// and shots guards as creation.
	/// </summary>
	private void disableAll(){
		this.turboCamRays.SetActive (false);
		for (int i = 0; i < takeTurboPlayerParent.Count; i++) {
			takeTurboPlayerParent [i].SetActive(false);
		}
		if (CoreConfig.Instance.playersCategory == GameplayPlayersCategory.Bikers) {
			for (int i = 0; i < turboPlayerFrontParent.Count; i++) {
				turboPlayerFrontParent [i].SetActive (false);
			}
		}
		for (int i = 0; i < turboPlayerBackParent.Count; i++) {
			turboPlayerBackParent [i].SetActive (false);
		}
		if (CoreConfig.Instance.playersCategory == GameplayPlayersCategory.Bikers) {
			for (int i = 0; i < comboPlayerFrontParent.Count; i++) {
				comboPlayerFrontParent [i].SetActive (false);
			}
		}
		for (int i = 0; i < comboPlayerBackParent.Count; i++) {
			comboPlayerBackParent [i].SetActive (false);
		}
		for (int i=0; i<this.hitOpponentInstances.Count; i++) {
			this.disablePoolParticle(this.hitOpponentInstances[i]);
		}
		for (int i=0; i<this.hitPlayerInstances.Count; i++) {
			this.disablePoolParticle(this.hitPlayerInstances[i]);
		}
		for (int i=0; i<this.hitSmokeInstances.Count; i++) {
			this.disablePoolParticle(this.hitSmokeInstances[i]);
		}
		for (int i=0; i<this.explosionHitInstances.Count; i++) {
			this.disablePoolParticle(this.explosionHitInstances[i]);
		}
		for (int i=0; i<this.explosionTurboInstances.Count; i++) {
			this.disablePoolParticle(this.explosionTurboInstances[i]);
		}
		if (CoreConfig.Instance.gameShots == GameplayShots.Yes) {
			for (int i=0; i<this.shotInstances.Count; i++) {
				this.disablePoolParticle(this.shotInstances[i]);
			}
			for (int i=0; i<this.shotStartInstances.Count; i++) {
				this.disablePoolParticle(this.shotStartInstances[i]);
			}
		}
	}

	// Use this for initialization
	void Start () {
		this.init ();
		this.disableAll ();
		this.addEventListeners ();
	}
	/// <summary>
	/// The events are static, so a handler left subscribed would still be called after this object
	/// is destroyed.
	/// </summary>
	void OnDestroy () {
		this.removeEventListeners ();
	}
	private void addEventListeners(){
		EventManager.TakeTurbo += new EventManager.TakeTurboEventHandler (this.takeTurboHandler);
		EventManager.EnableTurbo += new EventManager.EnableTurboEventHandler (this.enableTurboHandler);
		EventManager.DisableTurbo += new EventManager.DisableTurboEventHandler (this.disableTurboHandler);
		EventManager.EnableSlipSteam += new EventManager.EnableSlipSteamEventHandler (this.enableSlipSteamHandler);
		EventManager.DisableSlipSteam += new EventManager.DisableSlipSteamEventHandler (this.disableSlipSteamHandler);
		EventManager.PlayerHit += new EventManager.PlayerHitEventHandler (this.playerHitHandler);
		EventManager.OpponentHit += new EventManager.OpponentHitEventHandler (this.opponentHitHandler);
		EventManager.OpponentExplosion += new EventManager.OpponentExplosionEventHandler (this.opponentExplosionHandler);
		EventManager.EndRace += new EventManager.EndRaceEventHandler (this.endRaceHandler);
		EventManager.OpponentShot += new EventManager.OpponentShotEventHandler (this.opponentShotHandler);
	}
	private void removeEventListeners(){
		// Removal with a fresh delegate works because delegates compare equal by target and
		// method.
		EventManager.TakeTurbo -= new EventManager.TakeTurboEventHandler (this.takeTurboHandler);
		EventManager.EnableTurbo -= new EventManager.EnableTurboEventHandler (this.enableTurboHandler);
		EventManager.DisableTurbo -= new EventManager.DisableTurboEventHandler (this.disableTurboHandler);
		EventManager.EnableSlipSteam -= new EventManager.EnableSlipSteamEventHandler (this.enableSlipSteamHandler);
		EventManager.DisableSlipSteam -= new EventManager.DisableSlipSteamEventHandler (this.disableSlipSteamHandler);
		EventManager.PlayerHit -= new EventManager.PlayerHitEventHandler (this.playerHitHandler);
		EventManager.OpponentHit -= new EventManager.OpponentHitEventHandler (this.opponentHitHandler);
		EventManager.OpponentExplosion -= new EventManager.OpponentExplosionEventHandler (this.opponentExplosionHandler);
		EventManager.EndRace -= new EventManager.EndRaceEventHandler (this.endRaceHandler);
		EventManager.OpponentShot -= new EventManager.OpponentShotEventHandler (this.opponentShotHandler);
	}


	/// <summary>
	/// Starts the travelling shot and the timed start effect at the same point; only the start
	/// effect gets attached to ParticleParent.
	/// </summary>
	private void opponentShotHandler (object sender, OpponentShotEventArgs e){
		if (CoreConfig.Instance.gameShots == GameplayShots.Yes) {
			StartCoroutine (enableShotParticle (this.shotInstances, e.ParticleParent.position, e.ParticleParent));
			StartCoroutine (enablePoolParticle (this.shotStartInstances, e.ParticleParent.position, e.ParticleParent, this.shotStartDuration));
		}
	}
	/// <summary>
	/// Shows this player's take-turbo effect for the prefab's duration.
	/// </summary>
	private void takeTurboHandler(object sender, System.EventArgs e){
		StartCoroutine(this.enablePlayerParticle(this.takeTurboPlayerParent[GameplayData.PlayerInd],this.takeTurboPlayerDuration));
	}
	/// <summary>
	/// Stays on until DisableTurbo arrives.
	/// </summary>
	private void enableTurboHandler(object sender, System.EventArgs e){
		if (CoreConfig.Instance.playersCategory == GameplayPlayersCategory.Bikers) {
			this.turboPlayerFrontParent [GameplayData.PlayerInd].SetActive (true);
		}
		this.turboPlayerBackParent[GameplayData.PlayerInd].SetActive(true);
	}
	private void disableTurboHandler(object sender, System.EventArgs e){
		this.turboCamRays.SetActive (false);
		if (CoreConfig.Instance.playersCategory == GameplayPlayersCategory.Bikers) {
			this.turboPlayerFrontParent[GameplayData.PlayerInd].SetActive(false);
		}
		this.turboPlayerBackParent[GameplayData.PlayerInd].SetActive(false);
	}
	private void enableSlipSteamHandler(object sender, System.EventArgs e){
		if (CoreConfig.Instance.playersCategory == GameplayPlayersCategory.Bikers) {
			this.comboPlayerFrontParent[GameplayData.PlayerInd].SetActive(true);
		}
		this.comboPlayerBackParent[GameplayData.PlayerInd].SetActive(true);
	}
	private void disableSlipSteamHandler(object sender, System.EventArgs e){
		if (CoreConfig.Instance.playersCategory == GameplayPlayersCategory.Bikers) {
			this.comboPlayerFrontParent[GameplayData.PlayerInd].SetActive(false);
		}
		this.comboPlayerBackParent[GameplayData.PlayerInd].SetActive(false);
	}
	/// <summary>
	/// Only front hits produce an effect.
	/// </summary>
	private void playerHitHandler(object sender, PlayerHitEventArgs e){
		if (e.FrontHit) {
			StartCoroutine (enablePoolParticle (this.hitPlayerInstances, e.ContactPoint, e.MyTransform, this.hitPlayerDuration));
		}
	}
	private void opponentHitHandler(object sender, OpponentHitEventArgs e){
		// The hit effect sits 0.5 back along z from the contact; back hits add smoke 0.5 above the
		// opponent.
		StartCoroutine (enablePoolParticle (this.hitOpponentInstances, e.ContactPoint - new Vector3(0,0,0.5f), e.MyTransform, this.hitOpponentDuration));
		if (e.BackHit) {
			StartCoroutine (enablePoolParticle (this.hitSmokeInstances, e.MyTransform.position + new Vector3(0,0.5f,0), e.MyTransform, this.hitSmokeDuration));
		}
	}
	private void opponentExplosionHandler(object sender, OpponentExplosionEventArgs e){
		// Turbo explosions appear 2 units above the opponent, others 1 unit above.
		if (GameplayData.IsTurboEnabled) {
			StartCoroutine (enablePoolParticle (this.explosionTurboInstances, e.MyTransform.position + new Vector3 (0, 2, 0), e.MyTransform, this.explosionTurboDuration));
		} else {
			StartCoroutine (enablePoolParticle (this.explosionHitInstances, e.MyTransform.position + new Vector3 (0, 1, 0), e.MyTransform, this.explosionHitDuration));
		}
	}


	/// <summary>
	/// Checks race time once per frame; e.g. enabled at RaceTime 10 with duration 1.2, it hides
	/// once RaceTime reaches 11.2.
	/// </summary>
	private IEnumerator enablePlayerParticle(GameObject particle, float particleDuration){
		particle.SetActive (true);
		float tEnable = GameplayData.RaceTime;
		while((GameplayData.RaceTime-tEnable)<particleDuration){
			yield return 0;
		}
		particle.SetActive (false);
	}
	/// <summary>
	/// Does nothing when the pool has no free instance. Position is set before parenting, and
	/// assigning parent keeps world position, so the effect starts exactly at particlePos.
	/// </summary>
	private IEnumerator enablePoolParticle(List<GameObject> particleInstances, Vector3 particlePos, Transform particleParent, float particleDuration){
		GameObject particle = this.getFreePoolParticle(particleInstances, particleParent);
		if (particle != null) {
			//enable
			particle.transform.position = particlePos;
			particle.transform.parent = particleParent;
			particle.SetActive(true);
			float tEnable = GameplayData.RaceTime;
			GameObject particleParentGO = particleParent.gameObject;
			// Ends early if the parent object stops being active in the hierarchy.
			while((GameplayData.RaceTime-tEnable)<particleDuration && particleParentGO.activeInHierarchy){
				yield return 0;
			}
			//disable
			this.disablePoolParticle(particle);
		}
		yield return 0;
	}
	/// <summary>
	/// Not time-limited and not attached, so the shot moves on its own.
	/// </summary>
	private IEnumerator enableShotParticle(List<GameObject> particleInstances, Vector3 particlePos, Transform particleParent){
		GameObject particle = this.getFreePoolParticle(particleInstances, particleParent);
		if (particle != null) {
			particle.transform.position = particlePos;
			particle.SetActive(true);
			GameObject particleParentGO = particleParent.gameObject;
			// Runs while the shot is ahead of the main camera in z, its source is active and it is
			// still active itself.
			while(particle.transform.position.z > Camera.main.transform.position.z && particleParentGO.activeInHierarchy && particle.activeSelf){
				yield return 0;
			}
			// Only deactivated; it was never attached, so there is nothing to detach.
			particle.SetActive(false);
		}
		yield return 0;
	}
	private void endRaceHandler(object sender, System.EventArgs e){
		this.disableAll ();
	}

	/// <summary>
	/// Detaching keeps the pooled instance from going inactive or being destroyed with its last
	/// parent.
	/// </summary>
	private void disablePoolParticle(GameObject particle){
		particle.SetActive (false);
		particle.transform.parent = null;
	}

	/// <summary>
	/// Returns the first instance in list order whose own active flag is off, e.g. [active,
	/// inactive, inactive] gives the second; null when all are active.
	/// </summary>
	private GameObject getFreePoolParticle(List<GameObject> particleInstances, Transform particleParent){
		GameObject result = null;
		for (int i = 0; i<particleInstances.Count; i++) {
			if(result == null && !particleInstances[i].activeSelf){
				result = particleInstances[i];
			}
		}
		return result;
	}
}
