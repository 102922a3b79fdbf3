/*
 * Drives close-range fighting between the player and up to fifteen enemies held in Enemies, with
 * most state kept in static fields that other scripts read and write. Each Update copies the
 * current target's distance from distanceMeter, chosen by DetectEnemyNum.enemyTag. Each enemy
 * within disValue2 stops its charterscript2 movement and walks toward the player until it reaches
 * disValue. Inside disValue the target repeats enemyAction, which hurts the player through
 * playerReact. btn_Punch and btn_Kick cancel a pending strike and start enemyReact to count hits,
 * and when enemyLifeCount reaches 3, enemyDeath removes the target and resets the tag to slot 1.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class enemyDetector : MonoBehaviour
{
	/// <summary>
	/// Only this object's Animation and position are used: the punch1, punch4, react2 and idle1
	/// clips play on it, and chasing enemies move toward its position.
	/// </summary>
	public GameObject player;
	public GameObject enemy;
	public GameObject emptyObj;
	public GameObject particleCube;
	public Image playerHealthbar;
	public Text target;

	[HideInInspector]
	public static float playerMinHealt = 1f;
	/// <summary>
	/// True while no enemy strike may run. Each punch or kick sets it, and so does the end of
	/// enemyAction. enemyReact and playerReact clear it when they finish, and Update stops
	/// enemyAction every frame it is true.
	/// </summary>
	[HideInInspector]
	public static bool enemyCanAct;
	/// <summary>
	/// Lets only one enemyReact run at a time. A counted punch or kick clears it, and enemyReact
	/// sets it again 2.15 s later (0.15 + 1 + 1).
	/// </summary>
	[HideInInspector]
	public static bool canPunch = true;
    [HideInInspector]
	public static bool canPunch2 = true;
	[HideInInspector]
	public static bool isPoliceActivated;
	[HideInInspector]
	public static bool isPoliceDead;
	/// <summary>
	/// Set by every punch or kick press; here only Start clears it.
	/// </summary>
	[HideInInspector]
	public static bool aniController = false;
	/// <summary>
	/// disCheckN is true while enemy N (Enemies[N-1]) is being chased. It lets the release branch
	/// in Update run only once when that enemy moves beyond disValue2 + 1.
	/// </summary>
	[HideInInspector]
	public static bool disCheck1 = false;
	[HideInInspector]
	public static bool disCheck2 = false;
	[HideInInspector]
	public static bool disCheck3 = false;
	[HideInInspector]
	public static bool disCheck4 = false;
	[HideInInspector]
	public static bool disCheck5 = false;
	[HideInInspector]
	public static bool disCheck6 = false;
	[HideInInspector]
	public static bool disCheck7 = false;
	[HideInInspector]
	public static bool disCheck8 = false;
	[HideInInspector]
	public static bool disCheck9 = false;
	[HideInInspector]
	public static bool disCheck10 = false;
	[HideInInspector]
	public static bool disCheck11 = false;
	[HideInInspector]
	public static bool disCheck12 = false;
	[HideInInspector]
	public static bool disCheck13 = false;
	[HideInInspector]
	public static bool disCheck14 = false;
	[HideInInspector]
	public static bool disCheck15 = false;
	/// <summary>
	/// CheckN records that this object has already turned toward enemy N since that enemy came
	/// inside disValue, so LookAt runs once per approach instead of every frame. It clears when the
	/// enemy is back outside disValue.
	/// </summary>
	[HideInInspector]
	public static bool Check1 = false;
	[HideInInspector]
	public static bool Check2 = false;
	[HideInInspector]
	public static bool Check3 = false;
	[HideInInspector]
	public static bool Check4 = false;
	[HideInInspector]
	public static bool Check5 = false;
	[HideInInspector]
	public static bool Check6 = false;
	[HideInInspector]
	public static bool Check7 = false;
	[HideInInspector]
	public static bool Check8 = false;
	[HideInInspector]
	public static bool Check9 = false;
	[HideInInspector]
	public static bool Check10 = false;
	[HideInInspector]
	public static bool Check11 = false;
	[HideInInspector]
	public static bool Check12 = false;
	[HideInInspector]
	public static bool Check13 = false;
	[HideInInspector]
	public static bool Check14 = false;
	[HideInInspector]
	public static bool Check15 = false;

	public GameObject chunks;
	public GameObject effect;

	public bool isRobot;
	/// <summary>
	/// Distance of the current target, copied each Update from distanceMeter.distance1 to
	/// distance15 according to DetectEnemyNum.enemyTag. A tag outside 1 to 15 keeps the previous
	/// value.
	/// </summary>
	[HideInInspector]
	public static float distance;
	/// <summary>
	/// Striking range: inside it the enemy stops walking and enemyAction may start, and a punch or
	/// kick only counts as a hit at or below it.
	/// </summary>
	[HideInInspector]
	public static float disValue;
	/// <summary>
	/// Chase range. An enemy is only released once it is past disValue2 + 1, so for a non-robot
	/// (disValue2 = 5) an enemy at 5.5 keeps whatever state it already has.
	/// </summary>
	[HideInInspector]
	public static float disValue2;
	/// <summary>
	/// Hits landed on the current target, raised by enemyReact. Values 1 and 2 recolour one part
	/// each, 3 kills the target, and Update resets the count to 0 whenever the target is outside
	/// striking range.
	/// </summary>
	[HideInInspector]
	public static int enemyLifeCount;
	AudioSource audio;
	// True from the start of an enemyAction until Update stops it, so only one strike runs at a time.
	bool isEnemyActing;

	/// <summary>
	/// Slot N-1 holds the enemy that enemyTag N and distanceMeter.distanceN refer to. Update reads
	/// indexes 0 to 14 every frame, so the array needs at least 15 entries. An empty or destroyed
	/// slot tests false and is skipped.
	/// </summary>
	public GameObject[] Enemies = new GameObject[0];

	/// <summary>
	/// Put on the next part of the current target at each of the first two hit stages, so the hit
	/// count can be seen.
	/// </summary>
	public Material newMaterial;
	public AudioClip reactSound;
	public AudioClip punchSound;
	public AudioClip deathSound;



    /// <summary>
    /// Static fields keep their values across scene loads, so every instance puts the shared flags
    /// back to their starting state here.
    /// </summary>
    void Start()
	{
		playerMinHealt = 1f;



		// Every sound in this class is played through PlayOneShot on this AudioSource, so the
		// object needs one.
		audio = GetComponent<AudioSource>();



		// Robots get a longer reach, striking at 5 and chasing from 20. Other enemies strike at
		// 1.5 and chase from 5.
		if (isRobot) {
			disValue = 5f;
			disValue2 = 20;
		} else {
			disValue = 1.5f;
			disValue2 = 5f;
		}

		isPoliceDead = false;
		isPoliceActivated = false;	
		canPunch = true;
        canPunch2 = false;
		enemyCanAct = false;
		enemyLifeCount = 0;
		aniController = false;
		disCheck1 = false;
		disCheck2 = false;
		disCheck3 = false;
		disCheck4 = false;
		disCheck5 = false;
		disCheck6 = false;
		disCheck7 = false;
		disCheck8 = false;
		disCheck9 = false;
		disCheck10 = false;
		disCheck11 = false;
		disCheck12 = false;
		disCheck13 = false;
		disCheck14 = false;
		disCheck15 = false;
		Check1 = false;
		Check2 = false;
		Check3 = false;
		Check4 = false;
		Check5 = false;
		Check6 = false;
		Check7 = false;
		Check8 = false;
		Check9 = false;
		Check10 = false;
		Check11 = false;
		Check12 = false;
		Check13 = false;
		Check14 = false;
		Check15 = false;
		distance = 30f;
	}

	
	/// <summary>
	/// Runs three stages each frame. It picks the current target's distance, then updates the chase
	/// state of all fifteen slots, then runs the strike and hit-count logic for the current target
	/// only.
	/// </summary>
	void Update()
	{
				// enemyTag is 1-based. For example, tag 3 copies distanceMeter.distance3, and the
				// hit logic below then uses Enemies[2].
				if (DetectEnemyNum.enemyTag == 1) {
						distance = distanceMeter.distance1;
				}
				if (DetectEnemyNum.enemyTag == 2) {
						distance = distanceMeter.distance2;
				}
				if (DetectEnemyNum.enemyTag == 3) {
						distance = distanceMeter.distance3;
				}
				if (DetectEnemyNum.enemyTag == 4) {
						distance = distanceMeter.distance4;
				}
				if (DetectEnemyNum.enemyTag == 5) {
						distance = distanceMeter.distance5;
				}
				if (DetectEnemyNum.enemyTag == 6) {
						distance = distanceMeter.distance6;
				}
				if (DetectEnemyNum.enemyTag == 7) {
						distance = distanceMeter.distance7;
				}
				if (DetectEnemyNum.enemyTag == 8) {
						distance = distanceMeter.distance8;
				}
				if (DetectEnemyNum.enemyTag == 9) {
						distance = distanceMeter.distance9;
				}
				if (DetectEnemyNum.enemyTag == 10) {
						distance = distanceMeter.distance10;
				}
				if (DetectEnemyNum.enemyTag == 11) {
						distance = distanceMeter.distance11;
				}
				if (DetectEnemyNum.enemyTag == 12) {
						distance = distanceMeter.distance12;
				}
				if (DetectEnemyNum.enemyTag == 13) {
						distance = distanceMeter.distance13;
				}
				if (DetectEnemyNum.enemyTag == 14) {
						distance = distanceMeter.distance14;
				}
				if (DetectEnemyNum.enemyTag == 15) {
						distance = distanceMeter.distance15;
				}

		// The same pattern repeats for every slot. Inside disValue2 the enemy uses LookAtTarget
		// instead of charterscript2 and walks toward the player until disValue; once past
		// disValue2 + 1 it is handed back to charterscript2.
		if(Enemies[0])
			{
				if(distanceMeter.distance1 <= disValue2)
				{
					disCheck1 = true;
					Enemies[0].GetComponent<LookAtTarget>().enabled = true;
					Enemies[0].GetComponent<charterscript2>().enabled = false;
					// Inside striking range the enemy stands still, and this object turns to face
					// it once per approach, guarded by Check1.
					if (distanceMeter.distance1 < disValue) 
					{	
										if(!Check1)
										{
											Check1 = true;
											transform.LookAt(Enemies[0].transform.position);
										}
										Enemies[0].GetComponent<Animation>().Stop("walk2");

					}
					else {
										// Between disValue and disValue2 the enemy moves a fixed
										// 0.05 units toward the player per Update call. Clearing
										// Check1 lets the turn happen again on the next approach.
										Check1 = false;
										Enemies[0].GetComponent<Animation>().CrossFade("walk2");
										Enemies[0].transform.position = Vector3.MoveTowards(Enemies[0].transform.position, player.transform.position, 0.05f);
					}
				}
				else if(distanceMeter.distance1 > (disValue2 + 1f) && disCheck1)
				{
					// This branch runs only once per exit because disCheck1 is cleared here. The
					// 1-unit gap above disValue2 stops an enemy on the boundary from switching
					// state every frame.
					disCheck1 = false;
					print("out of the range.....!");
					Enemies[0].GetComponent<LookAtTarget>().enabled = false;
					Enemies[0].GetComponent<charterscript2>().enabled = true;
					Enemies[0].GetComponent<Animation>().CrossFade("walk2");
				}
			}

		// Slots 1 to 14 repeat the block above, each with its own distanceMeter field and its own
		// disCheck and Check pair.
		if(Enemies[1])
		{
			if(distanceMeter.distance2 <= disValue2)
			{
				disCheck2 = true;
				Enemies[1].GetComponent<LookAtTarget>().enabled = true;
				Enemies[1].GetComponent<charterscript2>().enabled = false;
				if (distanceMeter.distance2 < disValue) 
				{	
					if(!Check2)
					{
						Check2 = true;
						transform.LookAt(Enemies[1].transform.position);
					}
					Enemies[1].GetComponent<Animation>().Stop("walk2");
					
				}
				else {
					Check2 = false;
					Enemies[1].GetComponent<Animation>().CrossFade("walk2");
					Enemies[1].transform.position = Vector3.MoveTowards(Enemies[1].transform.position, player.transform.position, 0.05f);
				}
			}
			else if(distanceMeter.distance2 > (disValue2 + 1f) && disCheck2)
			{
				disCheck2 = false;
				print("out of the range.....!");
				Enemies[1].GetComponent<LookAtTarget>().enabled = false;
				Enemies[1].GetComponent<charterscript2>().enabled = true;
				Enemies[1].GetComponent<Animation>().CrossFade("walk2");
			}
		}

		if(Enemies[2])
		{
			if(distanceMeter.distance3 <= disValue2)
			{
				disCheck3 = true;
				Enemies[2].GetComponent<LookAtTarget>().enabled = true;
				Enemies[2].GetComponent<charterscript2>().enabled = false;
				if (distanceMeter.distance3 < disValue) 
				{	
					if(!Check3)
					{
						Check3 = true;
						transform.LookAt(Enemies[2].transform.position);
					}
					Enemies[2].GetComponent<Animation>().Stop("walk2");
					
				}
				else {
					Check3 = false;
					Enemies[2].GetComponent<Animation>().CrossFade("walk2");
					Enemies[2].transform.position = Vector3.MoveTowards(Enemies[2].transform.position, player.transform.position, 0.05f);
				}
			}
			else if(distanceMeter.distance3 > (disValue2 + 1f) && disCheck3)
			{
				disCheck3 = false;
				print("out of the range.....!");
				Enemies[2].GetComponent<LookAtTarget>().enabled = false;
				Enemies[2].GetComponent<charterscript2>().enabled = true;
				Enemies[2].GetComponent<Animation>().CrossFade("walk2");
			}
		}

		if(Enemies[3])
		{
			if(distanceMeter.distance4 <= disValue2)
			{
				disCheck4 = true;
				Enemies[3].GetComponent<LookAtTarget>().enabled = true;
				Enemies[3].GetComponent<charterscript2>().enabled = false;
				if (distanceMeter.distance4 < disValue) 
				{	
					if(!Check4)
					{
						Check4 = true;
						transform.LookAt(Enemies[3].transform.position);
					}
					Enemies[3].GetComponent<Animation>().Stop("walk2");
					
				}
				else {
					Check4 = false;
					Enemies[3].GetComponent<Animation>().CrossFade("walk2");
					Enemies[3].transform.position = Vector3.MoveTowards(Enemies[3].transform.position, player.transform.position, 0.05f);
				}
			}
			else if(distanceMeter.distance4 > (disValue2 + 1f) && disCheck4)
			{
				disCheck4 = false;
				print("out of the range.....!");
				Enemies[3].GetComponent<LookAtTarget>().enabled = false;
				Enemies[3].GetComponent<charterscript2>().enabled = true;
				Enemies[3].GetComponent<Animation>().CrossFade("walk2");
			}
		}

		if(Enemies[4])
		{
			if(distanceMeter.distance5 <= disValue2)
			{
				disCheck5 = true;
				Enemies[4].GetComponent<LookAtTarget>().enabled = true;
				Enemies[4].GetComponent<charterscript2>().enabled = false;
				if (distanceMeter.distance5 < disValue) 
				{	
					if(!Check5)
					{
						Check5 = true;
						transform.LookAt(Enemies[4].transform.position);
					}
					Enemies[4].GetComponent<Animation>().Stop("walk2");
					
				}
				else {
					Check5 = false;
					Enemies[4].GetComponent<Animation>().CrossFade("walk2");
					Enemies[4].transform.position = Vector3.MoveTowards(Enemies[4].transform.position, player.transform.position, 0.05f);
				}
			}
			else if(distanceMeter.distance5 > (disValue2 + 1f) && disCheck5)
			{
				disCheck5 = false;
				print("out of the range.....!");
				Enemies[4].GetComponent<LookAtTarget>().enabled = false;
				Enemies[4].GetComponent<charterscript2>().enabled = true;
				Enemies[4].GetComponent<Animation>().CrossFade("walk2");
			}
		}

		if(Enemies[5])
		{
			if(distanceMeter.distance6 <= disValue2)
			{
				disCheck6 = true;
				Enemies[5].GetComponent<LookAtTarget>().enabled = true;
				Enemies[5].GetComponent<charterscript2>().enabled = false;
				if (distanceMeter.distance6 < disValue) 
				{	
					if(!Check6)
					{
						Check6 = true;
						transform.LookAt(Enemies[5].transform.position);
					}
					Enemies[5].GetComponent<Animation>().Stop("walk2");
					
				}
				else {
					Check6 = false;
					Enemies[5].GetComponent<Animation>().CrossFade("walk2");
					Enemies[5].transform.position = Vector3.MoveTowards(Enemies[5].transform.position, player.transform.position, 0.05f);
				}
			}
			else if(distanceMeter.distance6 > (disValue2 + 1f) && disCheck6)
			{
				disCheck6 = false;
				print("out of the range.....!");
				Enemies[5].GetComponent<LookAtTarget>().enabled = false;
				Enemies[5].GetComponent<charterscript2>().enabled = true;
				Enemies[5].GetComponent<Animation>().CrossFade("walk2");
			}
		}

		if(Enemies[6])
		{
			if(distanceMeter.distance7 <= disValue2)
			{
				disCheck7 = true;
				Enemies[6].GetComponent<LookAtTarget>().enabled = true;
				Enemies[6].GetComponent<charterscript2>().enabled = false;
				if (distanceMeter.distance7 < disValue) 
				{	
					if(!Check7)
					{
						Check7 = true;
						transform.LookAt(Enemies[6].transform.position);
					}
					Enemies[6].GetComponent<Animation>().Stop("walk2");
					
				}
				else {
					Check7 = false;
					Enemies[6].GetComponent<Animation>().CrossFade("walk2");
		
					Enemies[6].transform.position = Vector3.MoveTowards(Enemies[6].transform.position, player.transform.position, 0.05f);
				}
			}
			else if(distanceMeter.distance7 > (disValue2 + 1f) && disCheck7)
			{
				disCheck7 = false;
				print("out of the range.....!");
				Enemies[6].GetComponent<LookAtTarget>().enabled = false;
				Enemies[6].GetComponent<charterscript2>().enabled = true;
				Enemies[6].GetComponent<Animation>().CrossFade("walk2");
			}
		}

		if(Enemies[7])
		{
			if(distanceMeter.distance8 <= disValue2)
			{
				disCheck8 = true;
				Enemies[7].GetComponent<LookAtTarget>().enabled = true;
				Enemies[7].GetComponent<charterscript2>().enabled = false;
				if (distanceMeter.distance8 < disValue) 
				{	
					if(!Check8)
					{
						Check8 = true;
						transform.LookAt(Enemies[7].transform.position);
					}
					Enemies[7].GetComponent<Animation>().Stop("walk2");
					
				}
				else {
					Check8 = false;
					Enemies[7].GetComponent<Animation>().CrossFade("walk2");
					Enemies[7].transform.position = Vector3.MoveTowards(Enemies[7].transform.position, player.transform.position, 0.05f);
				}
			}
			else if(distanceMeter.distance8 > (disValue2 + 1f) && disCheck8)
			{
				disCheck8 = false;
				print("out of the range.....!");
				Enemies[7].GetComponent<LookAtTarget>().enabled = false;
				Enemies[7].GetComponent<charterscript2>().enabled = true;
				Enemies[7].GetComponent<Animation>().CrossFade("walk2");
			}
		}

		if(Enemies[8])
		{
			if(distanceMeter.distance9 <= disValue2)
			{
				disCheck9 = true;
				Enemies[8].GetComponent<LookAtTarget>().enabled = true;
				Enemies[8].GetComponent<charterscript2>().enabled = false;
				if (distanceMeter.distance9 < disValue) 
				{	
					if(!Check9)
					{
						Check9 = true;
						transform.LookAt(Enemies[8].transform.position);
					}
					Enemies[8].GetComponent<Animation>().Stop("walk2");
					
				}
				else {
					Check9 = false;
					Enemies[8].GetComponent<Animation>().CrossFade("walk2");
					Enemies[8].transform.position = Vector3.MoveTowards(Enemies[8].transform.position, player.transform.position, 0.05f);
				}
			}
			else if(distanceMeter.distance9 > (disValue2 + 1f) && disCheck9)
			{
				disCheck9 = false;
				print("out of the range.....!");
				Enemies[8].GetComponent<LookAtTarget>().enabled = false;
				Enemies[8].GetComponent<charterscript2>().enabled = true;
				Enemies[8].GetComponent<Animation>().CrossFade("walk2");
			}
		}

		if(Enemies[9])
		{
			if(distanceMeter.distance10 <= disValue2)
			{
				disCheck10 = true;
				Enemies[9].GetComponent<LookAtTarget>().enabled = true;
				Enemies[9].GetComponent<charterscript2>().enabled = false;
				if (distanceMeter.distance10 < disValue) 
				{	
					if(!Check10)
					{
						Check10 = true;
						transform.LookAt(Enemies[9].transform.position);
					}
					Enemies[9].GetComponent<Animation>().Stop("walk2");
					
				}
				else {
					Check10 = false;
					Enemies[9].GetComponent<Animation>().CrossFade("walk2");
					Enemies[9].transform.position = Vector3.MoveTowards(Enemies[9].transform.position, player.transform.position, 0.05f);
				}
			}
			else if(distanceMeter.distance10 > (disValue2 + 1f) && disCheck10)
			{
				disCheck10 = false;
				print("out of the range.....!");
				Enemies[9].GetComponent<LookAtTarget>().enabled = false;
				Enemies[9].GetComponent<charterscript2>().enabled = true;
				Enemies[9].GetComponent<Animation>().CrossFade("walk2");
			}
		}

		if(Enemies[10])
		{
			if(distanceMeter.distance11 <= disValue2)
			{
				disCheck11 = true;
				Enemies[10].GetComponent<LookAtTarget>().enabled = true;
				Enemies[10].GetComponent<charterscript2>().enabled = false;
				if (distanceMeter.distance11 < disValue) 
				{	
					if(!Check11)
					{
						Check11 = true;
						transform.LookAt(Enemies[10].transform.position);
					}
					Enemies[10].GetComponent<Animation>().Stop("walk2");
					
				}
				else {
					Check11 = false;
					Enemies[10].GetComponent<Animation>().CrossFade("walk2");
					Enemies[10].transform.position = Vector3.MoveTowards(Enemies[10].transform.position, player.transform.position, 0.05f);
				}
			}
			else if(distanceMeter.distance11 > (disValue2 + 1f) && disCheck11)
			{
				disCheck11 = false;
				print("out of the range.....!");
				Enemies[10].GetComponent<LookAtTarget>().enabled = false;
				Enemies[10].GetComponent<charterscript2>().enabled = true;
				Enemies[10].GetComponent<Animation>().CrossFade("walk2");
			}
		}

		if(Enemies[11])
		{
			if(distanceMeter.distance12 <= disValue2)
			{
				disCheck12 = true;
				Enemies[11].GetComponent<LookAtTarget>().enabled = true;
				Enemies[11].GetComponent<charterscript2>().enabled = false;
				if (distanceMeter.distance12 < disValue) 
				{	
					if(!Check12)
					{
						Check12 = true;
						transform.LookAt(Enemies[11].transform.position);
					}
					Enemies[11].GetComponent<Animation>().Stop("walk2");
					
				}
				else {
					Check12 = false;
					Enemies[11].GetComponent<Animation>().CrossFade("walk2");
					Enemies[11].transform.position = Vector3.MoveTowards(Enemies[11].transform.position, player.transform.position, 0.05f);
				}
			}
			else if(distanceMeter.distance12 > (disValue2 + 1f) && disCheck12)
			{
				disCheck12 = false;
				print("out of the range.....!");
				Enemies[11].GetComponent<LookAtTarget>().enabled = false;
				Enemies[11].GetComponent<charterscript2>().enabled = true;
				Enemies[11].GetComponent<Animation>().CrossFade("walk2");
			}
		}

		if(Enemies[12])
		{
			if(distanceMeter.distance13 <= disValue2)
			{
				disCheck13 = true;
				Enemies[12].GetComponent<LookAtTarget>().enabled = true;
				Enemies[12].GetComponent<charterscript2>().enabled = false;
				if (distanceMeter.distance13 < disValue) 
				{	
					if(!Check13)
					{
						Check13 = true;
						transform.LookAt(Enemies[12].transform.position);
					}
					Enemies[12].GetComponent<Animation>().Stop("walk2");
					
				}
				else {
					Check13 = false;
					Enemies[12].GetComponent<Animation>().CrossFade("walk2");
					Enemies[12].transform.position = Vector3.MoveTowards(Enemies[12].transform.position, player.transform.position, 0.05f);
				}
			}
			else if(distanceMeter.distance13 > (disValue2 + 1f) && disCheck13)
			{
				disCheck13 = false;
				print("out of the range.....!");
				Enemies[12].GetComponent<LookAtTarget>().enabled = false;
				Enemies[12].GetComponent<charterscript2>().enabled = true;
				Enemies[12].GetComponent<Animation>().CrossFade("walk2");
			}
		}


		if(Enemies[13])
		{
			if(distanceMeter.distance14 <= disValue2)
			{
				disCheck14 = true;
				Enemies[13].GetComponent<LookAtTarget>().enabled = true;
				Enemies[13].GetComponent<charterscript2>().enabled = false;
				if (distanceMeter.distance14 < disValue) 
				{	
					if(!Check14)
					{
						Check14 = true;
						transform.LookAt(Enemies[13].transform.position);
					}
					Enemies[13].GetComponent<Animation>().Stop("walk2");
					
				}
				else {
					Check14 = false;
					Enemies[13].GetComponent<Animation>().CrossFade("walk2");
					Enemies[13].transform.position = Vector3.MoveTowards(Enemies[13].transform.position, player.transform.position, 0.05f);
				}
			}
			else if(distanceMeter.distance14 > (disValue2 + 1f) && disCheck14)
			{
				disCheck14 = false;
				print("out of the range.....!");
				Enemies[13].GetComponent<LookAtTarget>().enabled = false;
				Enemies[13].GetComponent<charterscript2>().enabled = true;
				Enemies[13].GetComponent<Animation>().CrossFade("walk2");
			}
		}


		if(Enemies[14])
		{
			if(distanceMeter.distance15 <= disValue2)
			{
				disCheck15 = true;
				Enemies[14].GetComponent<LookAtTarget>().enabled = true;
				Enemies[14].GetComponent<charterscript2>().enabled = false;
				if (distanceMeter.distance15 < disValue) 
				{	
					if(!Check15)
					{
						Check15 = true;
						transform.LookAt(Enemies[14].transform.position);
					}
					Enemies[14].GetComponent<Animation>().Stop("walk2");
					
				}
				else {
					Check15 = false;
					Enemies[14].GetComponent<Animation>().CrossFade("walk2");
					Enemies[14].transform.position = Vector3.MoveTowards(Enemies[14].transform.position, player.transform.position, 0.05f);
				}
			}
			else if(distanceMeter.distance15 > (disValue2 + 1f) && disCheck15)
			{
				disCheck15 = false;
				print("out of the range.....!");
				Enemies[14].GetComponent<LookAtTarget>().enabled = false;
				Enemies[14].GetComponent<charterscript2>().enabled = true;
				Enemies[14].GetComponent<Animation>().CrossFade("walk2");
			}
		}


				// Leaving striking range cancels everything in progress. The hit count goes back
				// to 0, and StopAllCoroutines ends any strike, reaction or death coroutine running
				// on this component.
				if (distance >= disValue) {
						enemyCanAct = false;
						enemyLifeCount = 0;
						StopAllCoroutines ();
						isEnemyActing = false;
						DetectEnemyNum.anicontroller = true;
				}

				// The next enemy strike starts only when none is running and no punch or reaction
				// has set enemyCanAct. While enemyCanAct stays true, the else branch stops the
				// strike and clears isEnemyActing, so a new strike can begin as soon as the flag
				// drops.
				if (enemyCanAct == false && distance < disValue && !isEnemyActing) {
						isEnemyActing = true;
						StartCoroutine ("enemyAction");
				} else if (enemyCanAct == true) {
						isEnemyActing = false;
						StopCoroutine ("enemyAction");
				}

				// Hit stages for the current target. enemyTag must be between 1 and 15 here, or
				// the index falls outside the array.
				if (Enemies [DetectEnemyNum.enemyTag - 1]) {
						// The stages cascade within one frame. If the part for a stage tests
						// false, the count moves on, so stage 3 can be reached in the same Update.
						// While the count stays at 1 or 2, the material is reassigned every frame.
						if (enemyLifeCount == 1) {
								if (Enemies [DetectEnemyNum.enemyTag - 1].transform.GetChild (0).transform.GetChild (0).gameObject) {
					Enemies [DetectEnemyNum.enemyTag - 1].transform.GetChild (0).transform.GetChild (0).GetComponent<MeshRenderer> ().material = newMaterial;
								} else {
										enemyLifeCount = 2;
								}
						}
						if (enemyLifeCount == 2) {
								if (Enemies [DetectEnemyNum.enemyTag - 1].transform.GetChild (0).transform.GetChild (1).gameObject) {
					Enemies [DetectEnemyNum.enemyTag - 1].transform.GetChild (0).transform.GetChild (1).GetComponent<MeshRenderer> ().material = newMaterial;
								} else {
										enemyLifeCount = 3;
								}
						}
						// Stage 3 kills the target. Setting enemyCanAct stops a new enemyAction
						// from starting, the first child is hidden, and pending reaction and
						// strike coroutines stop before enemyDeath runs.
						if (enemyLifeCount == 3) {
								PlayerDetector.distance = disValue2;
								enemyLifeCount = 0;
								StopCoroutine ("enemyReact");
								enemyCanAct = true;
								Enemies [DetectEnemyNum.enemyTag - 1].transform.GetChild (0).gameObject.SetActive (false);
								StopCoroutine ("enemyReact");
								StopCoroutine ("enemyAction");
								StopCoroutine ("playerReact");
								StartCoroutine ("enemyDeath");
						}
				}



		
	}
	
	/// <summary>
	/// Called by the punch button. Every press plays the sound and punch1 and sets enemyCanAct, so
	/// Update stops a pending enemy strike even when no enemy is in reach. A hit is only counted
	/// when distance is at most disValue and canPunch allows it.
	/// </summary>
	public void btn_Punch(){
		print("Punch working....");
		aniController = true;


		// A car target adds to DetectEnemyNum.carCounter on every press, with no range or canPunch
		// check.
		if (DetectEnemyNum.isCar) {
						transform.LookAt(DetectEnemyNum.target.transform.position);
						DetectEnemyNum.carCounter++;
				}


		audio.PlayOneShot(punchSound);
		player.GetComponent<Animation>().CrossFade("punch1");
		enemyCanAct = true;
		// canPunch is cleared before enemyReact starts, so repeated presses during its 2.15 s add
		// no extra hits.
		if (distance <= disValue && canPunch == true) {
			canPunch = false;
			transform.LookAt(DetectEnemyNum.target.transform.position);
			player.GetComponent<Animation>().CrossFade ("punch1");
			StartCoroutine ("enemyReact");
		}
		
		print ("Punch working....");
	}


	/// <summary>
	/// Same flow as btn_Punch with the punch4 clip. Kicks and punches add to the same hit count.
	/// </summary>
	public void btn_Kick(){
		aniController = true;
		if (DetectEnemyNum.isCar) {
						transform.LookAt(DetectEnemyNum.target.transform.position);
						DetectEnemyNum.carCounter++;
				}


		audio.PlayOneShot(punchSound);
		player.GetComponent<Animation>().CrossFade("punch4");
		enemyCanAct = true;
		if (distance <= disValue && canPunch == true) {
			canPunch = false;
			transform.LookAt(DetectEnemyNum.target.transform.position);
			player.GetComponent<Animation>().CrossFade ("punch4");
			StartCoroutine ("enemyReact");
			print("distance = "+PlayerDetector.distance);
		}
		print ("Punch working....");
	}
	
	
	/// <summary>
	/// Counts the hit at once, so Update can act on it in the same frame, then plays the enemy's
	/// reaction. For a hit at t = 0, react1 plays at 0.15 s and idle2 at 1.15 s. At 2.15 s the
	/// coroutine clears enemyCanAct, so the enemy may strike again, and sets canPunch, so the next
	/// press counts.
	/// </summary>
	IEnumerator enemyReact(){
		enemyLifeCount++;
		yield return new WaitForSeconds (0.15f);
		audio.PlayOneShot(reactSound);
		Enemies[DetectEnemyNum.enemyTag - 1].GetComponent<Animation>().CrossFade("react1");

		yield return new WaitForSeconds(1f);
		Enemies[DetectEnemyNum.enemyTag - 1].GetComponent<Animation>().CrossFade("idle2");

		yield return new WaitForSeconds(1f);
		enemyCanAct = false;
		canPunch = true;
	}
	/// <summary>
	/// Plays one enemy strike: punch2 after 1 s, then 0.1 s later damage through playerReact,
	/// unless a press set enemyCanAct in between. Setting enemyCanAct at the end makes Update stop
	/// this coroutine and clear isEnemyActing. For a strike starting at 0, punch2 plays at 1,
	/// playerReact starts at 1.1, the flag clears at 2.3, and the next punch2 plays at 3.3.
	/// </summary>
	IEnumerator enemyAction(){

		yield return new WaitForSeconds (1f);
		audio.PlayOneShot(punchSound);
		Enemies [DetectEnemyNum.enemyTag - 1].GetComponent<Animation> ().CrossFade ("punch2");

		yield return new WaitForSeconds (0.1f);
		if (enemyCanAct == false) {
						StartCoroutine ("playerReact");
				} 
		enemyCanAct = true;
		
	}
	/// <summary>
	/// Takes 0.2 from TimeController.playerMinHealt before any animation. It then plays react2 at
	/// 0.1 s, the sound at 0.2 s, and idle1 at 1.2 s, where it clears enemyCanAct so the next
	/// enemyAction can start.
	/// </summary>
	IEnumerator playerReact(){
		TimeController.playerMinHealt -= 0.2f;

		yield return new WaitForSeconds (0.1f);
		player.GetComponent<Animation> ().CrossFade ("react2");
		
		yield return new WaitForSeconds (0.1f);
		audio.PlayOneShot(reactSound);
		
		yield return new WaitForSeconds(1f);
		player.GetComponent<Animation> ().CrossFade ("idle1");
		enemyCanAct = false;
		
	}

	/// <summary>
	/// Disables the dying enemy's distanceMeter and BoxCollider before anything else.
	/// TimeController.enemyCounter goes up once for each death.
	/// </summary>
	IEnumerator enemyDeath(){
		Enemies [DetectEnemyNum.enemyTag - 1].GetComponent<distanceMeter> ().enabled = false;
		Enemies [DetectEnemyNum.enemyTag - 1].GetComponent<BoxCollider> ().enabled = false;
		TimeController.enemyCounter++;
		// WaitForSeconds(0) still suspends until a later frame, so the death sound and death1
		// start one frame after the disables.
		yield return new WaitForSeconds (0);
		audio.PlayOneShot(deathSound);
		Enemies [DetectEnemyNum.enemyTag - 1].GetComponent<Animation> ().CrossFade ("death1");

		yield return new WaitForSeconds (2f);
		// After death1 has played for 2 s the enemy is destroyed, so its slot tests false from
		// then on and Update skips it. The target then returns to tag 1.
		Destroy (Enemies [DetectEnemyNum.enemyTag - 1].gameObject);
		DetectEnemyNum.enemyTag = 1;
		DetectEnemyNum.anicontroller = true;
		distance = disValue2;
	}
	
	/// <summary>
	/// Waits 3 s and does nothing else.
	/// </summary>
	IEnumerator delay(){
		yield return new WaitForSeconds (3f);
	}

	/// <summary>
	/// Waits 1 s of scaled time, then freezes the game with timeScale 0 and shows the success
	/// dialog from the GameDialogs on the object tagged MainCamera.
	/// </summary>
	IEnumerator levelComplete(){

		yield return new WaitForSeconds (1f);
		
		Time.timeScale = 0;
		GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Success();
		
	}
	
	/// <summary>
	/// Sets GameUI.soundoff, waits 0.5 s, shows the failure dialog, then freezes time. The wait
	/// must come before timeScale is set to 0, because WaitForSeconds counts scaled time and would
	/// never finish after that.
	/// </summary>
	IEnumerator lvlfailed(){
		
		GameUI.soundoff = 1;
		yield return new WaitForSeconds(.5f);
		GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Failed();
		Time.timeScale = 0;
	}
	
	public void btnReleased(){
		
	}


}
