/*
 * Drives the player character of a runner game. Each Update moves it forward along runDirection,
 * reads tilt, touch and key input, applies speed tiers, counts distance and score, checks for
 * failure and updates power-ups, while FixedUpdate copies the movement flags into the Animator.
 * Trigger and collision callbacks change that shared state at junctions, ground pieces, caves,
 * pickups and hazards, and most timed effects end through Invoke calls scheduled when they begin.
 * Stored totals, upgrade durations and objectives go through the UserData component on
 * GroundControl, and UI screens and scene objects are reached by exact name. StartGame must run
 * before elapsed time and speed tiers mean anything, and reset returns a finished run to its
 * starting state.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Needs an Animator, a CapsuleCollider as its collider and a Rigidbody on the same object, plus at
/// least 13 AudioSources on the main camera, because audio is addressed by index up to 12.
/// </summary>
public class User : MonoBehaviour
{
			/// <summary>
			/// Filled in Start from the main camera's AudioSource components and addressed only by
			/// index, so the order of those components on the camera matters.
			/// </summary>
			private AudioSource[] allAudios;

			/// <summary>
			/// Widths queued by addNewGroundWidth and taken one per updateCurrentGround call,
			/// oldest first; Start seeds a 0 so the first call has a value. The value taken becomes
			/// currentWidth, which bounds sideways movement in the air.
			/// </summary>
			private Queue<float> groundWidth = new Queue<float> ();
			private float currentWidth;

			/// <summary>
			/// Limits passed to restricredLane for tilt steering: the player may stray at most 2
			/// units from the ground piece's centre normally and 4 inside a cave.
			/// </summary>
			private float NormalLane = 2f;
			private float CaveLane = 4f;

			public GameObject Sheild;
			public GameObject MagnetEffect;
			public GameObject BroomEffect;
			public GameObject BroomStick;

			public GameObject PlayerDead;

			public GameObject PumpkinMagic;

			public float speed = 6.0f;
			public float jumpSpeed = 8.0f;
			/// <summary>
			/// Applied once in Start as the global Physics.gravity, so 50 gives (0, -50, 0) for
			/// every rigidbody in the scene.
			/// </summary>
			public float gravity = 50.0f;
			public float jumpingForce = 3.0f;
			public float speedUpRate = 2.0f;
			/// <summary>
			/// Subtracted from runSpeed on each stumble in speedDown, without taking it below
			/// defaultRunSpeed.
			/// </summary>
			public float speedDownValue = 5.0f;
			public bool GameStart = true;

			private float StartTime;
			private float GameTime;
			private float GemsTime;
			public float Distance;
			/// <summary>
			/// Grows with Distance but is zeroed by every coin pickup; the O2 and O3 checks read
			/// it.
			/// </summary>
			private float DistanceWithoutGems;

			public float GameScore;

			private float RunMultiplier = 0.1f;
			public float defaultRunSpeed;
			public float runSpeed;
			/// <summary>
			/// Speed to return to after the broom: Broom saves runSpeed here before raising it to
			/// 45, and slowDownBroomSpeed and BroomComplete bring runSpeed back to it.
			/// </summary>
			private float TmpRunspeed;

			/// <summary>
			/// Heading in degrees, only raised by 90 or 270 per turn and reset to 0, so it stays
			/// non-negative and (runDirection % 360) / 90 gives a quadrant 0 to 3 that maps
			/// sideways moves onto world x or z.
			/// </summary>
			private int runDirection;

			public bool ExitPrompt = false;

			private bool sliding = false;
			private bool jumping = false;
			private bool stumble = false;
			private float jumpTime;
			private float slideTime;
			private bool AccelerometerOff;
			/// <summary>
			/// Durations in seconds read in Start through getDataTime from the stored upgrade
			/// levels.
			/// </summary>
			private float timeBroom;
			private float broomStartTime;
			private float timeSheild;
			private float timeMagnet;
			public GUIText elapseTimeGUIText;
			public GUIText CoinGUIText;
			public GUIText PumpkinGUIText;
			public GUIText InfoGUIText1;
			public GUIText InfoGUIText2;
			public bool DoubleCoin;
			public bool Witchbroom;
			private bool stopWitchbroom = false;
			public bool Thunderbroom;
			public bool MagnetPower;
			public bool SheildActivity;
			/// <summary>
			/// Gives the same immunity as the shield; processPower clears it once more than 2
			/// seconds have passed since ExtendedsaftyTime.
			/// </summary>
			public bool Extendedsafty;
			public float ExtendedsaftyTime;
			private float pathGenTime;
			public int CointCollect;
			public int PumpkinCollect;

			private CapsuleCollider capsuleCollider;
			private float sensitivity;
			private Animator anim;
			public bool pause;
			/// <summary>
			/// turnLeftTime and turnRightTime record when a junction turn was actually made and
			/// gate a 2-second cooldown; the PressedTime fields record when the input came, so a
			/// turn can still be applied up to 0.7 seconds later.
			/// </summary>
			private float turnRightTime;
			private float turnLeftTime;
			private float inJunctionTime;
			private float turnRightPressedTime;
			private float turnLeftPressedTime;
			/// <summary>
			/// ghostForwardCount counts stumbles since the ghost was last sent back; a second one
			/// is fatal in speedDown.
			/// </summary>
			private bool ghostForward = false;
			private bool ghostBackward = false;
			private int ghostForwardCount = 0;
			private Vector2 startPos;
			private float minSwipeDistY;
			private float minSwipeDistX;
			private float lastRotateTime;
			/// <summary>
			/// Latch that makes a held key act once; processKeyInput clears it only when none of
			/// Left, Right, Up, A and S is held.
			/// </summary>
			private bool arrowKeyPressed = false;
			private bool isGrounded;
			private bool inJunction;
			/// <summary>
			/// Slot i records whether key O{i} is done, for i from 1 to 6, matching
			/// ObjectiveVariavles[i - 1].
			/// </summary>
			private bool[] Objectives = new bool[10];
			private String[] ObjectiveVariavles={"O1","O2","O3","O4","O5","O6"};
			private int powerBarMultiplyer = 1;
			/// <summary>
			/// Stored pumpkins needed for a revive; starts at 5 and doubles after each revive, so
			/// the cost runs 5, 10, 20.
			/// </summary>
			private int revivePumpkin = 5;
		
			/// <summary>
			/// World x and z of the ground piece last touched or seen below, used as the lane
			/// centre by the steering clamps.
			/// </summary>
			private float pathx;
			private float pathz;

			private PathGen con;
			private UserData data;

			private Vector3 previous;
			private Vector3 LastPos;
			private float velocity;
			private float lastVelocityTime;
			private Ray ray;
			private RaycastHit hit;
			public string next;
			private bool dead;
			private bool GameOverUI;
			private bool InventoryUI;
			private Vector3 lastPosition;
			private int lastDirection;
			/// <summary>
			/// Counts cave triggers handled; at 2, further ones are ignored until ResetCaveCounter
			/// runs 2 seconds after an exit.
			/// </summary>
			private int caveCounter;
			private bool cave;

			void Awake ()
			{
						// Cached once for Update and FixedUpdate; the cast below needs the
						// object's collider to be a CapsuleCollider.
						anim = GetComponent<Animator> ();
						capsuleCollider = (CapsuleCollider)collider;
			}
	
			void Start ()
			{
						Physics.gravity = new Vector3 (0, -gravity, 0);
						pathGenTime = Time.time;
						Distance = 0f;
						DistanceWithoutGems = 0f;
						GameScore = 0f;
						powerBarMultiplyer = 1;
				
						// Swipe thresholds scale with the screen: on a 1080 x 1920 screen a swipe
						// must exceed 54 px sideways or about 134 px vertically.
						minSwipeDistX = Screen.width * 0.05f;
						minSwipeDistY = Screen.height * 0.07f;
						groundWidth.Enqueue (0f);
						activateScreen ("GamePlay");

						GameOverUI = false;
						// Both components sit on GroundControl: PathGen receives resetGame and
						// CaveBonus calls, and UserData holds stored values.
						con = GameObject.Find ("GroundControl").GetComponent ("PathGen") as PathGen;
						data = GameObject.Find ("GroundControl").GetComponent ("UserData") as UserData;
						data.UpdateData ("TotalGames", 1, 1);
						GameObject.Find ("Power").GetComponent<UIScrollBar> ().barSize = 0f;

						allAudios = Camera.main.gameObject.GetComponents<AudioSource> ();
						// Sound is divided by 100 into the 0 to 1 listener volume; Sensitivity 100
						// becomes 0.25, which the tilt code turns into a movement factor.
						AudioListener.volume = data.getData ("Sound") / 100f;
						sensitivity = data.getData ("Sensitivity") / 400f;
						timeBroom = data.getDataTime ("BroomLevel");
						timeSheild = data.getDataTime ("ShieldLevel");
						timeMagnet = data.getDataTime ("MagnetLevel");
						revivePumpkin = 5;
						// Marks objectives already stored as done so they are not awarded again
						// this run.
						ObjectiveUpdate ();
						GemsTime = Time.time;
						stumble = false;
						ExitPrompt = false;
						GameOverUI = false;
						InventoryUI = false;
						// Source 12 starts silent at half pitch; Update raises both with Distance.
						allAudios [12].volume = 0;
						vol = 0;
						allAudios [12].pitch = 0.5f;
						pitch = 0.5f;
			}

			/// <summary>
			/// Starts the run's clock: StartTime is the reference for speedUp, getSpeed and
			/// GameTime, and 21 is the first speed tier.
			/// </summary>
			public void StartGame()
			{
				GameStart = true;
				defaultRunSpeed = 21f;
				runSpeed = defaultRunSpeed;
				TmpRunspeed = runSpeed;
				StartTime = Time.time;
			}

			private float vol;
			private float pitch;

			/// <summary>
			/// The audio and animation-speed steps run even before the start or after death;
			/// everything from input to distance is skipped while GameStart is false or dead is
			/// set.
			/// </summary>
			void Update ()
			{
						GameObject.Find ("Main Camera").GetComponent<GoogleMobileAdsDemoScript> ().cnt = 1;
						// Both follow Distance: at 25 the volume is 0.5 and the pitch 1.0; volume
						// caps at 1 from Distance 50 and pitch at 2 from 75.
						vol = (Distance / 50f);
						if (vol > 1f) {
								vol = 1;
						}
						allAudios [12].volume = vol;
						pitch = 0.5f + Distance / 50f;
						if (pitch > 2f) {
								pitch = 2;
						}
						allAudios [12].pitch = pitch;
						// Audio follows the UI: while an object named Inventory exists, sources 4
						// and 12 stop and 9 plays; in the game-over state 4, 12 and 9 stop and 8
						// plays; otherwise 4 and 12 are started together.
						if (GameObject.Find ("Inventory") != null) {
								if (allAudios [4].isPlaying) {
										allAudios [4].Stop ();
								}
								if (allAudios [12].isPlaying) {
										allAudios [12].Stop ();
								}
								if (!allAudios [9].isPlaying) {
										allAudios [9].Play ();
								}
						} else if (GameOverUI) {
								if (allAudios [4].isPlaying) {
										allAudios [4].Stop ();
								}
								if (allAudios [12].isPlaying) {
										allAudios [12].Stop ();
								}
								if (allAudios [9].isPlaying) {
										allAudios [9].Stop ();
								}
								if (!allAudios [8].isPlaying) {
										allAudios [8].Play ();
								}
						} else {
								if (!allAudios [4].isPlaying) {
										allAudios [4].Play ();
										allAudios [12].Play ();
								}
						}
				
						// Pause freezes the Animator here; speedUp and updateScore below are also
						// skipped while paused.
						if (pause == true) {
								anim.speed = 0;
						} else {
								anim.speed = 1;
						}
						if (!GameStart) {
								return;
						}
						if (dead) {
								return;
						}
						// Inside a cave the slide pose is forced every frame, so a pending
						// SlideComplete cannot stand the player up.
						if (cave) {
								sliding = true;
						}
						// In the air or on the broom steering is a Translate bounded by
						// currentWidth; on foot it is clamped to the lane around the ground piece.
						if (Witchbroom || jumping) {
								processAccelaremeterAir ();
						} else {
								processAccelaremeter ();
						}
						move ();
						if (!pause && !ExitPrompt) {
								speedUp ();
								updateScore ();
						}
						checkLateTurn ();
						checkFail ();
						processPower ();
						Objective ();

						//sliding
						if (sliding) {
								// Sliding lays the capsule along the local Z axis (direction 2)
								// with a lower centre; standing uses the Y axis (direction 1).
								capsuleCollider.center = new Vector3 (0f, -1.5f, 0f);
								capsuleCollider.direction = 2;
						} else {
								capsuleCollider.center = new Vector3 (0f, -0.25f, 0f);
								capsuleCollider.direction = 1;
						}

						//finish jump
						if (isGrounded) {
								// isGrounded is set by ground collisions and cleared by Jump and
								// by junction triggers.
								jumping = false;
						}
						GameTime = Time.time - StartTime;
						// Distance grows per frame, not per second, by a step chosen from
						// runSpeed: 0.02 above 30, 0.015 above 25, 0.01 above 20 and nothing at 20
						// or below; at speed 28 sixty frames add 0.9.
						if (runSpeed > 0) {
								float multipler = 0f;

								if (runSpeed > 30f) {
										multipler = 0.02f;
								} else if (runSpeed > 25f) {
										multipler = 0.015f;
								} else if (runSpeed > 20f) {
										multipler = 0.01f;
								}
								Distance += multipler;
								DistanceWithoutGems += multipler;
						}

						Debug.DrawRay (transform.position, Vector3.down * 50f, Color.red);
						// Looks up to 50 units straight down. A hit on one of the named track
						// pieces asks it to CreatNewPath and restarts the 20-second no-path timer
						// watched by checkFail, the same request the ground trigger case makes.
						if (Physics.Raycast (transform.position, Vector3.down * 50f, out hit, 50f)) {
								if (hit.collider.gameObject.transform.name == "Stone_Straight_01" || hit.collider.gameObject.transform.name == "StoneLeft_01" || hit.collider.gameObject.transform.name == "StoneRight_01" ||
						    hit.collider.gameObject.transform.name == "Wood_Right_01" || hit.collider.gameObject.transform.name == "Wood_Left_01" || 
						    hit.collider.gameObject.transform.name == "Str_03" || hit.collider.gameObject.transform.name == "Left_01") {
										hit.collider.SendMessage ("CreatNewPath");
										pathGenTime = Time.time;
								}
								if (Witchbroom) {
										// On the broom, tilt steering is switched off over a
										// junction piece or any object carrying a component named
										// Last.
										if (hit.collider.gameObject.transform.name == "Junction" || hit.collider.gameObject.transform.name == "LeftJunction" || 
												hit.collider.gameObject.transform.name == "RightJunction" || hit.collider.gameObject.transform.GetComponent ("Last") != null) { 
												AccelerometerOff = true;
										} else {
												AccelerometerOff = false;
										}
								}
								// Any ground-tagged hit updates the lane centre used by the
								// steering clamps.
								if (hit.collider.gameObject.transform.tag == "ground") {
										pathx = hit.collider.gameObject.transform.position.x;
										pathz = hit.collider.gameObject.transform.position.z;
								}
						}

						//Slide Break 
						if (sliding && Time.time - slideTime > 0.7 && Time.time - jumpTime < 0.7) {
								sliding = false;
								Jump ();
						}
				
				
			}
	
			void FixedUpdate ()
			{
						
						// Copies the state flags into the Animator parameters of the same names at
						// the physics rate.
						anim.SetBool ("Slide", sliding);
						anim.SetBool ("Jump", jumping);
						anim.SetBool ("Witchbroom", Witchbroom);
						anim.SetBool ("Stumble", stumble);
			}

			public void updateNext (String x)
			{
					next = x;
			}
	
			/// <summary>
			/// Called every frame from Update; keyboard and touch input are also read here, and
			/// only when not on the broom.
			/// </summary>
			private void processPower ()
			{
						//extended safety 
						if (Time.time - ExtendedsaftyTime > 2) {
								Extendedsafty = false;
						}

						//SHIELD
						if (SheildActivity) {
								if (!allAudios [11].isPlaying) {
										allAudios [11].Play ();
								}
								// Keeps the shield, found by the name ShieldActive gave it, 3
								// units below the player and rotated -90 degrees about x.
								GameObject Sheild1 = GameObject.Find ("Sheild");
								Sheild1.transform.position = new Vector3 (transform.position.x, transform.position.y - 3f, transform.position.z);
								Sheild1.transform.rotation = Quaternion.Euler (-90f, 0, 0);
						}

						//BROOM
						if (Witchbroom) {
								// On the broom the player is held at height 1.5 with gravity off;
								// once timeBroom has passed stopWitchbroom is raised, and the
								// flight itself ends at the next turn.
								if (Time.time - broomStartTime > timeBroom) {
										stopWitchbroom = true;
								}
								if (!allAudios [2].isPlaying) {
										allAudios [2].Play ();
								}
								transform.position = new Vector3 (transform.position.x, 1.5f, transform.position.z);
								transform.rigidbody.useGravity = false;
								if (GameObject.Find ("Broom")) {
										GameObject.Find ("Broom").transform.position = transform.position;
										GameObject.Find ("Broom").transform.rotation = transform.rotation;
										GameObject.Find ("BroomEffect").transform.rotation = transform.rotation;
										GameObject.Find ("BroomEffect").transform.position = new Vector3 (transform.position.x, transform.position.y - 0.25f, transform.position.z);
								}
						} else {
								transform.rigidbody.useGravity = true;
								//Process keyboard input for moving left and right
								processKeyInput ();
								// Process touch input for moving left and right
								processTouchInput ();
						}
						//MAGNET
						if (MagnetPower) {
								if (!allAudios [10].isPlaying) {
										allAudios [10].Play ();
								}
								if (GameObject.Find ("MagnetEffect")) {
										GameObject.Find ("MagnetEffect").transform.position = new Vector3 (transform.position.x, transform.position.y, transform.position.z);
								}
						}

						//BROOM END
						if (stopWitchbroom) {
								// Once the broom time is up, speed eases down by 0.06 per frame
								// toward TmpRunspeed even while still flying, and any excess left
								// after landing is removed the same way.
								slowDownBroomSpeed ();
						}
						// SPEED UP FUNCTION IS DISABLED WHEN ON BROOM...
						if (!Witchbroom && runSpeed > TmpRunspeed) {
								slowDownBroomSpeed ();
						}
				
				
			}
			/// <summary>
			/// Processes the accelaremeter.
			/// </summary>
			void processAccelaremeter ()
			{	
						// Works only on the ground and outside junctions: the tilt is scaled,
						// applied along the world axis chosen by the heading quadrant, then
						// clamped to lane around pathx or pathz.
						if (pause || ExitPrompt) {
								return;
						} 

						if (!isGrounded)
								return;
						float lane = NormalLane;

						if (cave) {
								lane = CaveLane;
						}

						if (!inJunction) {

								float move = 0;
							
										move = Mathf.Abs (Input.acceleration.x);

										// Tilts under 0.35 get the larger factor: with sensitivity
										// 0.25, a tilt of 0.2 moves 0.2 x 0.8 = 0.16 units this
										// frame, while a tilt of 0.5 moves 0.5 x 0.65 = 0.325.
										if (Input.acceleration.x > -0.35 && Input.acceleration.x < 0.35) {
												move *= 0.4f + sensitivity * 1.6f;
										} else {
												move *= 0.4f + sensitivity * 1f;
										}


								// Negative tilt moves to the player's left: heading quadrant 0
								// means -x, 1 means +z, 2 means +x and 3 means -z; positive tilt
								// mirrors these.
								if (Input.acceleration.x != 0) {
										if (Input.acceleration.x < 0) {
												if ((runDirection % 360) / 90 == 0) {
							
														transform.position = new Vector3 (restricredLane (transform.position.x - move, pathx, lane), transform.position.y, transform.position.z);
												} else if ((runDirection % 360) / 90 == 1) {
														
														transform.position = new Vector3 (transform.position.x, transform.position.y, restricredLane (transform.position.z + move, pathz, lane));
												} else if ((runDirection % 360) / 90 == 2) {
														transform.position = new Vector3 (restricredLane (transform.position.x + move, pathx, lane), transform.position.y, transform.position.z);
												} else if ((runDirection % 360) / 90 == 3) {
													
														transform.position = new Vector3 (transform.position.x, transform.position.y, restricredLane (transform.position.z - move, pathz, lane));
												}
										} else {
												if ((runDirection % 360) / 90 == 0) {
							
														transform.position = new Vector3 (restricredLane (transform.position.x + move, pathx, lane), transform.position.y, transform.position.z);
												} else if ((runDirection % 360) / 90 == 1) {
													
														transform.position = new Vector3 (transform.position.x, transform.position.y, restricredLane (transform.position.z - move, pathz, lane));
												} else if ((runDirection % 360) / 90 == 2) {
													
														transform.position = new Vector3 (restricredLane (transform.position.x - move, pathx, lane), transform.position.y, transform.position.z);
												} else if ((runDirection % 360) / 90 == 3) {
													
														transform.position = new Vector3 (transform.position.x, transform.position.y, restricredLane (transform.position.z + move, pathz, lane));
												}
										}	
								}
								
						} else {
								
						}
		}
	
			void processAccelaremeterAir ()
			{
						// Skipped for 0.5 s after a turn or jump, since both set lastRotateTime,
						// and in a junction or while AccelerometerOff is set; it always uses the
						// small-tilt factor.
						if (pause) {
								return;
						}
						if (Time.time - lastRotateTime < 0.5) {
								return;
						}
						if (inJunction || AccelerometerOff) {
								return;
						}
				
						float move = Mathf.Abs (Input.acceleration.x);
			
						move *= 0.4f + sensitivity * 1.6f;
			
						if (Input.acceleration.x != 0) {
				
								if (Input.acceleration.x < 0) {
					
										// A step is allowed only while the world coordinate across
										// the heading is within 2 of currentWidth on the side
										// being moved toward, so one step can still carry it past
										// that bound by its own length.
										if ((runDirection % 360) / 90 == 0) {
											
												if (transform.position.x > currentWidth - 2f) {
														transform.Translate (Vector3.left * move);
												}
										} else if ((runDirection % 360) / 90 == 1) {
						
												if (transform.position.z < currentWidth + 2f) {
														transform.Translate (Vector3.left * move);
												}
										} else if ((runDirection % 360) / 90 == 2) {
											
												if (transform.position.x < currentWidth + 2f) {
														transform.Translate (Vector3.left * move);
												}
										} else if ((runDirection % 360) / 90 == 3) {
											
												if (transform.position.z > currentWidth - 2f) {
														transform.Translate (Vector3.left * move);
												}
										}
							
								} else {
										if ((runDirection % 360) / 90 == 0) {
											
												if (transform.position.x < currentWidth + 2f) {
														transform.Translate (Vector3.right * move);
												}
										} else if ((runDirection % 360) / 90 == 1) {
											
												if (transform.position.z > currentWidth - 2f) {
														transform.Translate (Vector3.right * move);
												}
										} else if ((runDirection % 360) / 90 == 2) {
											
												if (transform.position.x > currentWidth - 2f) {
														transform.Translate (Vector3.right * move);
												}
										} else if ((runDirection % 360) / 90 == 3) {
											
												if (transform.position.z < currentWidth + 2f) {
														transform.Translate (Vector3.right * move);
												}
										}
								}	
								
						}
		}
	
			/// <summary>
			/// Clamps position to within limit of centre; for example position 5.5, centre 3, limit 2
			/// returns 5, and position 4 returns 4 unchanged.
			/// </summary>
			private float restricredLane (float position, float centre, float limit)
			{
				
						// Tilt steering calls this with limit 2 or 4, leftLane and rightLane with
						// 3.
						if (position > centre) {
								if (position - centre > limit) {
										return centre + limit;
								} else {
										return position;
								}
						} else {
								if (centre - position > limit) {
										return centre - limit;
								} else {
										return position;
								}
						}
			}
	
	
			private void processTouchInput ()
			{
				
						// Reads only the first touch and acts when it ends, against the start
						// position saved at Began; caves ignore touch.
						if (cave)
								return;
						if (Input.touchCount > 0) {
								Touch t = Input.touches [0];
								switch (t.phase) {
								case TouchPhase.Began:
										startPos = t.position;
										break;
								case TouchPhase.Ended:
										// Vertical and horizontal distances are checked
										// separately, so one diagonal swipe can both jump or slide
										// and record a turn.
										float swipeDistVertical = (new Vector3 (0, t.position.y, 0) - new Vector3 (0, startPos.y, 0)).magnitude;
										float swipeDistHorizontal = (new Vector3 (t.position.x, 0, 0) 
														- new Vector3 (startPos.x, 0, 0)).magnitude;
					
										if (swipeDistVertical > minSwipeDistY) {
												float swipeValue = Mathf.Sign (t.position.y - startPos.y);
												// Jumping and sliding need the player grounded and
												// lower than 2.16.
												if (swipeValue > 0 && isGrounded) {
														if (transform.position.y < 2.16f) {
																Jump ();
																jumpTime = Time.time;
														}
												} else if (swipeValue < 0 && isGrounded) {
														if (transform.position.y < 2.16f) {
																Slide ();
																slideTime = Time.time;
														}
												}
										}
					
										// A sideways swipe does not turn at once; it only stamps a
										// press time that OnTriggerEnter or checkLateTurn honours
										// within 0.7 s.
										if (swipeDistHorizontal > minSwipeDistX) {
					
												float swipeValue = Mathf.Sign (t.position.x - startPos.x);
												if (swipeValue > 0) {
														turnRightPressedTime = Time.time;
												} else if (swipeValue < 0)
														turnLeftPressedTime = Time.time;
										}
					
										break;
								}
						}
				
				
				
		}
	
	
			private void processKeyInput ()
			{
						// Escape freezes time and shows the exit prompt even in a cave, because it
						// is checked before the cave return.
						if (Input.GetKeyDown (KeyCode.Escape)) {
								Time.timeScale = 0;
								activateScreen ("BackExitPrompt");
								ExitPrompt = true;
						}
						if (cave) {
								return;
						}

	
						// At most one action per call, in the order of this else-if chain, and
						// only while the latch is clear and more than 0.1 s has passed since the
						// last turn or jump.
						if (!arrowKeyPressed && Time.time - lastRotateTime > 0.1f) { 
								if (Input.GetKey (KeyCode.LeftArrow)) {
										turnLeftPressedTime = Time.time;
										turnLeft ();
								} else if (Input.GetKey (KeyCode.RightArrow)) {
										turnRightPressedTime = Time.time;
										turnRight ();
								} else if (Input.GetKey (KeyCode.UpArrow) && isGrounded && transform.position.y < 2.16f) {
										jumpTime = Time.time;
										Jump ();
										arrowKeyPressed = true;
								} else if (Input.GetKeyDown (KeyCode.DownArrow) && !sliding) {
										slideTime = Time.time;
										Slide ();
								} else if (Input.GetKey (KeyCode.A)) {
										leftLane (0.1f);
								} else if (Input.GetKey (KeyCode.S)) {
										rightLane (0.1f);
								} else if (Input.GetKeyDown (KeyCode.X)) {
										ShieldActive ();
								}
						}
						if (!Input.GetKey (KeyCode.LeftArrow) && !Input.GetKey (KeyCode.RightArrow) && !Input.GetKey (KeyCode.UpArrow)
								&& !Input.GetKey (KeyCode.S) && !Input.GetKey (KeyCode.A)) { 	
								arrowKeyPressed = false;
						}
			}
	
			private void checkLateTurn ()
			{
						// Covers turn input that arrives just after a junction trigger: for 0.8 s
						// after entering one, a press from the last 0.7 s still turns, the later
						// of the two directions winning.
						if ((Time.time - inJunctionTime) < 0.8) {
								if (turnLeftPressedTime > turnRightPressedTime) {
										if ((Time.time - turnLeftPressedTime) <= 0.7f) {
												turnLeft ();
										}
								} else {
										if ((Time.time - turnRightPressedTime) <= 0.7f) {
												turnRight ();           
										}
								}
						}
			}
	
			private void turnLeft ()
			{
						// Off the broom, calls within 2 s of the last left junction turn are
						// ignored, lane shifts included; elsewhere than a junction it shifts 1.5
						// units left unless tilt is switched off.
						if (!Witchbroom && (Time.time - turnLeftTime) < 2) {
								return;
						}
						lastRotateTime = Time.time;
						arrowKeyPressed = true;
						if (inJunction) {
								inJunction = false;
								turnLeftTime = Time.time;
								// Adding 270 instead of subtracting 90 keeps runDirection
								// non-negative, so % 360 never gives a negative quadrant; from 0
								// this gives 270, quadrant 3.
								runDirection += 270;
								// If a broom was picked up while the ghost was chasing, the ghost
								// is sent back 1 s after this turn.
								if (ghostBackward) {
										Invoke ("ghostBack", 1f);
								}
						} else {
								if (!AccelerometerOff) {

										leftLane (1.5f);
								}
		
						}
						// The first turn after the broom time is up ends the flight with 2 s of
						// extended safety; Witchbroom is cleared first so BroomComplete restores
						// speed and removes the broom.
						if (Witchbroom && stopWitchbroom) {
								Extendedsafty = true;
								ExtendedsaftyTime = Time.time;
								Witchbroom = false;
								BroomComplete ();
						}
			}
	
			private void turnRight ()
			{
						// Mirror of turnLeft: a junction turn adds 90 (0 becomes 90, quadrant 1),
						// otherwise it shifts right.
						if (!Witchbroom && (Time.time - turnRightTime) < 2) {
								return;
						}
						lastRotateTime = Time.time;
						arrowKeyPressed = true;
						if (inJunction) {
								inJunction = false;
								turnRightTime = Time.time;
								runDirection += 90;
								if (ghostBackward) {
										Invoke ("ghostBack", 1f);
								}
						} else {
								if (!AccelerometerOff) {
										rightLane (1.5f);
								}
						}
						if (Witchbroom && stopWitchbroom) {
								Extendedsafty = true;
								ExtendedsaftyTime = Time.time;
								Witchbroom = false;
								BroomComplete ();
						}
			}
	
			private void Slide ()
			{
						// Refused mid-jump or in the air; SlideComplete stands the player up after
						// 1 s unless a cave keeps the slide.
						if (!jumping && isGrounded) {

								sliding = true;
								Invoke ("SlideComplete", 1f);
						}
			}
	
			private void SlideComplete ()
			{
						if (!cave) {
								sliding = false;
						}
			}
	
			private void Jump ()
			{
						// Ignored in caves and while sliding; the lastRotateTime stamp also holds
						// off air steering and key actions briefly after the jump.
						if (cave) {
								return;
						}
						lastRotateTime = Time.time;
						if (!sliding) {
								anim.SetBool ("Slide", sliding);
								gameObject.rigidbody.AddForce (Vector3.up * jumpingForce, ForceMode.Force);
								allAudios [7].Play ();
								isGrounded = false;
								jumping = true;
						}
			}
	
			private void Broom ()
			{
						// Starts flight: speed is saved and jumps to 45, and BroomComplete is
						// scheduled for timeBroom seconds. The copies are renamed so processPower
						// and BroomComplete can find them by name.
						Witchbroom = true;
						broomStartTime = Time.time;
						GameObject broom = (GameObject)Instantiate (BroomStick, BroomStick.transform.position, Quaternion.identity);
						GameObject effect = (GameObject)Instantiate (BroomEffect, BroomEffect.transform.position, Quaternion.identity);

						broom.transform.name = "Broom";
						broom.transform.position = transform.position;
						broom.transform.rotation = transform.rotation;

						effect.transform.name = "BroomEffect";
						// Parenting the effect to the broom means destroying Broom removes both.
						effect.transform.parent = broom.transform;
						effect.transform.rotation = transform.rotation;
						effect.transform.position = new Vector3 (transform.position.x, transform.position.y - 0.25f, transform.position.z);

						TmpRunspeed = runSpeed;
						runSpeed = 45f;
						Invoke ("BroomComplete", timeBroom);
			}

			private void slowDownBroomSpeed ()
			{
						// Steps down 0.06 per call and snaps to TmpRunspeed once within one step;
						// from 45 to 28 that is 283 steps and a snap.
						if (TmpRunspeed < runSpeed - 0.06f) {

								runSpeed = runSpeed - 0.06f;
						} else {
								runSpeed = TmpRunspeed;
						}
			}
	
			private void BroomComplete ()
			{
						// Runs on the timer and after a turn ends the flight. While still flying
						// it only raises stopWitchbroom; once Witchbroom is false it restores
						// speed, destroys the broom and clears the flag.
						stopWitchbroom = true;
						if (!Witchbroom) {
								runSpeed = TmpRunspeed;
								if (GameObject.Find ("Broom")) {
										Destroy (GameObject.Find ("Broom").gameObject);
								}
								stopWitchbroom = false;
						}
			}

			private void ShieldActive ()
			{
						// Named Sheild so processPower can move it and SheildDeactivate can
						// destroy it after timeSheild seconds; the X key also calls this.
						SheildActivity = true;
						GameObject shield = (GameObject)Instantiate (Sheild, transform.position, Quaternion.identity);
						shield.transform.name = "Sheild";
						Invoke ("SheildDeactivate", timeSheild);
			}
		
			private void SheildDeactivate ()
			{
						SheildActivity = false;
						if (GameObject.Find ("Sheild")) {
								Destroy (GameObject.Find ("Sheild").gameObject);
						}
			}
	
			private void leftLane (float lane)
			{
						// Shifts lane units to the player's left on the world axis for the heading
						// quadrant, clamped to within 3 of the piece centre; rightLane is its
						// mirror.
						if ((runDirection % 360) / 90 == 0) {
							
								transform.position = new Vector3 (restricredLane (transform.position.x - lane, pathx, 3), transform.position.y, transform.position.z);
						} else if ((runDirection % 360) / 90 == 1) {
								
								transform.position = new Vector3 (transform.position.x, transform.position.y, restricredLane (transform.position.z + lane, pathz, 3));
						} else if ((runDirection % 360) / 90 == 2) {
								transform.position = new Vector3 (restricredLane (transform.position.x + lane, pathx, 3), transform.position.y, transform.position.z);
						} else if ((runDirection % 360) / 90 == 3) {
								
								transform.position = new Vector3 (transform.position.x, transform.position.y, restricredLane (transform.position.z - lane, pathz, 3));
						}
			}
	
			private void rightLane (float lane)
			{
						if ((runDirection % 360) / 90 == 0) {
							
								transform.position = new Vector3 (restricredLane (transform.position.x + lane, pathx, 3), transform.position.y, transform.position.z);
						} else if ((runDirection % 360) / 90 == 1) {
								
								transform.position = new Vector3 (transform.position.x, transform.position.y, restricredLane (transform.position.z - lane, pathz, 3));
						} else if ((runDirection % 360) / 90 == 2) {
								transform.position = new Vector3 (restricredLane (transform.position.x - lane, pathx, 3), transform.position.y, transform.position.z);
						} else if ((runDirection % 360) / 90 == 3) {
								
								transform.position = new Vector3 (transform.position.x, transform.position.y, restricredLane (transform.position.z + lane, pathz, 3));
						}
			}
	
			void OnTriggerEnter (Collider collision)
			{
						
						switch (collision.transform.tag) {
						case "Junction":
						case "LeftJunction":
						case "RightJunction":
								// A junction counts as airborne until ground is touched again; the
								// turn is taken at once if input came in the last 0.7 s, and later
								// input is left to checkLateTurn.
								isGrounded = false;
								inJunction = true;
								inJunctionTime = Time.time;
								// On the broom or during extended safety the turn is automatic; a
								// plain Junction picks a side at random, since Random.Range(0, 2)
								// on ints returns 0 or 1.
								if (Witchbroom || Extendedsafty) {
										if (collision.transform.tag == "LeftJunction") {
												turnLeft ();
										} else if (collision.transform.tag == "RightJunction") {
												turnRight ();
										} else {
												int random = UnityEngine.Random.Range (0, 2);
												if (random == 0) {
														turnLeft ();
												} else {
														turnRight ();
												}
										}
								} else if (turnLeftPressedTime > turnRightPressedTime) {
										if ((Time.time - turnLeftPressedTime) <= 0.7f) {
												turnLeft ();
										}
								} else {
										if ((Time.time - turnRightPressedTime) <= 0.7f) {
												turnRight ();           
										}
								}
					
								break;
						case "Coin":
								// A coin resets the no-gems distance, fills the power bar and sets
								// TowardBag on the coin's CoinDistance rather than destroying it.
								GemsTime = Time.time;
								DistanceWithoutGems = 0f;
								CointCollect++;
								setPowerBar ();
								allAudios [3].Play ();
								collision.gameObject.GetComponent<CoinDistance> ().TowardBag = true;
								break;
						case "Magnet":
								MagnetPower = true;
								// Named MagnetEffect so processPower can move it and MagnetOff can
								// destroy it after timeMagnet seconds.
								GameObject MagnetEffect1 = (GameObject)Instantiate (MagnetEffect, transform.position, Quaternion.identity);
								MagnetEffect1.transform.name = "MagnetEffect";
								Destroy (collision.gameObject);
								PowerReset ();
								print ("MAGNET");
								Invoke ("MagnetOff", timeMagnet);
								break;
						case "Sheild":
								if (!dead) {
										print ("Sheild");
										ShieldActive ();
										Destroy (collision.gameObject);
										PowerReset ();
								}
								break;
						case "Broom":
								if (!dead) {
										print ("Broom");
										Broom ();
										Destroy (collision.gameObject);
										PowerReset ();
										// A broom taken while the ghost is chasing arms
										// ghostBackward, so the next junction turn sends the ghost
										// back.
										if (ghostForward) {
												GhostBackward ();
										}
								}
								break;
						case "DoubleCoin":
								print ("Double");
								DoubleCoin = true;
								Destroy (collision.gameObject);
								PowerReset ();
								// Double coins last a fixed 10 s, not an upgrade duration.
								Invoke ("DoubleOff", 10);
								break;
						case "Pumpkin":
								print ("Pumpkin");
								PumpkinCollect++;
								Instantiate (PumpkinMagic, transform.position, Quaternion.identity);
								Destroy (collision.gameObject);
								// Pumpkins go straight into stored data, which Dead reads when
								// offering a revive.
								data.UpdateData ("Pumpkin", 1, 1);
								break;
						case "obstacle":
								if (!Witchbroom && !SheildActivity && !Extendedsafty) {
										speedDown ();
								}
								break;
						case "Dead":
								if (!Witchbroom && !SheildActivity && !Extendedsafty) {
										// Dead triggers named B are survived by jumping or
										// sliding, S by sliding and J by jumping; any other case
										// kills.
										if (collision.transform.name == "B" && (jumping || sliding) || (collision.transform.name == "S" && sliding) || (collision.transform.name == "J" && jumping)) {
										
										} else {
												print ("Collision Death");
												Dead ();
										}
								}
								break;
						case "ground":
								
								if (collision.transform.name == "Stone_Straight_01" || collision.transform.name == "StoneLeft_01" || collision.transform.name == "StoneRight_01" ||
						    collision.transform.name == "Wood_Right_01" || collision.transform.name == "Wood_Left_01" || collision.transform.name == "Str_03" ||
						    collision.transform.name == "Left_01") {
										collision.SendMessage ("CreatNewPath");
										pathGenTime = Time.time;
								}
								break;
						case "Cave":
								// Cave triggers alternate entry and exit: entry moves the camera
								// in and forces sliding, exit restores both and calls
								// con.CaveBonus. The counter stops more than two triggers counting
								// until it is reset 2 s after the exit.
								if (caveCounter < 2) {
										if (!cave) {
												GameObject.Find ("Main Camera").GetComponent<SmoothFollow> ().inCave ();
												cave = true;
												sliding = true;
												caveCounter++;
										} else {
												GameObject.Find ("Main Camera").GetComponent<SmoothFollow> ().outCave ();
												cave = false;
												sliding = false;
												caveCounter++;
												con.CaveBonus ();
												Invoke ("ResetCaveCounter", 2);
										}
								}
								break;
						default:
								break;
						}
			}

			private void ResetCaveCounter ()
			{
						caveCounter = 0;
			}

			private void DoubleOff ()
			{
						DoubleCoin = false;
			}

			private void MagnetOff ()
			{
						MagnetPower = false;
						if (GameObject.Find ("MagnetEffect")) {
								Destroy (GameObject.Find ("MagnetEffect").gameObject);
						}
			}
		
			void OnCollisionEnter (Collision collision)
			{
						// Junction contact switches tilt off until ground is touched; ground
						// contact grounds the player and sets the lane centre. Stone and obstacle
						// stumble and Dead kills unless broom, shield or extended safety protects;
						// the B, S and J exceptions apply only to triggers.
						if (collision.transform.tag == "Junction" || collision.transform.tag == "LeftJunction" || collision.transform.tag == "RightJunction") {
								AccelerometerOff = true;
						}
						if (collision.transform.tag == "ground") {
								
								AccelerometerOff = false;
								isGrounded = true;
								pathx = collision.gameObject.transform.position.x;
								pathz = collision.gameObject.transform.position.z;
					
						}
						if (collision.transform.tag == "Stone" && !Witchbroom && !SheildActivity && !Extendedsafty) {
								speedDown ();
						}
						if (collision.transform.tag == "obstacle" && !Witchbroom && !SheildActivity && !Extendedsafty) {
								speedDown ();
						}
			
						if (collision.transform.tag == "Dead" && !Witchbroom && !SheildActivity && !Extendedsafty) {
								print (SheildActivity);
								print ("Collision Death");
								Dead ();
						}
			
			}
			
			
			private void move ()
			{
						if (Witchbroom) {
								// Quaternion.Slerp clamps t to 1, so 50 snaps to the heading on
								// the broom, while 0.5 closes half the gap each frame on foot.
								transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.Euler (0, runDirection, 0), 50f);
						} else {
								transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.Euler (0, runDirection, 0), 0.5f);
						}
						// Local forward movement: at speed 28 and 60 fps about 0.47 units per
						// frame.
						transform.Translate (Vector3.forward * runSpeed * Time.deltaTime);
						
			
						// Caps height at 7, which also bounds the 7-unit lift in Revive.
						if (transform.position.y > 7f) {
								transform.position = new Vector3 (transform.position.x, 7f, transform.position.z);
						}
			}
	
			private void speedUp ()
			{
						// Speed tiers by elapsed run time in 20-second units: 24 from 20 to 40 s,
						// 28 up to 160 s, 32 up to 240 s and 35 after; nothing changes before 20 s
						// or on the broom. Once a tier applies, runSpeed is rewritten on every
						// call.
						if (((Time.time - StartTime) / 20) >= 1 && ((Time.time - StartTime) / 20) <= 2 && !Witchbroom) {
								defaultRunSpeed = 24f;
								runSpeed = 24f;
						} else if (((Time.time - StartTime) / 20) > 2 && ((Time.time - StartTime) / 20) <= 8 && !Witchbroom) {
								defaultRunSpeed = 28f;
								runSpeed = 28f;
						} else if (((Time.time - StartTime) / 20) > 8 && ((Time.time - StartTime) / 20) <= 12 && !Witchbroom) {
								defaultRunSpeed = 32f;
								runSpeed = 32f;
						} else if (((Time.time - StartTime) / 20) > 12 && !Witchbroom) {
								defaultRunSpeed = 35f;
								runSpeed = 35f;
						}
			}
	
			public float getSpeed ()
			{	
						// Same tiers as speedUp without changing state, returning 21 for the first
						// 20 s; at 100 s elapsed it returns 28.
						if (((Time.time - StartTime) / 20) >= 1 && ((Time.time - StartTime) / 20) <= 2) {
								return 24f;
						} else if (((Time.time - StartTime) / 20) > 2 && ((Time.time - StartTime) / 20) <= 8) {
								return 28f;
						} else if (((Time.time - StartTime) / 20) > 8 && ((Time.time - StartTime) / 20) <= 12) {
								return 32f;
						} else if (((Time.time - StartTime) / 20) > 12) {
								return 35f;
						} else {
								return 21f;
						}
			}

			private void ghostBack ()
			{
						// Sends the ghost back and clears all chase state, including the stumble
						// count speedDown uses to decide death.
						GameObject.Find ("Ghost-Cyan").GetComponent<followingEnemy> ().back = true;
						GameObject.Find ("Ghost-Cyan").GetComponent<followingEnemy> ().fetch = false;
						ghostForward = false;
						ghostBackward = false;
						ghostForwardCount = 0;
			}
	
			private void GhostBackward ()
			{
						ghostBackward = true;
			}
	
			private void speedDown ()
			{
						// Plays the stumble pose for 0.5 s, shakes the camera and counts the hit.
						// The first hit brings the ghost forward and arms GhostBackward after 5 s;
						// a second hit before ghostBack runs kills.
						stumble = true;
						Invoke ("StumbleStop", 0.5f);
						ghostForwardCount += 1;
						GameObject.Find ("Main Camera").SendMessage ("CamShake");
						if (!ghostForward) {
								allAudios [8].Play ();
								GameObject.Find ("Ghost-Cyan").GetComponent<followingEnemy> ().fetch = true;
								GameObject.Find ("Ghost-Cyan").GetComponent<followingEnemy> ().back = false;
								ghostForward = true;
								Invoke ("GhostBackward", 5f);
						}
						if (ghostForwardCount >= 2) {
								print ("Ghost Death");
								Dead ();
						}
						// Speed drops by speedDownValue but not below defaultRunSpeed: with
						// default 28, a speed of 30 becomes 28 rather than 25.
						if ((runSpeed - speedDownValue) < defaultRunSpeed) {
								runSpeed = defaultRunSpeed;
						} else {
								runSpeed = runSpeed - speedDownValue;
						}
						print (ghostForwardCount);
			}

			private void StumbleStop ()
			{
						stumble = false;
			}
	
			void updateScore ()
			{
						setDistance (Mathf.Round (Distance).ToString ());
			
						// Score grows 0.5 per unpaused frame, so sixty frames add 30; labels show
						// rounded values.
						GameScore += 0.5f;
						setScore (Mathf.Round (GameScore).ToString ());

						setCoin (Mathf.Round (CointCollect).ToString ());
			}
	
			void checkFail ()
			{
						// Skipped while paused and during the first 5 s of Time.time; then checks
						// falling below -12, moving too slowly, and 20 s without a new path.
						if (pause)
								return;
						if (Time.time < 5)
								return;
		
						if (transform.position.y < -12) {
								SureDead ();
						}
		
						//AutoRun Check
						if (Time.time - lastVelocityTime > 0.05f) {
								// Sampled at most every 0.05 s as the distance moved since the
								// last sample divided by this frame's deltaTime; under 5 off the
								// broom counts as death.
								velocity = (transform.position - previous).magnitude / (Time.deltaTime);
								previous = transform.position;
								lastVelocityTime = Time.time;
						}
						if (velocity < 5f && !Witchbroom) {
								print ("Slow Death");
								Dead ();
						}
						if (Time.time - pathGenTime > 20f) {
								print ("No path Death");
								Dead ();
						}
			}
			
			void Dead ()
			{
						print ("DeadSound");
						if (GameObject.Find ("PowerbarScore")) {
								GameObject.Find ("PowerbarScore").SetActive (false);
						}
						// Caves allow no revive. Otherwise, with enough stored pumpkins the revive
						// screen shows cost and stock, time freezes and dead stops Update; without
						// them the run ends in SureDead.
						if (cave) {
								SureDead ();
								return;
						}
						if (data.getData ("Pumpkin") >= revivePumpkin) {
								activateScreen ("Dead");
								GameObject.Find ("RevivePumpkinValue").GetComponent<UILabel> ().text = "X " + revivePumpkin;
								GameObject.Find ("AvailablePumpkinValue").GetComponent<UILabel> ().text = "X " + data.getData ("Pumpkin");
								GameObject.Find ("GamePlay").SetActive (false);
								dead = true;
								Time.timeScale = 0;
								// Time.time stops while timeScale is 0, so the 2-second safety
								// window effectively starts when play resumes.
								Extendedsafty = true;
								ExtendedsaftyTime = Time.time;
						} else {
								SureDead ();
						}
			}
	
			public void Revive ()
			{
						
						// Charges the current cost, doubles it for next time and lifts the player
						// 7 units; O4 is checked here because Objective did not run while dead.
						activateScreen ("GamePlay");
						dead = false;
						data.UpdateData ("Pumpkin", -revivePumpkin, 1);
						revivePumpkin *= 2;
						transform.position = new Vector3 (transform.position.x, transform.position.y + 7f, transform.position.z);
						if (!Objectives [4] && Distance >= 600 && Distance <= 750) {
								Objectives [4] = true;
								activateScreen ("O4");
								data.UpdateData ("O4", 1, 1);
						}
			}
	
			public void SureDead ()
			{
						// Ends the run: stops animation and movement, sets sliding for the low
						// collider, sends the ghost to its dead position and shows the game-over
						// screen 2 s later.
						allAudios [5].Play ();
						allAudios [8].Play ();						
						GameObject.Find ("Main Camera").SendMessage ("CamShake");
						sliding = true;
						dead = true;
						anim.speed = 0f;
						runSpeed = 0f;
						Invoke ("DeathScreen", 2f);
						print ("DeathScreen");
						GameObject.Find ("Ghost-Cyan").GetComponent<followingEnemy> ().DeadPosition = true;
						GameObject.Find ("Ghost-Cyan").GetComponent<followingEnemy> ().back = false;
			}
			
			public void DeathScreen ()
			{
						activateScreen ("GameOver");
						// GameOverUI switches Update's audio to the game-over branch; Score writes
						// the final numbers before GamePlay is hidden.
						GameOverUI = true;
						GameObject.Find ("Main Camera").GetComponent<GoogleMobileAdsDemoScript> ().ShowInterstitial ();
						Score ();
						if (GameObject.Find ("GamePlay")) {
								GameObject.Find ("GamePlay").SetActive (false);
						}
			}
			private void Score ()
			{
						// Labels show rounded values but stored totals use (int) truncation, so a
						// distance of 123.6 shows 124 and is stored as 123.
						GameObject.Find ("Score").GetComponent<UILabel> ().text = Mathf.Round (GameScore).ToString ();
						GameObject.Find ("GemsValue").GetComponent<UILabel> ().text = CointCollect.ToString ();
						GameObject.Find ("DistanceValue").GetComponent<UILabel> ().text = Mathf.Round (Distance).ToString ();
						data.UpdateData ("TotalDistance", (int)Distance, 1);
						data.UpdateData ("TotalCoins", CointCollect, 1);
						data.UpdateData ("CoinLeft", CointCollect, 1);
						data.UpdateData ("LongestRun", (int)Distance, 2);
						data.UpdateData ("MostCoin", CointCollect, 2);
						data.UpdateData ("HighestScore", (int)Mathf.Round (GameScore), 2);
			}
	
			public void reset ()
			{
						// Returns the player to (0, 2.5, -5) facing 0, restarts the run timer and
						// path generator and zeroes counters; GameOver is looked up with Find,
						// which sees only active objects.
						print ("RESET");
						transform.position = new Vector3 (0f, 2.5f, -5f);
						transform.rotation = Quaternion.identity;

						defaultRunSpeed = 21f;
						runDirection = 0;
						runSpeed = defaultRunSpeed;
						ExitPrompt = false;
			
						con.resetGame ();
						StartTime = Time.time;
			
						Distance = 0f;
						DistanceWithoutGems = 0f;
						GameScore = 0f;
						powerBarMultiplyer = 1;
						CointCollect = 0;
						PumpkinCollect = 0;
						pathGenTime = Time.time;
						cave = false;
						sliding = false;
						revivePumpkin = 5;
						GameOverUI = false;
						dead = false;
						GameObject.Find ("GameOver").SetActive (false);
						activateScreen ("GamePlay");
						GameObject.Find ("Main Camera").GetComponent<GoogleMobileAdsDemoScript> ().cnt = 1;
						allAudios [12].volume = 0;
						vol = 0;
						allAudios [12].pitch = 0.5f;
						pitch = 0.5f;
			}

			private void PowerReset ()
			{
						// Plays the pickup sound and removes any bonus objects with these names.
						allAudios [1].Play ();
						if (GameObject.Find ("SheildBonus") != null) {
								Destroy (GameObject.Find ("SheildBonus").gameObject);
						}
						if (GameObject.Find ("BroomBonus") != null) {
								Destroy (GameObject.Find ("BroomBonus").gameObject);
						}
						if (GameObject.Find ("MagnetBonus") != null) {
								Destroy (GameObject.Find ("MagnetBonus").gameObject);
						}
						if (GameObject.Find ("DoubleCoinBonus") != null) {
								Destroy (GameObject.Find ("DoubleCoinBonus").gameObject);
						}
			}
	
			public void GemsTimeMagnet ()
			{
						GemsTime = Time.time;
			}
	
			public int getRunDirection ()
			{
						// Returns the accumulated heading, which can exceed 360: right, right,
						// left gives 90 + 90 + 270 = 450, so % 360 is needed for the facing.
						return runDirection;
			}
	
			public void addNewGroundWidth (float x)
			{
						groundWidth.Enqueue (x);
			}
	
			public void updateCurrentGround ()
			{
						// Takes the oldest queued width; Queue.Dequeue throws
						// InvalidOperationException once every added width has been taken.
						currentWidth = groundWidth.Dequeue ();
			}
			void activateScreen (String name)
			{
						// Searches all children, inactive ones included, because GameObject.Find
						// cannot see inactive objects; only the first match is activated and
						// nothing is deactivated.
						Transform[] components = GameObject.Find ("UI Root (3D)").GetComponentsInChildren<Transform> (true);
						foreach (Transform comp in components) {
								if (comp.name == name) {
										comp.gameObject.SetActive (true);
										break;
								}
						}
			}
			void ObjectiveUpdate ()
			{
						// Fills slots 1 to 6 from stored keys O1 to O6 and counts those already
						// done; Start calls it once, so the count stays fixed during the run.
						for (int i=1; i<=ObjectiveVariavles.Length; i++) {
								Objectives [i] = false;
								if (data.getData (ObjectiveVariavles [i - 1]) > 0) {
										Objectives [i] = true;
										objecticeCompplete += 1;
								}
						}
			}
			/// <summary>
			/// Objectives already stored when the run began; the O5 check needs at least five.
			/// </summary>
			int objecticeCompplete = 0;
			void Objective ()
			{
						// Each objective fires at most once per run, showing its screen and
						// storing it; O4 needs Distance between 600 and 750 when checked.
						if (!Objectives [1] && Distance >= 1000) {
								Objectives [1] = true;
								activateScreen ("O1");
								data.UpdateData ("O1", 1, 1);
						}
						if (!Objectives [6] && Distance >= 2000) {
								Objectives [6] = true;
								activateScreen ("O6");
								data.UpdateData ("O6", 1, 1);
						}
						if (!Objectives [2] && DistanceWithoutGems >= 500) {
								Objectives [2] = true;
								activateScreen ("O2");
								data.UpdateData ("O2", 1, 1);
						}
						if (!Objectives [3] && DistanceWithoutGems >= 1000) {
								Objectives [3] = true;
								activateScreen ("O3");
								data.UpdateData ("O3", 1, 1);
						}
						if (!Objectives [4] && Distance >= 600 && Distance <= 750) {
								Objectives [4] = true;
								activateScreen ("O4");
								data.UpdateData ("O4", 1, 1);
						}
						if (!Objectives [5] && objecticeCompplete >= 5) {
								Objectives [5] = true;
								activateScreen ("O5");
								data.UpdateData ("O5", 1, 1);
						}
			}
			public void ObjectiveDisable (String s)
			{
						// GameObject.Find sees only active objects, so s must name one currently
						// shown.
						GameObject.Find (s).SetActive (false);
			}

			public void setPowerBar ()
			{
						// Each coin adds 0.04, so about 25 coins fill the bar. A full bar resets
						// and awards 1000 times the multiplier (1000, then 2000, then 3000), the
						// label showing that award for 0.3 s.
						GameObject.Find ("Power").GetComponent<UIScrollBar> ().barSize += 0.04f;
						if (GameObject.Find ("Power").GetComponent<UIScrollBar> ().barSize >= 1.0f) {
								GameObject.Find ("Power").GetComponent<UIScrollBar> ().barSize = 0.0f;
								GameScore += (1000 * powerBarMultiplyer);
								powerBarMultiplyer++;
								activateScreen ("PowerbarScore");
								GameObject.Find ("PowerbarScoreValue").GetComponent<UILabel> ().text = (1000 * (powerBarMultiplyer - 1)).ToString ();
								Invoke ("onPowerBarScoreComplete", 0.3f);
						}
			}

			public void onPowerBarScoreComplete ()
			{
						if (GameObject.Find ("PowerbarScore")) {
								GameObject.Find ("PowerbarScore").SetActive (false);
						}
			}

			public void setScore (string str)
			{
						if (GameObject.Find ("ScoreValueGP")) {
								GameObject.Find ("ScoreValueGP").GetComponent<UILabel> ().text = str;
						}
			}
	
			public void setCoin (string str)
			{
				if (GameObject.Find ("GemsValueGP")) {
						GameObject.Find ("GemsValueGP").GetComponent<UILabel> ().text = str;
				}
			}
			public void setDistance (string str)
			{
				if (GameObject.Find ("DistanceValueGP")) {
						GameObject.Find ("DistanceValueGP").GetComponent<UILabel> ().text = str;
				}
			}

			public void CountDown ()
			{
						// Shows 3 at once; Invoke calls at 1, 2 and 3 s show 2 and 1, then hide
						// CountDown once PauseCount has fallen below 1.
						PauseCount = 3;

						activateScreen ("CountDown");
						CountDownShow ();
						for (int i = 1; i < 4; i++) {	
								Invoke ("CountDownShow", i);
						}
			}

			private int PauseCount;

			public void CountDownShow ()
			{
						if (PauseCount < 1) {
								GameObject.Find ("CountDown").SetActive (false);
						} else {
								GameObject.Find ("CountLabel").GetComponent<UILabel> ().text = PauseCount.ToString ();
						}
						PauseCount--;
			}
}
