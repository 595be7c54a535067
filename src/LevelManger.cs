/*
 * Sets up and runs one level of a hunting scene. Start reads the chosen level number from
 * PlayerPrefs, places one player clone at a random spot and spawns the level's starting predators
 * from the Dania prefabs. Update then, every frame, gathers all objects tagged Enemy into two
 * static arrays and starts attack waves through AfterTimeAttackLion, either when the AttackLion
 * preference is set or when the live count is low. On levels 5 to 10 it also adds one-off extra
 * predators when the FPSCamera's yaw crosses set angles. The ConfirmSpawn flags and the
 * AfterAssigen counter carry that state between frames, and Attack clears Enemy.NotAtack a second
 * after each extra spawn.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LevelManger : MonoBehaviour
{

	/// <summary>
	/// Static so other scripts can read it; Start sets it once from the "level" preference, and it
	/// picks every per-level branch in Start and Update.
	/// </summary>
	public static int assignlevel;
	public GameObject player;
	public GameObject GetPlayerClone;
	int AssigenDaniaAfter = 1;
	public GameObject GamePlayPanel;
	/// <summary>
	/// Candidate player spots per environment; Start indexes them with a value from 0 to 2, so each
	/// of these arrays needs at least three entries.
	/// </summary>
	public GameObject[] PlayerEnviromentPostion1;
	public GameObject[] PlayerEnviromentPostion2;
	public GameObject[] PlayerEnviromentPostion3;
	/// <summary>
	/// Predator spawn points; the starting loops read the first N entries, and Update's extra
	/// spawns read fixed indices up to 10 of DainaEnviromentPostion2.
	/// </summary>
	public Transform[] DainaEnviromentPostion1;
	public Transform[] DainaEnviromentPostion2;
	public Transform[] DainaEnviromentPostion3;

	/// <summary>
	/// Predator prefabs; int Random.Range(0, 2) yields only 0 or 1, so only the first two entries
	/// are ever picked at random.
	/// </summary>
	public GameObject[] Dania;

	/// <summary>
	/// Refilled every frame in Update with all objects tagged Enemy; its Length is the live
	/// predator count that the wave and extra-spawn checks compare against.
	/// </summary>
	public static GameObject[] Enemys;
	private int i;
	public GameObject[] clonelevel;
	/// <summary>
	/// Not assigned anywhere in this class, so it keeps its default of 0 and every spawn that
	/// indexes with it takes Dania[0].
	/// </summary>
	private int DainaAssigen;
	public Vector3 PlayerRotationobj;
	/// <summary>
	/// Counts the extra predators added by Update; Start resets it to 0 and each level compares it
	/// against its own cap.
	/// </summary>
	private int AfterAssigen;
	public   static GameObject[] EnemyAttackScript;
	private int PlayerPositonAssigenEnviroment;
	public GameObject Camera;
	public Material[] otherskybox;

	int IndexNumber;
	int TotalSpawn;
	GameObject[] CheckInstantiateObject;

	/// <summary>
	/// True while an AfterTimeAttackLion coroutine is inside its loop; any coroutine started
	/// meanwhile exits at once.
	/// </summary>
	bool AttackWaveRunning;

	/// <summary>
	/// One flag per extra spawn slot: 1 means the slot may still fire, and firing decrements it to
	/// 0, so each slot spawns at most once per scene.
	/// </summary>
	int ConfirmSpawn1 = 1, ConfirmSpawn2 = 1, ConfirmSpawn3 = 1, ConfirmSpawn4 = 1, ConfirmSpawn5 = 1, ConfirmSpawn6 = 1;



    void Start()
    {


		AfterAssigen = 0;
		assignlevel = PlayerPrefs.GetInt("level");
		// Int Random.Range excludes the upper bound, so this yields 0, 1 or 2, and the same index
		// picks the player spot in whichever level runs.
		PlayerPositonAssigenEnviroment = Random.Range(0, 3);



		// At most one of the blocks below matches, and only for levels 1 to 10; any other stored
		// value, such as 0 when "level" was never saved, spawns no player and no predators here.
		if (assignlevel == 1)
		{
			GetPlayerClone=(GameObject )Instantiate(player, PlayerEnviromentPostion1[PlayerPositonAssigenEnviroment].transform.position, Quaternion.identity);

			// Shuffling the points before the loop makes the two predators land on two random
			// entries of the whole array instead of always the first two.
			SpawnPositionChange(DainaEnviromentPostion1);

			for (i = 0; i < 2; i++)
			{

				Instantiate(Dania[Random.Range(0, 2)],
				DainaEnviromentPostion1[i].transform.position, Quaternion.identity);
			}



		}

		if (assignlevel == 2)
		{
			GetPlayerClone=(GameObject )Instantiate(player, PlayerEnviromentPostion2[PlayerPositonAssigenEnviroment].transform.position, Quaternion.identity);

			SpawnPositionChange(DainaEnviromentPostion2);

			for (i = 0; i < 3; i++)
			{

				Instantiate(Dania[Random.Range(0, 2)],
				DainaEnviromentPostion2[i].transform.position,
				Quaternion.identity);
			}

		}

		if (assignlevel == 3)
		{
			GetPlayerClone=(GameObject ) Instantiate(player, PlayerEnviromentPostion3[PlayerPositonAssigenEnviroment].transform.position, Quaternion.identity);

			SpawnPositionChange(DainaEnviromentPostion3);

			for (i = 0; i < 4; i++)
			{

				Instantiate(Dania[Random.Range(0, 2)],
				DainaEnviromentPostion3[i].transform.position,
				Quaternion.identity);
			}

		}

		// Level 4 reuses environment 1 but spawns five predators, so DainaEnviromentPostion1 needs
		// at least five entries.
		if (assignlevel == 4)
		{
			GetPlayerClone=(GameObject )Instantiate(player, PlayerEnviromentPostion1[PlayerPositonAssigenEnviroment].transform.position, Quaternion.identity);

			SpawnPositionChange(DainaEnviromentPostion1);

			for (i = 0; i < 5; i++)
			{

				Instantiate(Dania[Random.Range(0, 2)],
				DainaEnviromentPostion1[i].transform.position,
				Quaternion.identity);
			}

		}

		if (assignlevel == 5)
		{
			GetPlayerClone=(GameObject )Instantiate(player, PlayerEnviromentPostion1[PlayerPositonAssigenEnviroment].transform.position, Quaternion.identity);

			SpawnPositionChange(DainaEnviromentPostion1);

			for (i = 0; i < 4; i++)
			{

				Instantiate(Dania[Random.Range(0, 2)], DainaEnviromentPostion1[i].transform.position,
				Quaternion.identity);
			}

		}

		// From level 6 on the points are not shuffled, so predators start at the first four or
		// five entries in inspector order.
		if (assignlevel == 6)
		{
			GetPlayerClone=(GameObject )Instantiate(player, PlayerEnviromentPostion2[PlayerPositonAssigenEnviroment].transform.position, Quaternion.identity);

			for (i = 0; i < 4; i++)
			{

				Instantiate(Dania[Random.Range(0, 2)],
				DainaEnviromentPostion2[i].transform.position,
				Quaternion.identity);
			}

		}

		if (assignlevel == 7)
		{
			GetPlayerClone=(GameObject )Instantiate(player, PlayerEnviromentPostion2[PlayerPositonAssigenEnviroment].transform.position, Quaternion.identity);

			for (i = 0; i < 4; i++)
			{

				Instantiate(Dania[Random.Range(0, 2)],
				DainaEnviromentPostion2[i].transform.position,
				Quaternion.identity);
			}

		}

		if (assignlevel == 8)
		{
			GetPlayerClone=(GameObject )Instantiate(player, PlayerEnviromentPostion2[PlayerPositonAssigenEnviroment].transform.position, Quaternion.identity);

			for (i = 0; i < 4; i++)
			{

				Instantiate(Dania[Random.Range(0, 2)], DainaEnviromentPostion2[i].transform.position,
				Quaternion.identity);
			}

		}

		if (assignlevel == 9)
		{
			GetPlayerClone=(GameObject )Instantiate(player, PlayerEnviromentPostion2[PlayerPositonAssigenEnviroment].transform.position, Quaternion.identity);

			for (i = 0; i < 4; i++)
			{

				Instantiate
				(Dania[Random.Range(0, 2)], DainaEnviromentPostion2[i].transform.position,
				Quaternion.identity);
			}

		}

		if (assignlevel == 10)
		{
			GetPlayerClone=(GameObject )Instantiate(player, PlayerEnviromentPostion2[PlayerPositonAssigenEnviroment].transform.position, Quaternion.identity);

			for (i = 0; i < 5; i++)
			{

				Instantiate(Dania[Random.Range(0, 2)],
				DainaEnviromentPostion2[i].transform.position,
				Quaternion.identity);
			}

		}
		// On a first run the gameplay UI and player are hidden, the separate camera is shown and
		// time is frozen. With timeScale at 0, the WaitForSeconds inside attack waves also stop
		// advancing until StratFirst undoes these four steps.
		if (PlayerPrefs.GetInt("FirstTimeRun") == 1)
		{
			GamePlayPanel.SetActive(false);
			Camera.SetActive(true);
			GetPlayerClone.SetActive(false);
			Time.timeScale = 0;
		}


	}

	/// <summary>
	/// Sets timeScale back to 1, shows the gameplay panel and the player clone, and hides the
	/// first-run camera, reversing the block at the end of Start.
	/// </summary>
	void StratFirst()
	{
		Time.timeScale = 1;
		GamePlayPanel.SetActive(true);
		GetPlayerClone.SetActive(true);
		Camera.SetActive(false);
	}



	//this is for spawning lion after killing

	void Update()
    {

		// Both statics receive the same fresh list each frame; destroyed predators drop out, so
		// Length falls as predators are killed.
		EnemyAttackScript = GameObject.FindGameObjectsWithTag("Enemy");
		Enemys = GameObject.FindGameObjectsWithTag("Enemy");

		if (assignlevel == 1)
		{
			// This branch runs every frame while the preference holds "AttackAnimal"; a wave that
			// is asked for while another runs ends at once.
			if (PlayerPrefs.GetString("AttackLion") == "AttackAnimal")
			{
				StartCoroutine(AfterTimeAttackLion(2, 0.01f));

			}

			else
			{
				// Otherwise a wave starts once the live count falls to the threshold, and again
				// after each wave while it stays at or below it.
				if (Enemys.Length <= 1)
				{
					StartCoroutine(AfterTimeAttackLion(1, 0.01f));
				}
			}
		}

		// Levels 2 to 10 follow level 1's pattern with other numbers. The preference case asks for
		// one more predator than the count case, and the count case fires when the live count is
		// at or below its own wave size. For example, on level 2 with two predators left, a wave
		// of 2 turns the first predator after 1.5 seconds and the second after 3.
		if (assignlevel == 2)
		{
			if (PlayerPrefs.GetString("AttackLion") == "AttackAnimal")
			{
				StartCoroutine(AfterTimeAttackLion(3, 1.5f));

			}

			else
			{
				if (Enemys.Length <= 2)
				{
					StartCoroutine(AfterTimeAttackLion(2, 1.5f));
				}
			}
		}

		if (assignlevel == 3)
		{
			if (PlayerPrefs.GetString("AttackLion") == "AttackAnimal")
			{
				StartCoroutine(AfterTimeAttackLion(4, 2f));

			}
			else
			{
				if (Enemys.Length <= 3)
				{
					StartCoroutine(AfterTimeAttackLion(3, 2f));
				}
			}


		}

		if (assignlevel == 4)
		{
			if (PlayerPrefs.GetString("AttackLion") == "AttackAnimal")
			{
				StartCoroutine(AfterTimeAttackLion(5, 2f));

			}

			else
			{
				if (Enemys.Length <= 4)
				{
					StartCoroutine(AfterTimeAttackLion(4, 2f));
				}
			}
		}

		if (assignlevel == 5)
		{
			if (PlayerPrefs.GetString("AttackLion") == "AttackAnimal")
			{
				StartCoroutine(AfterTimeAttackLion(4, 2f));

			}

			else
			{
				if (Enemys.Length <= 3)
				{
					StartCoroutine(AfterTimeAttackLion(3, 2f));
				}
			}
		}

		if (assignlevel == 6)
		{
			if (PlayerPrefs.GetString("AttackLion") == "AttackAnimal")
			{
				StartCoroutine(AfterTimeAttackLion(4, 2f));

			}

			else
			{
				if (Enemys.Length <= 3)
				{
					StartCoroutine(AfterTimeAttackLion(3, 2f));
				}
			}
		}

		if (assignlevel == 7)
		{
			if (PlayerPrefs.GetString("AttackLion") == "AttackAnimal")
			{
				StartCoroutine(AfterTimeAttackLion(4, 2f));

			}

			else
			{
				if (Enemys.Length <= 3)
				{
					StartCoroutine(AfterTimeAttackLion(3, 2f));
				}
			}
		}

		if (assignlevel == 8)
		{
			if (PlayerPrefs.GetString("AttackLion") == "AttackAnimal")
			{
				StartCoroutine(AfterTimeAttackLion(4, 2f));

			}

			else
			{
				if (Enemys.Length <= 3)
				{
					StartCoroutine(AfterTimeAttackLion(3, 2f));
				}
			}
		}

		if (assignlevel == 9)
		{
			if (PlayerPrefs.GetString("AttackLion") == "AttackAnimal")
			{
				StartCoroutine(AfterTimeAttackLion(4, 2f));

			}

			else
			{
				if (Enemys.Length <= 3)
				{
					StartCoroutine(AfterTimeAttackLion(3, 2f));
				}
			}
		}

		if (assignlevel == 10)
		{
			if (PlayerPrefs.GetString("AttackLion") == "AttackAnimal")
			{
				StartCoroutine(AfterTimeAttackLion(5, 2f));

			}

			else
			{
				if (Enemys.Length <= 4)
				{
					StartCoroutine(AfterTimeAttackLion(4, 2f));
				}
			}
		}

		//Here is after kill lion spawn

		PlayerRotationobj = GameObject.Find("FPSCamera").transform.rotation.eulerAngles;

		// Extra spawns use the FPSCamera yaw read just above, which eulerAngles gives in the range
		// 0 to 360. They run only while two or fewer predators are alive and AfterAssigen is
		// within the level's cap. Slots do not exclude each other, so at yaw 320 both level 5
		// slots fire in the same frame.
		if (assignlevel == 5)
		{

			if (Enemys.Length <= 2 && AfterAssigen <= 2)
			{
				if (PlayerRotationobj.y >= 300 && ConfirmSpawn1 == 1)
				{
					Instantiate(Dania[Random.Range(0,2)],
						DainaEnviromentPostion2[5].transform.position, Quaternion.identity);


						ConfirmSpawn1--;
						AfterAssigen= AfterAssigen + 1;
						// Attack runs one second later and clears Enemy.NotAtack; each spawn
						// schedules its own call.
						Invoke("Attack", 1);
				}
				if (PlayerRotationobj.y >= 315 && ConfirmSpawn3 == 1)
				{
					Instantiate(Dania[Random.Range(0,2)],
						DainaEnviromentPostion2[7].transform.position, Quaternion.identity);
						ConfirmSpawn3--;
						AfterAssigen= AfterAssigen + 1;
						Invoke("Attack", 1);

				}
			}
		}

		if (assignlevel == 6)
		{

			if (Enemys.Length <= 2 && AfterAssigen <= 3)
			{
				if (PlayerRotationobj.y >= 300 && ConfirmSpawn1 == 1)
				{
					Instantiate(Dania[Random.Range(0, 2)], DainaEnviromentPostion2[5].transform.position, Quaternion.identity);

					
						ConfirmSpawn1--;
						AfterAssigen= AfterAssigen + 1;
						Invoke("Attack", 1);
				}
				if (PlayerRotationobj.y >= 310 && ConfirmSpawn2 == 1)
				{
					Instantiate(Dania[DainaAssigen],
						DainaEnviromentPostion2[6].transform.position, Quaternion.identity);
						ConfirmSpawn2--;
						AfterAssigen= AfterAssigen + 1;
						Invoke("Attack", 1);

				}

				if (PlayerRotationobj.y >= 315 && ConfirmSpawn3 == 1)
				{
					Instantiate(Dania[Random.Range(0,2)],
						DainaEnviromentPostion2[7].transform.position, Quaternion.identity);
						ConfirmSpawn3--;
						AfterAssigen= AfterAssigen + 1;
						Invoke("Attack", 1);

				}
			}
		}

		if (assignlevel == 7)
		{

			if (Enemys.Length <= 2 && AfterAssigen <= 4)
			{
				if (PlayerRotationobj.y >= 300 && ConfirmSpawn1 == 1)
				{
					Instantiate(Dania[DainaAssigen],
						DainaEnviromentPostion2[5].transform.position, Quaternion.identity);


						ConfirmSpawn1--;
						AfterAssigen= AfterAssigen + 1;
						Invoke("Attack", 1);
				}

				// Level 7 mixes lower bounds with an upper bound, so turning the other way, to a
				// yaw at or below 195, spawns at index 8.
				if (PlayerRotationobj.y <= 195 && ConfirmSpawn2 == 1)
				{
					Instantiate(Dania[DainaAssigen], DainaEnviromentPostion2[8].transform.position, Quaternion.identity);

						ConfirmSpawn2--;
						AfterAssigen= AfterAssigen + 1;
						Invoke("Attack", 1);
				}

				if (PlayerRotationobj.y >= 315 && ConfirmSpawn3 == 1)
				{
					Instantiate(Dania[DainaAssigen],
						DainaEnviromentPostion2[6].transform.position, Quaternion.identity);
						ConfirmSpawn3--;
						AfterAssigen= AfterAssigen + 1;
						Invoke("Attack", 1);

				}
				// Slot 4 needs only 304 while slot 3 needs 315, so at yaw 310 slot 4 fires and
				// slot 3 waits for a further turn.
				if (PlayerRotationobj.y >= 304 && ConfirmSpawn4 == 1)
				{
					Instantiate(Dania[DainaAssigen],
						DainaEnviromentPostion2[7].transform.position, Quaternion.identity);
						ConfirmSpawn4--;
						AfterAssigen= AfterAssigen + 1;
						Invoke("Attack", 1);

				}
			}
		}

		if (assignlevel == 8)
		{

			if (Enemys.Length <= 2 && AfterAssigen <= 5)
			{

				if (PlayerRotationobj.y >= 300 && ConfirmSpawn1 == 1)
				{
					Instantiate(Dania[DainaAssigen], DainaEnviromentPostion2[5].transform.position, Quaternion.identity);

					
						ConfirmSpawn1--;
						AfterAssigen= AfterAssigen + 1;
						Invoke("Attack", 1);
				}


				if (PlayerRotationobj.y >= 315 && ConfirmSpawn2 == 1)
				{
					Instantiate(Dania[DainaAssigen],
						DainaEnviromentPostion2[6].transform.position, Quaternion.identity);
						ConfirmSpawn2--;
						AfterAssigen= AfterAssigen + 1;
						Invoke("Attack", 1);

				}
				if (PlayerRotationobj.y >= 304 && ConfirmSpawn3 == 1)
				{
					Instantiate(Dania[DainaAssigen],
						DainaEnviromentPostion2[7].transform.position, Quaternion.identity);
						ConfirmSpawn3--;
						AfterAssigen= AfterAssigen + 1;
						Invoke("Attack", 1);

				}
				if (PlayerRotationobj.y <= 194 && ConfirmSpawn4 == 1)
				{
					Instantiate(Dania[DainaAssigen],
						DainaEnviromentPostion2[8].transform.position, Quaternion.identity);
						ConfirmSpawn4--;
						AfterAssigen= AfterAssigen + 1;
						Invoke("Attack", 1);

				}
				// At a yaw of 114 or less both this slot and the 194 slot qualify, so both fire
				// together if neither has been used yet.
				if (PlayerRotationobj.y <= 114 && ConfirmSpawn5 == 1)
				{
					Instantiate(Dania[DainaAssigen], DainaEnviromentPostion2[4].transform.position, Quaternion.identity);
						ConfirmSpawn5--;
						AfterAssigen= AfterAssigen + 1;
						Invoke("Attack", 1);
				}

			}
		}

		if (assignlevel == 9)
		{

			if (Enemys.Length <= 2 && AfterAssigen <= 6)
			{
				if (PlayerRotationobj.y >= 300 && ConfirmSpawn1 == 1)
				{
					Instantiate(Dania[DainaAssigen], DainaEnviromentPostion2[5].transform.position, Quaternion.identity);
						ConfirmSpawn1--;
						AfterAssigen= AfterAssigen + 1;
						Invoke("Attack", 1);
				}

				if (PlayerRotationobj.y >= 315 && ConfirmSpawn2 == 1)
				{
					Instantiate(Dania[DainaAssigen],
						DainaEnviromentPostion2[6].transform.position, Quaternion.identity);
						ConfirmSpawn2--;
						AfterAssigen= AfterAssigen + 1;
						Invoke("Attack", 1);

				}

				if (PlayerRotationobj.y >= 304 && ConfirmSpawn3 == 1)
				{
					Instantiate(Dania[DainaAssigen],
						DainaEnviromentPostion2[7].transform.position, Quaternion.identity);
					ConfirmSpawn3--;
					AfterAssigen = AfterAssigen + 1;
					Invoke("Attack", 1);

				}
				if (PlayerRotationobj.y <= 194 && ConfirmSpawn4 == 1)
				{
					Instantiate(Dania[DainaAssigen],
						DainaEnviromentPostion2[8].transform.position, Quaternion.identity);
						ConfirmSpawn4--;
						AfterAssigen= AfterAssigen + 1;
						Invoke("Attack", 1);

				}
				if (PlayerRotationobj.y <= 114 && ConfirmSpawn5 == 1)
				{
					Instantiate(Dania[DainaAssigen],
						DainaEnviromentPostion2[4].transform.position, Quaternion.identity);
						ConfirmSpawn5--;
						AfterAssigen= AfterAssigen + 1;
						Invoke("Attack", 1);

				}
				// Slots 5 and 6 share the same condition and both start at 1, so on level 9 they
				// fire in the same frame, at indices 4 and 9.
				if (PlayerRotationobj.y <= 114 && ConfirmSpawn6 == 1)
				{
					Instantiate(Dania[DainaAssigen],
						DainaEnviromentPostion2[9].transform.position, Quaternion.identity);
						ConfirmSpawn6--;
						AfterAssigen= AfterAssigen + 1;
						Invoke("Attack", 1);

				}

			}
		}


		if (assignlevel == 10)
		{

			if (Enemys.Length <= 2 && AfterAssigen <= 6)
			{
				if (PlayerRotationobj.y >= 300 && ConfirmSpawn1 == 1)
				{
					Instantiate(Dania[DainaAssigen], DainaEnviromentPostion2[5].transform.position, Quaternion.identity);
						ConfirmSpawn1--;
						AfterAssigen= AfterAssigen + 1;
						Invoke("Attack", 1);
				}

				if (PlayerRotationobj.y >= 315 && ConfirmSpawn2 == 1)
				{
					Instantiate(Dania[DainaAssigen],
						DainaEnviromentPostion2[6].transform.position, Quaternion.identity);
						ConfirmSpawn2--;
						AfterAssigen= AfterAssigen + 1;
						Invoke("Attack", 1);

				}

				if (PlayerRotationobj.y >= 304 && ConfirmSpawn3 == 1)
				{
					Instantiate(Dania[DainaAssigen],
						DainaEnviromentPostion2[7].transform.position, Quaternion.identity);
					ConfirmSpawn3--;
					AfterAssigen = AfterAssigen + 1;
					Invoke("Attack", 1);

				}
				if (PlayerRotationobj.y <= 194 && ConfirmSpawn4 == 1)
				{
					Instantiate(Dania[DainaAssigen],
						DainaEnviromentPostion2[8].transform.position, Quaternion.identity);
						ConfirmSpawn4--;
						AfterAssigen= AfterAssigen + 1;
						Invoke("Attack", 1);

				}
				// Slots 5 and 6 split at 90: a yaw of exactly 90 satisfies both, any other yaw
				// only one, so the second needs a later turn across 90.
				if (PlayerRotationobj.y >= 90 && ConfirmSpawn5 == 1)
				{
					Instantiate(Dania[DainaAssigen],
						DainaEnviromentPostion2[10].transform.position, Quaternion.identity);
						ConfirmSpawn5--;
						AfterAssigen= AfterAssigen + 1;
						Invoke("Attack", 1);

				}
				if (PlayerRotationobj.y <= 90 && ConfirmSpawn6 == 1)
				{
					Instantiate(Dania[DainaAssigen],
						DainaEnviromentPostion2[9].transform.position, Quaternion.identity);
						ConfirmSpawn6--;
						AfterAssigen= AfterAssigen + 1;
						Invoke("Attack", 1);

				}

			}
		}

	}

	/// <summary>
	/// Clears the static NotAtack flag on the Enemy class. It is reached only through Invoke by
	/// name, so renaming it would silently stop those calls.
	/// </summary>
	void Attack()
	{
		Enemy.NotAtack = false;
	}


	

    /// <summary>
    /// Fisher–Yates shuffle in place: each position t swaps with a random index from t to the end,
    /// since int Random.Range excludes the top. It reorders the inspector array itself, so any
    /// later index lookup on the same array sees the shuffled order.
    /// </summary>
    void SpawnPositionChange(Transform [] tArray)
	{
		for (int t = 0; t < tArray.Length; t++)
		{
			Transform tTemp = tArray[t];
			int rRandom = Random.Range(t, tArray.Length);
			tArray[t] = tArray[rRandom];
			tArray[rRandom] = tTemp;
		}
	}


	/// <summary>
	/// Turns up to TotalLion of the current predators to their attack behaviour one at a time,
	/// waiting DelayTimeAttack seconds of scaled time before each.
	/// </summary>
	IEnumerator AfterTimeAttackLion(int TotalLion, float DelayTimeAttack)
	{
		// Update asks for a wave every frame while few predators are left; one runs at a time.
		if (AttackWaveRunning) yield break;
		AttackWaveRunning = true;
		// The array is fetched once at the start and kept in wave, so the coroutine works on the
		// predators present then, though Update replaces the static array during the waits.
		EnemyAttackScript = GameObject.FindGameObjectsWithTag("Enemy");
		GameObject[] wave = EnemyAttackScript;

		for (int a = 0; a < TotalLion; a++)
		{
			yield return new WaitForSeconds(DelayTimeAttack);
			// With fewer live predators than TotalLion the wave ends at the last one.
			if (a >= wave.Length) break;
			// A predator shot during the wait loses its turn.
			if (!wave[a]) continue;
			// Enabling AttackScript and disabling Enemy swaps which component drives this
			// predator, so each Enemy-tagged object must carry both components.
			wave[a].GetComponent<AttackScript>().enabled = true;
			wave[a].GetComponent<Enemy>().enabled = false;
		}
		// Cleared after the loop so that a later request from Update can start the next wave.
		AttackWaveRunning = false;
	}
}
