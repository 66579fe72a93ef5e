/*
 * Flies the player on a rocket or glider when another script raises a static flag. Update consumes
 * the flag and starts a coroutine that lifts the player along forward-plus-up to a target over one
 * second. Once the coroutine sets reachedTarget, FixedUpdate holds the player at a fixed height in
 * the chosen lane and pushes it forward each physics step until the timer passes timeLimit. Then
 * the flight state, bodies, coin bunch, camera flag and animator parameters are reset, and a
 * helmet power is called.
 */
using System.Collections;
using UnityEngine;

public class RocketAndGlider : MonoBehaviour {

	public AddPowersScript addPowerScriptObject;

	public RocketPower rocketPowerObject;

	public HelmetPower helmetPowerObject;

	/// <summary>
	/// Set by the lift coroutine once it arrives; FixedUpdate does nothing for a flight until then.
	/// </summary>
	private bool reachedTarget;

	public float rocketHeight = 12f;

	public float gliderHeight = 10f;

	public float rocketGliderSpeed = 25f;

	public int defaultTimeLimit = 10;

	public bool rocket;

	public bool kite;

	public GameObject kiteBody;

	public GameObject rocketBody;

	private Animator animator;

	/// <summary>
	/// Seconds of level flight so far, summed in FixedUpdate and reset to 0 when the flight ends.
	/// </summary>
	private float timeStarted;

	private float timeLimit;

	public CharacterControl characterControlObj;

	public ContinueOrGameOver continueOrGameOverObj;

	private Rigidbody gravityRigidbody;

	// Use this for initialization
	private void Start () {
        
        
		this.animator = GetComponent<Animator> ();
		this.gravityRigidbody = GetComponent<Rigidbody> ();
	}
	
	// Update is called once per frame
	private void Update ()
	{
		// Both flags are static and cleared here, so each raise starts one flight; the rocket wins
		// if both are set in the same frame.
		if (RocketPower.rocketButtonClick) {
            
			this.characterControlObj.jumpMode = false;
			RocketPower.rocketButtonClick = false;


			// With forward (0,0,1), up (0,1,0) and rocketHeight 12, the offset is (0,12,12):
			// twelve units up and twelve ahead.
			Vector3 direction = (this.transform.forward + this.transform.up) * this.rocketHeight;

			StartCoroutine (Rocket (direction));
		} else if (AddPowersScript.kiteHolded) {
            
			this.characterControlObj.jumpMode = false;
			AddPowersScript.kiteHolded = false;


			Vector3 direction = (this.transform.forward + this.transform.up) * this.gliderHeight;

			StartCoroutine (Glider (direction));
		}
	}

	private void FixedUpdate()
	{
		if (kite || rocket) {
			if (this.reachedTarget) {
				// Inside FixedUpdate, Time.deltaTime is the fixed step; the timer advances even
				// while gamePaused holds the player still.
				this.timeStarted += Time.deltaTime;

				// Lanes map to x = 0 (centre), -playerPosition (left) and playerPosition (right), as
				// CharacterControl places them. If isleft and isright are both true, x keeps its
				// current value.
				if (this.timeStarted <= this.timeLimit) {
					Vector3 localPos = this.transform.position;
					if (this.rocket) {
						if (!this.characterControlObj.isleft && !this.characterControlObj.isright) {
							localPos.x = 0;
						} else if (this.characterControlObj.isleft && !this.characterControlObj.isright) {
							localPos.x = -this.characterControlObj.playerPosition;
						} else if (!this.characterControlObj.isleft && this.characterControlObj.isright) {
							localPos.x = this.characterControlObj.playerPosition;
						}


						// y is set to the absolute height rather than the lift target's height, so
						// level flight sits at world y = rocketHeight.
						localPos.y = this.rocketHeight;
					}
					if (this.kite) {
						if (!this.characterControlObj.isleft && !this.characterControlObj.isright) {
							localPos.x = 0;
						} else if (this.characterControlObj.isleft && !this.characterControlObj.isright) {
							localPos.x = -this.characterControlObj.playerPosition;
						} else if (!this.characterControlObj.isleft && this.characterControlObj.isright) {
							localPos.x = this.characterControlObj.playerPosition;
						}

						localPos.y = this.gliderHeight;
					}
					if (!this.continueOrGameOverObj.gamePaused) {
						this.transform.position = localPos;
						// At a speed of 25, the 0.04 factor moves the player 1 unit forward per
						// physics step.
						this.transform.position += this.transform.forward * this.rocketGliderSpeed * 0.04F;
					}
					Debug.Log (">>>pos final" + this.transform.position);
				} else {

					// Flight over: gravity is restored and both modes are cleared so FixedUpdate
					// stops, and the bodies and coin bunch are hidden.
					this.characterControlObj.jumpMode = false;
					this.gravityRigidbody.useGravity = true;
					this.kite = false;
					this.rocket = false;
					this.timeStarted = 0;
					this.reachedTarget = false;
					this.kiteBody.SetActive (this.kite);
					this.rocketBody.SetActive (this.rocket);
					this.addPowerScriptObject.allCoinBunch.SetActive (false);
					// rocket was just cleared, so this branch runs whenever rocket power is
					// enabled; the kite helmet branch runs only otherwise.
					if (!this.rocket && this.rocketPowerObject.isRocketPowerEnabled ()) {
						rocketPowerObject.cameraPositionRocketKite = false;
						this.helmetPowerObject.rocketHelmetPower ();
					} else if (!this.kite && this.addPowerScriptObject.isKitePowerEnabled ()) {
						rocketPowerObject.cameraPositionRocketKite = false;
						this.helmetPowerObject.kiteHelmetPower ();
					}
					this.animator.SetBool ("kite", kite);
					this.animator.SetBool ("rocket", rocket);
					this.animator.SetFloat ("speed",0f);

				}
			}
		}

	}

	IEnumerator Glider(Vector3 direction )
	{
		this.kite = true;
		this.timeLimit = this.defaultTimeLimit;
		this.animator.SetBool ("kite", kite);
		Vector3 startPoint = this.transform.position;
		Vector3 targetPoint = startPoint + direction;

		float timeSinceStarted = 0f;
		while (true) {
			timeSinceStarted += Time.deltaTime;
			// Lerp clamps t to 1, so after one second the position equals targetPoint exactly and
			// the check below ends the coroutine.
			this.transform.position = Vector3.Lerp (startPoint, targetPoint, timeSinceStarted * 1f);


			if (this.transform.position == targetPoint) {
				reachedTarget = true;
				yield break;
			}
			yield return null;
		}
	}

	IEnumerator Rocket(Vector3 direction  ) {
		rocket = true;
		// Grade 0, which is also what an unset key returns, uses defaultTimeLimit; grades 1 and 2
		// give 10 and 12 seconds.
		int rocketLevel = PlayerPrefs.GetInt ("rocketgrade");
		if (rocketLevel == 0) {
			this.timeLimit = this.defaultTimeLimit;
		} else {
			this.timeLimit = this.rocketPowerObject.getRocketTimeLimit (PlayerPrefs.GetInt ("rocketgrade"));
		}
		this.animator.SetBool ("rocket", rocket);

	

		Vector3 startPoint = this.transform.position;

		Vector3 targetPoint = startPoint + direction;
		float timeSinceStarted = 0f;

		while (true) {
			timeSinceStarted += Time.deltaTime;
			this.transform.position = Vector3.Lerp (startPoint, targetPoint, timeSinceStarted * 1f);


			if (this.transform.position == targetPoint) {
				reachedTarget = true;
				yield break;
			}
			yield return null;
		}
	}
}
