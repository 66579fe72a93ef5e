using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Runs the player: swipes change lane or jump, the score grows every frame, and a double tap
/// activates the helmet.
/// </summary>
public class CharacterControl : MonoBehaviour
{
	private int swipecountRight;
	private int swipecountLeft;
	private int timer;
	public bool  isleft, isright;
	bool deltaTimeElapsed = false;
	Vector2 startTouch;
	float fingerStartTime;
	Vector3 moveDirection = Vector3.zero;
	public GameObject continuePanel, exitPanel, pausePanel;
	public CountdownScript countDownscriptObj;
	public ContinueOrGameOver continueOrGameoverObj;
	public RocketAndGlider rocketAndGlider;
	Animator animator;
	bool isSwipe;
	public bool onGround;
	public bool jumpMode;
	public AddPowersScript powersScriptObject;      //AddPowers script object
	float touchDuration;
	Touch touch;
	public HelmetPower helmetPowerObject;

	float minSwipeDist = 50.0f;
	float maxSwipeTime = 0.5f;
	Vector2 fingerStartPos = Vector2.zero;
	volatile bool isNewGamePlay;
	public CoinsManagement coinManagementobj;
	public float currentScore = 1;
	public Text scoreCountText, coinCountText, rightFlag, leftFlag, posXXX;
	public float playerPosition = 5.2f;
	public ScoreManagement scoreManagementScriptObj;
	public DiamondManagement diamondManagementObj;
	public Animator powerPanelAnimator;
	public PowerManagerScript powerManagerScriptObject;
	[SerializeField][Range(0.1f, 10f)] private float moveSpeedMultiplier = 3f;
	public float speed1;
	bool move;
	float timeStarted;
	bool reachedTarget;
	bool handleLeftRightMvmt;
	Rigidbody myRigidbody;


	[SerializeField]
	public AudioClip jumpClip;
	public ObstaclesControlScript obstaclesControlScriptObj;

	int soundcheck;
	GameObject jumpSound;
	AudioSource source;

	void Awake ()
	{
		Debug.Log ("awake in CharacterControl");
		AudioListener.volume = 1;
		myRigidbody = GetComponent<Rigidbody> ();
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		animator = GetComponent<Animator>();
		jumpSound = new GameObject ("One shot audio");
		source = jumpSound.AddComponent<AudioSource> ();
		// PlayerPrefs.GetInt returns 0 for a missing key, so this grant runs once per install. The
		// flag is set right after 5 diamonds are added.
		int firstDiamond = PlayerPrefs.GetInt ("isDiamondFirstInstalled");
		if (firstDiamond == 0) {
			diamondManagementObj.addDiamondCountToTotal (5);
			PlayerPrefs.SetInt ("isDiamondFirstInstalled", 1);
			powerManagerScriptObject.initFreePower ();
			powerManagerScriptObject.initPaidPower ();
		}
	}

	void Start ()
	{
		swipecountRight = 0;
		swipecountLeft = 0;
		isNewGamePlay = true;
		isright = false;
		isleft = false;
		Time.timeScale = 1;
		soundcheck = PlayerPrefs.GetInt ("soundcheck");
		Debug.Log ("soundcheck   " + soundcheck);
		SetUpAnimator ();
		powerManagerScriptObject.activatePowerObjects ();
	}

	/// <summary>
	/// Mathf.RoundToInt sends halves to the even number, so 12.5 gives 12 and 13.5 gives 14.
	/// </summary>
	public int getCurrentScore ()
	{
		return Mathf.RoundToInt (currentScore);
	}

	public void buttonPanelVisible ()
	{
		powerPanelAnimator.SetBool ("isPanelHidden", true);
	}

	public void buttonPanelInvisible ()
	{
		powerPanelAnimator.SetBool ("isPanelHidden", false);
	}
	/*
	 * This method is used for setting the player to the position set to 'playerPosition' i.e different places on either sides of the road.
	 */
	void settingPlayerPosition ()
	{
		
		// Lanes: neither flag set puts x at 0, left at -playerPosition, right at +playerPosition.
		// Swipes never set both flags, and in that case x is left unchanged.
		if (!isleft && !isright) {
			myRigidbody.position = new Vector3 (0, myRigidbody.position.y, myRigidbody.position.z);
		} else if (isleft && !isright) {
				myRigidbody.position = new Vector3 (-playerPosition, myRigidbody.position.y, myRigidbody.position.z);
		} else if (!isleft && isright) {
				myRigidbody.position = new Vector3 (playerPosition, myRigidbody.position.y, myRigidbody.position.z);
		}

	}

	void Update ()
	{
		// At or below 0.1 the player snaps to the ground. In the air, gravity stays off during a
		// jump, because root motion drives the height, and while on the rocket or kite.
		if (transform.position.y <= 0.1) {
			Vector3 temp = transform.position;
			temp.y = 0;
			transform.position = temp;
			myRigidbody.useGravity = false;
			onGround = true;
		} else {
			onGround = false;
			if (jumpMode == true) {
				myRigidbody.useGravity = false;
			} else if (rocketAndGlider.rocket || rocketAndGlider.kite) {
				myRigidbody.useGravity = false;
			} else {
				myRigidbody.useGravity = true;
			}
		}
		// The score grows per frame, so its rate follows the frame rate. At 60 fps it adds 6 per
		// second normally, 24 with 2X and 60 with 4X. 2X is checked first, so it wins if both are
		// set.
		if (!continueOrGameoverObj.gamePaused && !continueOrGameoverObj.isGameOver) {
			/*
			 * If any '2X' scores aquisition power is aquired, then score increments by /0.4f else score increments by speed of 0.1 and if '4X' aquition power is 
			 * aquired then scores gets incremented by 1 per iteration of Update called 
			*/

			if (AddPowersScript.twoXAquired) {
				currentScore += 0.4f;
			} else if (AddPowersScript.fourXAquired) {
				currentScore = currentScore + 1;
			} else {
				currentScore = currentScore + 0.1f;
			}
			scoreCountText.text = string.Empty + Mathf.RoundToInt (currentScore);
			coinCountText.text = string.Empty + coinManagementobj.getCurrentCoins ();
		}
		// Touches are ignored while the continue, pause or exit panel is open.
		if (!continuePanel.activeInHierarchy && !pausePanel.activeInHierarchy && !exitPanel.activeInHierarchy && Input.touchCount > 0) {
			foreach (Touch swipe in Input.touches) {
				switch (swipe.phase) {
				case TouchPhase.Began:
					startTouch = swipe.position;
					isSwipe = true;
					fingerStartTime = Time.time;
					fingerStartPos = swipe.position;
					break;
				case TouchPhase.Canceled:
					isSwipe = false;
					break;
				case TouchPhase.Ended:
					// A swipe needs under 0.5 s and over 50 pixels without being cancelled. The
					// larger axis decides its type, so a move of (80, 30) is a right swipe.
					float gestureTime = Time.time - fingerStartTime;
					float gestureDist = (swipe.position - fingerStartPos).magnitude;

					if (isSwipe && gestureTime < maxSwipeTime && gestureDist > minSwipeDist) {
						Vector2 direction = swipe.position - fingerStartPos;
						Vector2 swipeType = Vector2.zero;

						if (Mathf.Abs (direction.x) > Mathf.Abs (direction.y)) {
							swipeType = Vector2.right * Mathf.Sign (direction.x);
						} else {
							swipeType = Vector2.up * Mathf.Sign (direction.y);
						}

						// Each swipe moves one lane toward the swipe side. A swipe toward the side
						// the player is already on does nothing.
						if (swipeType.x != 0.0f) {
							if (swipeType.x > 0.0f) {
								//Swip to right
								if (!isright && !isleft) {
									//when both inactive
									transform.position = new Vector3 (playerPosition, transform.position.y, transform.position.z);
									isright = true;
								} else if (isright && !isleft) {
									//when isRight is active and isleft is inactive
									//Do nothing
								} else if (!isright && isleft) {
									//when isRight is inactive and isleft is active
									transform.position = new Vector3 (0, transform.position.y, transform.position.z);
									isleft = false;
								}
							}

							if (swipeType.x < 0.0f) {
								
								if (!isright && !isleft) {
									//when both inactive
									transform.position = new Vector3 (-playerPosition, transform.position.y, transform.position.z);
									isleft = true;

								} else if (isleft && !isright) {
									//when isleft is active and isRight is inactive
									//Do nothing
								} else if (isright && !isleft) {
									//when isleft is inactive and isright is active
									transform.position = new Vector3 (0, transform.position.y, transform.position.z);
									isright = false;

								}

							}
						}

						if (swipeType.y != 0.0f) {
							//Swipe up and down
							if (onGround) {
								if (swipeType.y > 0.0f) {
									//jump
									jumpMode = true;
									// 'enabled' is this component's own flag, true while Update
									// runs. OnJumpAnimationEnd turns root motion off again.
									animator.applyRootMotion = enabled;
									animator.SetFloat ("speed", 2);

									// A soundcheck of 0 (never saved) or 2 means sound is on.
									if (soundcheck == 2 || soundcheck == 0) {
										source.PlayOneShot (jumpClip, 0.3f);
									}

								}
							}
						}
					}
					break;
				}
			}
		}
		// Runs every frame after swipe handling and rewrites the rigidbody x for the current lane.
		settingPlayerPosition ();

		//helmet power is activated through a double tap.
		if (!obstaclesControlScriptObj.powerIsOnRoad && helmetPowerObject.isNewGamePlay() && helmetPowerObject.isHelmetPowerAvailable() &&
			!helmetPowerObject.isHelmetModelActiveInHierarchy()){ 
			// touchDuration adds up while any touch is held and resets only when none is. The
			// double tap must end with it under 0.4 s.
			if(Input.touchCount > 0){
				touchDuration += Time.deltaTime;
				touch = Input.GetTouch(0);
				
				if(touch.phase == TouchPhase.Ended && touchDuration < 0.4f && touch.tapCount == 2){
					powersScriptObject.disablePanelAndSecuredPowers ("helmet");
					helmetPowerObject.changeHelmetModelTexture ();
					helmetPowerObject.setNewGamePlay (false);
					helmetPowerObject.disableHelmetButton();
					helmetPowerObject.doubleTap = false;
					// Only a helmet that is not the grade helmet records the free-helmet flag.
					if(!helmetPowerObject.isGradeHelmet()){
						PlayerPrefs.SetInt("isFreeHelmetInstalled",1);
					}
				}
			}else{
				touchDuration = 0f;
			}
		}
	}

	void LateUpdate ()
	{
		speed1 = animator.GetFloat ("speed");
		// Only when "speed" is 0, i.e. not jumping, is forward velocity driven from root motion.
		// Rigidbody x and y are kept. With deltaPosition z 0.05, multiplier 3 and deltaTime 0.02,
		// v.z is 7.5.
		if (speed1 == 0) {
			myRigidbody.rotation = animator.rootRotation;
			//to adjust player's y axis velocity to achieve smooth motion and do not make it up when it meet uneven floor. 
			if (speed1 == 0 && Time.deltaTime > 0) {
				var v = (animator.deltaPosition * moveSpeedMultiplier) / Time.deltaTime;
				v.y = myRigidbody.velocity.y;
				v.x = myRigidbody.velocity.x;
				myRigidbody.velocity = v;
			}
		}
	}

	/// <summary>
	/// Animation event at the end of a jump; it hands movement back to LateUpdate.
	/// </summary>
	void OnJumpAnimationEnd ()
	{
		animator.applyRootMotion = false;
		animator.SetFloat ("speed", 0);
		jumpMode = false;
	}

	/// <summary>
	/// Gives this animator the first child animator's avatar, then removes that child animator.
	/// </summary>
	void SetUpAnimator ()
	{
		// This is a refinement to compensate for the similarity in the rig on either side of the gameplay.
		// Since the 'left' version is just a reflection of the 'right' version, we remove the redundant right, and use the left instead
		foreach (var childAnimator in GetComponentsInChildren<Animator>()) {
			if (childAnimator != animator) {
				animator.avatar = childAnimator.avatar;
				Destroy (childAnimator);
				break;
			}
		}
	}
}
