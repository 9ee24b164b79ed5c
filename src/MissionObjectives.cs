/*
 * Grants end-of-mission bonus objectives and their coin rewards for the twelve missions of fantasy
 * index 0. Start caches the PlayerData singleton, the current MissionData record, and the fantasy
 * and mission indices. It then schedules InitMissionObjective to run 0.1 seconds later, which
 * fetches the player's CharDamage component. When CheckAllObjsOnGameEnd is called, the cached
 * indices select one per-mission checker. That checker tests objective slots 0 to 5 in order and,
 * for each slot still marked NOT_COMPLETED that meets its threshold, marks it completed and pays
 * the slot's CoinBonus to the player and the mission. The end-of-game check must run after the
 * delayed initialisation, because several missions read player health through the cached
 * CharDamage.
 */
using UnityEngine;

public class MissionObjectives : MonoBehaviour {
	
	/// <summary>
	/// Stays null until InitMissionObjective runs 0.1 seconds after Start. The health objectives of
	/// mission indices 0, 2, 4 and 8 call GetHealth on it, so CheckAllObjsOnGameEnd must not run
	/// before that delay has passed, or those checks dereference null and throw.
	/// </summary>
	private CharDamage m_PlayerHealth;
	/// <summary>
	/// The mission record the checkers read statistics from and write completion flags and earned
	/// coins to. It is looked up once in Start, so if the selected mission changes later, this
	/// component keeps checking the record it fetched first.
	/// </summary>
	private MissionData m_CurrentMission;
	private FantasyData m_CurrentFanatasy;
	/// <summary>
	/// Cached PlayerData singleton. It supplies the selected indices and the equipped weapon slots,
	/// and it receives every coin increment the checkers pay out.
	/// </summary>
	private PlayerData m_PlayerData;
	/// <summary>
	/// The fantasy and mission indices captured in Start. CheckAllObjsOnGameEnd matches on this
	/// pair, so only fantasy 0 combined with mission 0 to 11 reaches a checker.
	/// </summary>
	private int m_CurrentFantasyNo;
	private int m_CurrentMissionNo;
	
	// Use this for initialization
	void Start () {

		// PlayerData.Instance must already exist when Start runs, because every lookup below goes
		// through the cached reference and would throw on null.
		m_PlayerData = PlayerData.Instance;
		
		// Both getters are used directly as indices, so GetFantasyNo must be in range of
		// m_FantasyData and GetMissionNo in range of that fantasy's m_MissionData, or this line
		// throws before the delayed initialisation is scheduled.
		m_CurrentMission = m_PlayerData.m_FantasyData[m_PlayerData.GetFantasyNo()].m_MissionData[m_PlayerData.GetMissionNo()];
		m_CurrentFanatasy = m_PlayerData.m_FantasyData[m_PlayerData.GetFantasyNo()];
		
		m_CurrentFantasyNo = m_PlayerData.GetFantasyNo();
		m_CurrentMissionNo = m_PlayerData.GetMissionNo();

		//Loading the player when in game.
		Invoke("InitMissionObjective",0.1f);
	}

	/// <summary>
	/// Runs once through Invoke, 0.1 seconds after Start. EnemyGlobal.gPlayer must be assigned by
	/// then, or GetComponent is called on null and throws. The cached CharDamage is what the
	/// end-of-game health objectives read the player's remaining health from.
	/// </summary>
	void InitMissionObjective()
	{
		m_PlayerHealth = EnemyGlobal.gPlayer.GetComponent<CharDamage>();
	}

	// Update is called once per frame
	void Update () {
		CheckAllObjsOnUpdate();
	}

	public void CheckAllObjsOnUpdate()
	{
	}
	//to Check if all the challenges are complete at a point of time 
	public void CheckAllObjsOnGameEnd()
	{
		// Each branch pairs fantasy 0 with one mission index and calls the checker whose name
		// carries that index plus one; for example, mission index 3 runs CheckFtsy1Ms4ObjAtEnd.
		// Any other pair, including every fantasy index other than 0, falls through and awards
		// nothing.
		if(m_CurrentFantasyNo == 0 && m_CurrentMissionNo == 0)
		{
			// This method can be called more than once. Each checker tests the NOT_COMPLETED flag
			// before paying, so a slot whose flag the record keeps as COMPLETED is skipped and its
			// bonus is not paid twice.
			CheckFtsy1Ms1ObjAtEnd();	
		}
		else if(m_CurrentFantasyNo == 0 && m_CurrentMissionNo == 1)
		{
			CheckFtsy1Ms2ObjAtEnd();	
		}
		else if(m_CurrentFantasyNo == 0 && m_CurrentMissionNo == 2)
		{
			CheckFtsy1Ms3ObjAtEnd();	
		}
		else if(m_CurrentFantasyNo == 0 && m_CurrentMissionNo == 3)
		{
			CheckFtsy1Ms4ObjAtEnd();	
		}
		else if(m_CurrentFantasyNo == 0 && m_CurrentMissionNo == 4)
		{
			CheckFtsy1Ms5ObjAtEnd();	
		}
		else if(m_CurrentFantasyNo == 0 && m_CurrentMissionNo == 5)
		{
			CheckFtsy1Ms6ObjAtEnd();	
		}
		else if(m_CurrentFantasyNo == 0 && m_CurrentMissionNo == 6)
		{
			CheckFtsy1Ms7ObjAtEnd();	
		}
		else if(m_CurrentFantasyNo == 0 && m_CurrentMissionNo == 7)
		{
			CheckFtsy1Ms8ObjAtEnd();	
		}
		else if(m_CurrentFantasyNo == 0 && m_CurrentMissionNo == 8)
		{
			CheckFtsy1Ms9ObjAtEnd();	
		}
		else if(m_CurrentFantasyNo == 0 && m_CurrentMissionNo == 9)
		{
			CheckFtsy1Ms10ObjAtEnd();	
		}		
		else if(m_CurrentFantasyNo == 0 && m_CurrentMissionNo == 10)
		{
			CheckFtsy1Ms11ObjAtEnd();	
		}		
		else if(m_CurrentFantasyNo == 0 && m_CurrentMissionNo == 11)
		{
			// This is the last pair handled. A mission index of 12 or more, or a negative one,
			// reaches no branch.
			CheckFtsy1Ms12ObjAtEnd();	
		}		
	}

	/// <summary>
	/// Checks the six objective slots of mission index 0 in order 0 to 5. Each slot is independent,
	/// so failing one does not stop the others from being tested. Slot 0 (grade) and slot 4
	/// (boosters) are tested even when IsMissionCompleted() is not 1, while slots 1, 2, 3 and 5
	/// also require a completed mission. The reward amount always comes from m_MissionObjectives at
	/// the same index as the slot, so the coin values live in the mission data, not in this method.
	/// </summary>
	private void CheckFtsy1Ms1ObjAtEnd()
	{
		//Objective 1 Level Gread bonus
		if(m_CurrentMission.IsObjectiveCompleted(0) == MissionData.NOT_COMPLETED)
		{	
			// The comparison uses MissionGrade's underlying values, so GoldA and any member
			// declared with a larger value pass, and any member with a smaller value fails.
			if(m_CurrentMission.GetMissionGrade() >= MissionGrade.GoldA)
			{
				// Marking the slot first lets the NOT_COMPLETED guard skip it on a later call. The
				// three calls that follow pay the same CoinBonus into the player's owned coins,
				// the player's earned total and the mission's earned-coin record. Every award in
				// this class repeats these four steps.
				m_CurrentMission.setObjectiveCompleted(0,MissionData.COMPLETED);
				m_PlayerData.IncrementCoinsOwnedByValue(m_CurrentMission.m_MissionObjectives[0].CoinBonus);
				m_PlayerData.IncrementCoinsEarnedByValue(m_CurrentMission.m_MissionObjectives[0].CoinBonus);
				m_CurrentMission.SetCoinEarnedInMission(m_CurrentMission.m_MissionObjectives[0].CoinBonus);
			}
		}
		//Objective 2 Clear the Level with in 210 Seconds.
		if(m_CurrentMission.IsObjectiveCompleted(1) == MissionData.NOT_COMPLETED)
		{
			// Only a mission with IsMissionCompleted() equal to 1 can earn the time bonus.
			// Otherwise, a run that ended early would satisfy a low elapsed time without clearing
			// the level.
			if(m_CurrentMission.IsMissionCompleted() == 1)
			{
				// The limit is inclusive: an elapsed time of 210 passes and 211 fails.
				if(m_CurrentMission.GetMissionElapsedTime() <= 210 )
				{
					m_CurrentMission.setObjectiveCompleted(1,MissionData.COMPLETED);
					m_PlayerData.IncrementCoinsOwnedByValue(m_CurrentMission.m_MissionObjectives[1].CoinBonus);
					m_PlayerData.IncrementCoinsEarnedByValue(m_CurrentMission.m_MissionObjectives[1].CoinBonus);
					m_CurrentMission.SetCoinEarnedInMission(m_CurrentMission.m_MissionObjectives[1].CoinBonus);
				}
			}
		}
		//Objective 3 30% accuracy
		if(m_CurrentMission.IsObjectiveCompleted(2) == MissionData.NOT_COMPLETED)
		{
			if(m_CurrentMission.IsMissionCompleted() == 1)
			{
				// Accuracy is compared against the whole number 30, so exactly 30 passes and 29
				// fails. This is tested only after the completion check above.
				if(m_CurrentMission.GetAccuracy() >= 30)
				{
					m_CurrentMission.setObjectiveCompleted(2,MissionData.COMPLETED);
					m_PlayerData.IncrementCoinsOwnedByValue(m_CurrentMission.m_MissionObjectives[2].CoinBonus);
					m_PlayerData.IncrementCoinsEarnedByValue(m_CurrentMission.m_MissionObjectives[2].CoinBonus);
					m_CurrentMission.SetCoinEarnedInMission(m_CurrentMission.m_MissionObjectives[2].CoinBonus);
				}

			}
		}
		//Objective 4 Player takes no damages( Atleast less than 50% damage i.e player should be guarenteed to have a health >= 50%)
		if(m_CurrentMission.IsObjectiveCompleted(3) == MissionData.NOT_COMPLETED)
		{
			if(m_CurrentMission.IsMissionCompleted() == 1)
			{
				// Reads the player's health at the moment this check runs, through the CharDamage
				// cached by InitMissionObjective. A health of 50 passes and 49 fails.
				if(m_PlayerHealth.GetHealth() >= 50)
				{
					m_CurrentMission.setObjectiveCompleted(3,MissionData.COMPLETED);
					m_PlayerData.IncrementCoinsOwnedByValue(m_CurrentMission.m_MissionObjectives[3].CoinBonus);
					m_PlayerData.IncrementCoinsEarnedByValue(m_CurrentMission.m_MissionObjectives[3].CoinBonus);
					m_CurrentMission.SetCoinEarnedInMission(m_CurrentMission.m_MissionObjectives[3].CoinBonus);
				}
			}
		}
		//Objective 5: Perfect Booster Count / 3 booster 
		if(m_CurrentMission.IsObjectiveCompleted(4) == MissionData.NOT_COMPLETED)
		{
			// No completion requirement applies here. Using 3 boosters pays even if the mission
			// was not completed; 2 fails.
			if(m_CurrentMission.GetBoosterUsedinMission() >= 3)
			{
				m_CurrentMission.setObjectiveCompleted(4,MissionData.COMPLETED);
				m_PlayerData.IncrementCoinsOwnedByValue(m_CurrentMission.m_MissionObjectives[4].CoinBonus);
				m_PlayerData.IncrementCoinsEarnedByValue(m_CurrentMission.m_MissionObjectives[4].CoinBonus);
				m_CurrentMission.SetCoinEarnedInMission(m_CurrentMission.m_MissionObjectives[4].CoinBonus);
			}
		}
	
		//Objective 6. finish the level only using your secondary weapon
		if(m_CurrentMission.IsObjectiveCompleted(5) == MissionData.NOT_COMPLETED)
		{
			if(m_CurrentMission.IsMissionCompleted() == 1)
			{
				// Both weapon slots must hold a weapon before the secondary slot is looked up.
				// This keeps eWeapons.NONE from being cast to int and used as an index into
				// Weapon.Instance.m_Weapons.
				if(m_PlayerData.GetSecondaryWeapon() != eWeapons.NONE && m_PlayerData.GetPrimaryWeapon() != eWeapons.NONE)
				{
					// The secondary slot's eWeapons value, cast to int, is the index into
					// m_Weapons, so the enum order has to line up with that collection. The
					// objective completes when that weapon reports IsGunUsed() equal to 0.
					if(Weapon.Instance.m_Weapons[(int)m_PlayerData.GetSecondaryWeapon()].IsGunUsed() == 0)
					{
						m_CurrentMission.setObjectiveCompleted(5,MissionData.COMPLETED);
						m_PlayerData.IncrementCoinsOwnedByValue(m_CurrentMission.m_MissionObjectives[5].CoinBonus);
						m_PlayerData.IncrementCoinsEarnedByValue(m_CurrentMission.m_MissionObjectives[5].CoinBonus);
						m_CurrentMission.SetCoinEarnedInMission(m_CurrentMission.m_MissionObjectives[5].CoinBonus);
					}
				}
				//If players doesn't have a secondary weapon then the task will be completed. (so that player doesn't get stuck at the obj)
				else if(m_CurrentMission.IsObjectiveCompleted(5) == MissionData.NOT_COMPLETED && m_CurrentMission.IsMissionCompleted() == 1 
				&&  m_PlayerData.GetSecondaryWeapon() == eWeapons.NONE)
				{
					// Reached when at least one slot is NONE and the secondary slot is among them.
					// If only the primary slot is NONE, neither branch runs, and slot 5 stays
					// NOT_COMPLETED on this call.
					m_CurrentMission.setObjectiveCompleted(5,MissionData.COMPLETED);
					m_PlayerData.IncrementCoinsOwnedByValue(m_CurrentMission.m_MissionObjectives[5].CoinBonus);
					m_PlayerData.IncrementCoinsEarnedByValue(m_CurrentMission.m_MissionObjectives[5].CoinBonus);
					m_CurrentMission.SetCoinEarnedInMission(m_CurrentMission.m_MissionObjectives[5].CoinBonus);
				}
			}
		}	
	}

	/// <summary>
	/// Checks mission index 1. Slots 0 to 2 use the same grade, time and accuracy tests as mission
	/// index 0. Slots 3 to 5 instead test kill multiplier, total bonus and collectables, and none
	/// of those three checks IsMissionCompleted(). As a result, a run that is not completed can
	/// still earn them.
	/// </summary>
	private void CheckFtsy1Ms2ObjAtEnd()
	{
		//Objective 1 Level Gread bonus
		if(m_CurrentMission.IsObjectiveCompleted(0) == MissionData.NOT_COMPLETED)
		{	
			if(m_CurrentMission.GetMissionGrade() >= MissionGrade.GoldA)
			{
				m_CurrentMission.setObjectiveCompleted(0,MissionData.COMPLETED);
				m_PlayerData.IncrementCoinsOwnedByValue(m_CurrentMission.m_MissionObjectives[0].CoinBonus);
				m_PlayerData.IncrementCoinsEarnedByValue(m_CurrentMission.m_MissionObjectives[0].CoinBonus);
				m_CurrentMission.SetCoinEarnedInMission(m_CurrentMission.m_MissionObjectives[0].CoinBonus);
			}
		}
		//Objective 2 Clear the Level with in 210 Seconds.
		if(m_CurrentMission.IsObjectiveCompleted(1) == MissionData.NOT_COMPLETED)
		{
			if(m_CurrentMission.IsMissionCompleted() == 1)
			{
				if(m_CurrentMission.GetMissionElapsedTime() <= 210 )
				{
					m_CurrentMission.setObjectiveCompleted(1,MissionData.COMPLETED);
					m_PlayerData.IncrementCoinsOwnedByValue(m_CurrentMission.m_MissionObjectives[1].CoinBonus);
					m_PlayerData.IncrementCoinsEarnedByValue(m_CurrentMission.m_MissionObjectives[1].CoinBonus);
					m_CurrentMission.SetCoinEarnedInMission(m_CurrentMission.m_MissionObjectives[1].CoinBonus);
				}
			}
		}
		//Objective 3 30% accuracy
		if(m_CurrentMission.IsObjectiveCompleted(2) == MissionData.NOT_COMPLETED)
		{
			if(m_CurrentMission.IsMissionCompleted() == 1)
			{
				if(m_CurrentMission.GetAccuracy() >= 30)
				{
					m_CurrentMission.setObjectiveCompleted(2,MissionData.COMPLETED);
					m_PlayerData.IncrementCoinsOwnedByValue(m_CurrentMission.m_MissionObjectives[2].CoinBonus);
					m_PlayerData.IncrementCoinsEarnedByValue(m_CurrentMission.m_MissionObjectives[2].CoinBonus);
					m_CurrentMission.SetCoinEarnedInMission(m_CurrentMission.m_MissionObjectives[2].CoinBonus);
				}

			}
		}
		//Objective 4 5 kill multiplier
		if(m_CurrentMission.IsObjectiveCompleted(3) == MissionData.NOT_COMPLETED)
		{
			// Compares the mission's GetMaxKillMultiplier value against 5, so 5 passes and 4
			// fails.
			if(m_CurrentMission.GetMaxKillMultiplier() >= 5)
			{
				m_CurrentMission.setObjectiveCompleted(3,MissionData.COMPLETED);
				m_PlayerData.IncrementCoinsOwnedByValue(m_CurrentMission.m_MissionObjectives[3].CoinBonus);
				m_PlayerData.IncrementCoinsEarnedByValue(m_CurrentMission.m_MissionObjectives[3].CoinBonus);
				m_CurrentMission.SetCoinEarnedInMission(m_CurrentMission.m_MissionObjectives[3].CoinBonus);
			}
		}
		//Objective 5: Atleast 800 Score
		if(m_CurrentMission.IsObjectiveCompleted(4) == MissionData.NOT_COMPLETED)
		{
			// Reads the m_TotalBonus field directly as the score. A value of 800 passes and 799
			// fails.
			if(m_CurrentMission.m_TotalBonus >= 800)
			{
				m_CurrentMission.setObjectiveCompleted(4,MissionData.COMPLETED);
				m_PlayerData.IncrementCoinsOwnedByValue(m_CurrentMission.m_MissionObjectives[4].CoinBonus);
				m_PlayerData.IncrementCoinsEarnedByValue(m_CurrentMission.m_MissionObjectives[4].CoinBonus);
				m_CurrentMission.SetCoinEarnedInMission(m_CurrentMission.m_MissionObjectives[4].CoinBonus);
			}
		}
	
		//Objective 6. Collect All the collectables
		if(m_CurrentMission.IsObjectiveCompleted(5) == MissionData.NOT_COMPLETED)
		{
			// Compares the collected count against the mission's total. With 12 collectables, 12
			// passes and 11 fails. A mission that reports 0 collectables passes at once, because 0
			// >= 0.
			if(m_CurrentMission.GetTotalItemsCollectedOfAllTypesLocal() >= m_CurrentMission.GetTotalCollectablesInMission())
			{
				m_CurrentMission.setObjectiveCompleted(5,MissionData.COMPLETED);
				m_PlayerData.IncrementCoinsOwnedByValue(m_CurrentMission.m_MissionObjectives[5].CoinBonus);
				m_PlayerData.IncrementCoinsEarnedByValue(m_CurrentMission.m_MissionObjectives[5].CoinBonus);
				m_CurrentMission.SetCoinEarnedInMission(m_CurrentMission.m_MissionObjectives[5].CoinBonus);
			}
		}	
	}
	
	/// <summary>
	/// Checks mission index 2. The grade threshold switches to SilverB, accuracy rises to 35,
	/// remaining health to 70 and boosters to 5. The 210 time limit and the secondary-weapon slot
	/// rule carry over unchanged from mission index 0.
	/// </summary>
	private void CheckFtsy1Ms3ObjAtEnd()
	{
		//Objective 1 Level Gread bonus
		if(m_CurrentMission.IsObjectiveCompleted(0) == MissionData.NOT_COMPLETED)
		{	
			// SilverB and any member with a larger underlying value pass. Whether this admits more
			// grades than GoldA depends on how MissionGrade is declared, not on this code.
			if(m_CurrentMission.GetMissionGrade() >= MissionGrade.SilverB)
			{
				m_CurrentMission.setObjectiveCompleted(0,MissionData.COMPLETED);
				m_PlayerData.IncrementCoinsOwnedByValue(m_CurrentMission.m_MissionObjectives[0].CoinBonus);
				m_PlayerData.IncrementCoinsEarnedByValue(m_CurrentMission.m_MissionObjectives[0].CoinBonus);
				m_CurrentMission.SetCoinEarnedInMission(m_CurrentMission.m_MissionObjectives[0].CoinBonus);
			}
		}
		//Objective 2 Clear the Level with in 210 Seconds.
		if(m_CurrentMission.IsObjectiveCompleted(1) == MissionData.NOT_COMPLETED)
		{
			if(m_CurrentMission.IsMissionCompleted() == 1)
			{
				if(m_CurrentMission.GetMissionElapsedTime() <= 210 )
				{
					m_CurrentMission.setObjectiveCompleted(1,MissionData.COMPLETED);
					m_PlayerData.IncrementCoinsOwnedByValue(m_CurrentMission.m_MissionObjectives[1].CoinBonus);
					m_PlayerData.IncrementCoinsEarnedByValue(m_CurrentMission.m_MissionObjectives[1].CoinBonus);
					m_CurrentMission.SetCoinEarnedInMission(m_CurrentMission.m_MissionObjectives[1].CoinBonus);
				}
			}
		}
		//Objective 3 35% accuracy
		if(m_CurrentMission.IsObjectiveCompleted(2) == MissionData.NOT_COMPLETED)
		{
			if(m_CurrentMission.IsMissionCompleted() == 1)
			{
				// Exactly 35 passes and 34 fails. The check runs only for a completed mission.
				if(m_CurrentMission.GetAccuracy() >= 35)
				{
					m_CurrentMission.setObjectiveCompleted(2,MissionData.COMPLETED);
					m_PlayerData.IncrementCoinsOwnedByValue(m_CurrentMission.m_MissionObjectives[2].CoinBonus);
					m_PlayerData.IncrementCoinsEarnedByValue(m_CurrentMission.m_MissionObjectives[2].CoinBonus);
					m_CurrentMission.SetCoinEarnedInMission(m_CurrentMission.m_MissionObjectives[2].CoinBonus);
				}

			}
		}
		//Objective 4 Player takes no damages( Atleast 70% Helth at the end of mission)
		if(m_CurrentMission.IsObjectiveCompleted(3) == MissionData.NOT_COMPLETED)
		{
			if(m_CurrentMission.IsMissionCompleted() == 1)
			{
				// A health of 70 passes and 69 fails. As in mission index 0, this needs the
				// CharDamage cached by InitMissionObjective.
				if(m_PlayerHealth.GetHealth() >= 70)
				{
					m_CurrentMission.setObjectiveCompleted(3,MissionData.COMPLETED);
					m_PlayerData.IncrementCoinsOwnedByValue(m_CurrentMission.m_MissionObjectives[3].CoinBonus);
					m_PlayerData.IncrementCoinsEarnedByValue(m_CurrentMission.m_MissionObjectives[3].CoinBonus);
					m_CurrentMission.SetCoinEarnedInMission(m_CurrentMission.m_MissionObjectives[3].CoinBonus);
				}
			}
		}
		//Objective 5: Perfect Booster Count / 5 booster 
		if(m_CurrentMission.IsObjectiveCompleted(4) == MissionData.NOT_COMPLETED)
		{
			// Five boosters are needed, so 4 fails. Like every booster objective in this class, it
			// is not tied to IsMissionCompleted().
			if(m_CurrentMission.GetBoosterUsedinMission() >= 5)
			{
				m_CurrentMission.setObjectiveCompleted(4,MissionData.COMPLETED);
				m_PlayerData.IncrementCoinsOwnedByValue(m_CurrentMission.m_MissionObjectives[4].CoinBonus);
				m_PlayerData.IncrementCoinsEarnedByValue(m_CurrentMission.m_MissionObjectives[4].CoinBonus);
				m_CurrentMission.SetCoinEarnedInMission(m_CurrentMission.m_MissionObjectives[4].CoinBonus);
			}
		}
	
		//Objective 6. finish the level only using your secondary weapon
		if(m_CurrentMission.IsObjectiveCompleted(5) == MissionData.NOT_COMPLETED)
		{
			if(m_CurrentMission.IsMissionCompleted() == 1)
			{
				// Uses the same slot rule as slot 5 of mission index 0: both slots must be filled
				// before the secondary weapon's IsGunUsed flag is read through its int-cast index.
				if(m_PlayerData.GetSecondaryWeapon() != eWeapons.NONE && m_PlayerData.GetPrimaryWeapon() != eWeapons.NONE)
				{
					if(Weapon.Instance.m_Weapons[(int)m_PlayerData.GetSecondaryWeapon()].IsGunUsed() == 0)
					{
						m_CurrentMission.setObjectiveCompleted(5,MissionData.COMPLETED);
						m_PlayerData.IncrementCoinsOwnedByValue(m_CurrentMission.m_MissionObjectives[5].CoinBonus);
						m_PlayerData.IncrementCoinsEarnedByValue(m_CurrentMission.m_MissionObjectives[5].CoinBonus);
						m_CurrentMission.SetCoinEarnedInMission(m_CurrentMission.m_MissionObjectives[5].CoinBonus);
					}
				}
				//If players doesn't have a secondary weapon then the task will be completed. (so that player doesn't get stuck at the obj)
				else if(m_CurrentMission.IsObjectiveCompleted(5) == MissionData.NOT_COMPLETED && m_CurrentMission.IsMissionCompleted() == 1 
				&&  m_PlayerData.GetSecondaryWeapon() == eWeapons.NONE)
				{
					// Paid only through the path where the secondary slot is NONE. A NONE primary
					// combined with a filled secondary leaves the objective open.
					m_CurrentMission.setObjectiveCompleted(5,MissionData.COMPLETED);
					m_PlayerData.IncrementCoinsOwnedByValue(m_CurrentMission.m_MissionObjectives[5].CoinBonus);
					m_PlayerData.IncrementCoinsEarnedByValue(m_CurrentMission.m_MissionObjectives[5].CoinBonus);
					m_CurrentMission.SetCoinEarnedInMission(m_CurrentMission.m_MissionObjectives[5].CoinBonus);
				}
			}
		}	
	}
	/// <summary>
	/// Checks mission index 3. It uses a SilverB grade, 210 seconds and 35 accuracy, then swaps in
	/// a kill multiplier of 7, a total bonus of 1500 and a finish without medkit use. Only the
	/// time, accuracy and medkit slots require a completed mission.
	/// </summary>
	private void CheckFtsy1Ms4ObjAtEnd()
	{
		//Objective 1 Level Gread bonus
		if(m_CurrentMission.IsObjectiveCompleted(0) == MissionData.NOT_COMPLETED)
		{	
			if(m_CurrentMission.GetMissionGrade() >= MissionGrade.SilverB)
			{
				m_CurrentMission.setObjectiveCompleted(0,MissionData.COMPLETED);
				m_PlayerData.IncrementCoinsOwnedByValue(m_CurrentMission.m_MissionObjectives[0].CoinBonus);
				m_PlayerData.IncrementCoinsEarnedByValue(m_CurrentMission.m_MissionObjectives[0].CoinBonus);
				m_CurrentMission.SetCoinEarnedInMission(m_CurrentMission.m_MissionObjectives[0].CoinBonus);
			}
		}
		//Objective 2 Clear the Level with in 210 Seconds.
		if(m_CurrentMission.IsObjectiveCompleted(1) == MissionData.NOT_COMPLETED)
		{
			if(m_CurrentMission.IsMissionCompleted() == 1)
			{
				if(m_CurrentMission.GetMissionElapsedTime() <= 210 )
				{
					m_CurrentMission.setObjectiveCompleted(1,MissionData.COMPLETED);
					m_PlayerData.IncrementCoinsOwnedByValue(m_CurrentMission.m_MissionObjectives[1].CoinBonus);
					m_PlayerData.IncrementCoinsEarnedByValue(m_CurrentMission.m_MissionObjectives[1].CoinBonus);
					m_CurrentMission.SetCoinEarnedInMission(m_CurrentMission.m_MissionObjectives[1].CoinBonus);
				}
			}
		}
		//Objective 3 35% accuracy
		if(m_CurrentMission.IsObjectiveCompleted(2) == MissionData.NOT_COMPLETED)
		{
			if(m_CurrentMission.IsMissionCompleted() == 1)
			{
				if(m_CurrentMission.GetAccuracy() >= 35)
				{
					m_CurrentMission.setObjectiveCompleted(2,MissionData.COMPLETED);
					m_PlayerData.IncrementCoinsOwnedByValue(m_CurrentMission.m_MissionObjectives[2].CoinBonus);
					m_PlayerData.IncrementCoinsEarnedByValue(m_CurrentMission.m_MissionObjectives[2].CoinBonus);
					m_CurrentMission.SetCoinEarnedInMission(m_CurrentMission.m_MissionObjectives[2].CoinBonus);
				}

			}
		}
		//Objective 4 7 kill multiplier
		if(m_CurrentMission.IsObjectiveCompleted(3) == MissionData.NOT_COMPLETED)
		{
			// A GetMaxKillMultiplier value of 7 passes and 6 fails.
			if(m_CurrentMission.GetMaxKillMultiplier() >= 7)
			{
				m_CurrentMission.setObjectiveCompleted(3,MissionData.COMPLETED);
				m_PlayerData.IncrementCoinsOwnedByValue(m_CurrentMission.m_MissionObjectives[3].CoinBonus);
				m_PlayerData.IncrementCoinsEarnedByValue(m_CurrentMission.m_MissionObjectives[3].CoinBonus);
				m_CurrentMission.SetCoinEarnedInMission(m_CurrentMission.m_MissionObjectives[3].CoinBonus);
			}
		}
		//Objective 5: Atleast 1500 Score
		if(m_CurrentMission.IsObjectiveCompleted(4) == MissionData.NOT_COMPLETED)
		{
			// A value of 1500 passes and 1499 fails. Because this slot is not gated on completion,
			// a score reached in a run that was not completed still pays.
			if(m_CurrentMission.m_TotalBonus >= 1500)
			{
				m_CurrentMission.setObjectiveCompleted(4,MissionData.COMPLETED);
				m_PlayerData.IncrementCoinsOwnedByValue(m_CurrentMission.m_MissionObjectives[4].CoinBonus);
				m_PlayerData.IncrementCoinsEarnedByValue(m_CurrentMission.m_MissionObjectives[4].CoinBonus);
				m_CurrentMission.SetCoinEarnedInMission(m_CurrentMission.m_MissionObjectives[4].CoinBonus);
			}
		}
	
		//Objective 6. How Much med kit did you use?(Zero is the answer)
		if(m_CurrentMission.IsObjectiveCompleted(5) == MissionData.NOT_COMPLETED)
		{
			if(m_CurrentMission.IsMissionCompleted() == 1)
			{
				// GetMedKitUsedinMission returns a flag rather than a count, so any recorded use
				// blocks this reward. The completion check above keeps an unfinished run, in which
				// no medkit may yet have been needed, from earning it.
				if(m_CurrentMission.GetMedKitUsedinMission() == false)
				{
					m_CurrentMission.setObjectiveCompleted(5,MissionData.COMPLETED);
					m_PlayerData.IncrementCoinsOwnedByValue(m_CurrentMission.m_MissionObjectives[5].CoinBonus);
					m_PlayerData.IncrementCoinsEarnedByValue(m_CurrentMission.m_MissionObjectives[5].CoinBonus);
					m_CurrentMission.SetCoinEarnedInMission(m_CurrentMission.m_MissionObjectives[5].CoinBonus);
				}
			}
		}	
	}
	/// <summary>
	/// Checks mission index 4. Accuracy rises to 40, remaining health to 80 and boosters to 5. Slot
	/// 5 tests a headshot streak instead of a weapon or medkit rule, and it pays without a
	/// completed mission.
	/// </summary>
	private void CheckFtsy1Ms5ObjAtEnd()
	{
		//Objective 1 Level Gread bonus
		if(m_CurrentMission.IsObjectiveCompleted(0) == MissionData.NOT_COMPLETED)
		{	
			if(m_CurrentMission.GetMissionGrade() >= MissionGrade.SilverB)
			{
				m_CurrentMission.setObjectiveCompleted(0,MissionData.COMPLETED);
				m_PlayerData.IncrementCoinsOwnedByValue(m_CurrentMission.m_MissionObjectives[0].CoinBonus);
				m_PlayerData.IncrementCoinsEarnedByValue(m_CurrentMission.m_MissionObjectives[0].CoinBonus);
				m_CurrentMission.SetCoinEarnedInMission(m_CurrentMission.m_MissionObjectives[0].CoinBonus);
			}
		}
		//Objective 2 Clear the Level with in 210 Seconds.
		if(m_CurrentMission.IsObjectiveCompleted(1) == MissionData.NOT_COMPLETED)
		{
			if(m_CurrentMission.IsMissionCompleted() == 1)
			{
				if(m_CurrentMission.GetMissionElapsedTime() <= 210 )
				{
					m_CurrentMission.setObjectiveCompleted(1,MissionData.COMPLETED);
					m_PlayerData.IncrementCoinsOwnedByValue(m_CurrentMission.m_MissionObjectives[1].CoinBonus);
					m_PlayerData.IncrementCoinsEarnedByValue(m_CurrentMission.m_MissionObjectives[1].CoinBonus);
					m_CurrentMission.SetCoinEarnedInMission(m_CurrentMission.m_MissionObjectives[1].CoinBonus);
				}
			}
		}
		//Objective 3 40% accuracy
		if(m_CurrentMission.IsObjectiveCompleted(2) == MissionData.NOT_COMPLETED)
		{
			if(m_CurrentMission.IsMissionCompleted() == 1)
			{
				// Exactly 40 passes and 39 fails, for a completed mission only.
				if(m_CurrentMission.GetAccuracy() >= 40)
				{
					m_CurrentMission.setObjectiveCompleted(2,MissionData.COMPLETED);
					m_PlayerData.IncrementCoinsOwnedByValue(m_CurrentMission.m_MissionObjectives[2].CoinBonus);
					m_PlayerData.IncrementCoinsEarnedByValue(m_CurrentMission.m_MissionObjectives[2].CoinBonus);
					m_CurrentMission.SetCoinEarnedInMission(m_CurrentMission.m_MissionObjectives[2].CoinBonus);
				}
			}
		}
		//Objective 4 Player takes no damages( Atleast 80% Helth at the end of mission)
		if(m_CurrentMission.IsObjectiveCompleted(3) == MissionData.NOT_COMPLETED)
		{
			if(m_CurrentMission.IsMissionCompleted() == 1)
			{
				// A health of 80 or more when the check runs passes, and 79 fails. This reads the
				// cached CharDamage, like the other health objectives.
				if(m_PlayerHealth.GetHealth() >= 80)
				{
					m_CurrentMission.setObjectiveCompleted(3,MissionData.COMPLETED);
					m_PlayerData.IncrementCoinsOwnedByValue(m_CurrentMission.m_MissionObjectives[3].CoinBonus);
					m_PlayerData.IncrementCoinsEarnedByValue(m_CurrentMission.m_MissionObjectives[3].CoinBonus);
					m_CurrentMission.SetCoinEarnedInMission(m_CurrentMission.m_MissionObjectives[3].CoinBonus);
				}
			}
		}
		//Objective 5: Perfect Booster Count / 5 booster 
		if(m_CurrentMission.IsObjectiveCompleted(4) == MissionData.NOT_COMPLETED)
		{
			if(m_CurrentMission.GetBoosterUsedinMission() >= 5)
			{
				m_CurrentMission.setObjectiveCompleted(4,MissionData.COMPLETED);
				m_PlayerData.IncrementCoinsOwnedByValue(m_CurrentMission.m_MissionObjectives[4].CoinBonus);
				m_PlayerData.IncrementCoinsEarnedByValue(m_CurrentMission.m_MissionObjectives[4].CoinBonus);
				m_CurrentMission.SetCoinEarnedInMission(m_CurrentMission.m_MissionObjectives[4].CoinBonus);
			}
		}
	
		//Objective 6. There should be at least 3 headshot in a row!
		if(m_CurrentMission.IsObjectiveCompleted(5) == MissionData.NOT_COMPLETED)
		{
			// Compares GetMaxHeadShotInRow against 3, so 3 passes and 2 fails. This slot is not
			// tied to IsMissionCompleted().
			if(m_CurrentMission.GetMaxHeadShotInRow() >= 3)
			{
				m_CurrentMission.setObjectiveCompleted(5,MissionData.COMPLETED);
				m_PlayerData.IncrementCoinsOwnedByValue(m_CurrentMission.m_MissionObjectives[5].CoinBonus);
				m_PlayerData.IncrementCoinsEarnedByValue(m_CurrentMission.m_MissionObjectives[5].CoinBonus);
				m_CurrentMission.SetCoinEarnedInMission(m_CurrentMission.m_MissionObjectives[5].CoinBonus);
			}
		}	
	}
	/// <summary>
	/// Checks mission index 5. It keeps SilverB, 210 seconds and 40 accuracy, and asks for a kill
	/// multiplier of 10. Slot 4 holds the primary-weapon rule and slot 5 holds the collectables
	/// test.
	/// </summary>
	private void CheckFtsy1Ms6ObjAtEnd()
	{
		//Objective 1 Level Gread bonus
		if(m_CurrentMission.IsObjectiveCompleted(0) == MissionData.NOT_COMPLETED)
		{	
			if(m_CurrentMission.GetMissionGrade() >= MissionGrade.SilverB)
			{
				m_CurrentMission.setObjectiveCompleted(0,MissionData.COMPLETED);
				m_PlayerData.IncrementCoinsOwnedByValue(m_CurrentMission.m_MissionObjectives[0].CoinBonus);
				m_PlayerData.IncrementCoinsEarnedByValue(m_CurrentMission.m_MissionObjectives[0].CoinBonus);
				m_CurrentMission.SetCoinEarnedInMission(m_CurrentMission.m_MissionObjectives[0].CoinBonus);
			}
		}
		//Objective 2 Clear the Level with in 210 Seconds.
		if(m_CurrentMission.IsObjectiveCompleted(1) == MissionData.NOT_COMPLETED)
		{
			if(m_CurrentMission.IsMissionCompleted() == 1)
			{
				if(m_CurrentMission.GetMissionElapsedTime() <= 210 )
				{
					m_CurrentMission.setObjectiveCompleted(1,MissionData.COMPLETED);
					m_PlayerData.IncrementCoinsOwnedByValue(m_CurrentMission.m_MissionObjectives[1].CoinBonus);
					m_PlayerData.IncrementCoinsEarnedByValue(m_CurrentMission.m_MissionObjectives[1].CoinBonus);
					m_CurrentMission.SetCoinEarnedInMission(m_CurrentMission.m_MissionObjectives[1].CoinBonus);
				}
			}
		}
		//Objective 3 40% accuracy
		if(m_CurrentMission.IsObjectiveCompleted(2) == MissionData.NOT_COMPLETED)
		{
			if(m_CurrentMission.IsMissionCompleted() == 1)
			{
				if(m_CurrentMission.GetAccuracy() >= 40)
				{
					m_CurrentMission.setObjectiveCompleted(2,MissionData.COMPLETED);
					m_PlayerData.IncrementCoinsOwnedByValue(m_CurrentMission.m_MissionObjectives[2].CoinBonus);
					m_PlayerData.IncrementCoinsEarnedByValue(m_CurrentMission.m_MissionObjectives[2].CoinBonus);
					m_CurrentMission.SetCoinEarnedInMission(m_CurrentMission.m_MissionObjectives[2].CoinBonus);
				}
			}
		}
		//Objective 4 10 kill multiplier
		if(m_CurrentMission.IsObjectiveCompleted(3) == MissionData.NOT_COMPLETED)
		{
			// A value of 10 passes and 9 fails. It is not gated on completion.
			if(m_CurrentMission.GetMaxKillMultiplier() >= 10)
			{
				m_CurrentMission.setObjectiveCompleted(3,MissionData.COMPLETED);
				m_PlayerData.IncrementCoinsOwnedByValue(m_CurrentMission.m_MissionObjectives[3].CoinBonus);
				m_PlayerData.IncrementCoinsEarnedByValue(m_CurrentMission.m_MissionObjectives[3].CoinBonus);
				m_CurrentMission.SetCoinEarnedInMission(m_CurrentMission.m_MissionObjectives[3].CoinBonus);
			}
		}
		//Objective 5: Finish the mission only by using primary weapon.
		if(m_CurrentMission.IsObjectiveCompleted(4) == MissionData.NOT_COMPLETED)
		{
			if(m_CurrentMission.IsMissionCompleted() == 1)
			{
				// Mirrors the secondary-weapon rule: both slots must be filled before the primary
				// slot's eWeapons value is cast to an index into Weapon.Instance.m_Weapons.
				if(m_PlayerData.GetPrimaryWeapon() != eWeapons.NONE && m_PlayerData.GetSecondaryWeapon() != eWeapons.NONE)
				{
					// The objective completes when the weapon in the primary slot reports
					// IsGunUsed() equal to 0.
					if(Weapon.Instance.m_Weapons[(int)m_PlayerData.GetPrimaryWeapon()].IsGunUsed() == 0)
					{
						m_CurrentMission.setObjectiveCompleted(4,MissionData.COMPLETED);
						m_PlayerData.IncrementCoinsOwnedByValue(m_CurrentMission.m_MissionObjectives[4].CoinBonus);
						m_PlayerData.IncrementCoinsEarnedByValue(m_CurrentMission.m_MissionObjectives[4].CoinBonus);
						m_CurrentMission.SetCoinEarnedInMission(m_CurrentMission.m_MissionObjectives[4].CoinBonus);
					}
				}
				//If players doesn't have a primary weapon then the task will be completed. (so that player doesn't get stuck at the obj)
				else if(m_CurrentMission.IsObjectiveCompleted(4) == MissionData.NOT_COMPLETED && m_CurrentMission.IsMissionCompleted() == 1 
				&&  m_PlayerData.GetPrimaryWeapon() == eWeapons.NONE)
				{
					// Reached when a slot is NONE and the primary slot is among them. A NONE
					// secondary combined with a filled primary awards nothing on this call.
					m_CurrentMission.setObjectiveCompleted(4,MissionData.COMPLETED);
					m_PlayerData.IncrementCoinsOwnedByValue(m_CurrentMission.m_MissionObjectives[4].CoinBonus);
					m_PlayerData.IncrementCoinsEarnedByValue(m_CurrentMission.m_MissionObjectives[4].CoinBonus);
					m_CurrentMission.SetCoinEarnedInMission(m_CurrentMission.m_MissionObjectives[4].CoinBonus);
				}
			}
		}	
		//Objective 6. Collect all the collectables in the level
		if(m_CurrentMission.IsObjectiveCompleted(5) == MissionData.NOT_COMPLETED)
		{
			// Uses the same collectable test as mission index 1. A mission that reports zero
			// collectables passes immediately, and a completed mission is not required.
			if(m_CurrentMission.GetTotalItemsCollectedOfAllTypesLocal() >= m_CurrentMission.GetTotalCollectablesInMission() )
			{
				m_CurrentMission.setObjectiveCompleted(5,MissionData.COMPLETED);
				m_PlayerData.IncrementCoinsOwnedByValue(m_CurrentMission.m_MissionObjectives[5].CoinBonus);
				m_PlayerData.IncrementCoinsEarnedByValue(m_CurrentMission.m_MissionObjectives[5].CoinBonus);
				m_CurrentMission.SetCoinEarnedInMission(m_CurrentMission.m_MissionObjectives[5].CoinBonus);
			}		
		}
	}
	/// <summary>
	/// Checks mission index 6. The time limit extends to 285 and accuracy rises to 45. The mission
	/// adds a headshot test of 5, a total bonus of 2100 and a finish without medkit use.
	/// </summary>
	private void CheckFtsy1Ms7ObjAtEnd()
	{
		//Objective 1 Level Gread bonus
		if(m_CurrentMission.IsObjectiveCompleted(0) == MissionData.NOT_COMPLETED)
		{	
			if(m_CurrentMission.GetMissionGrade() >= MissionGrade.SilverB)
			{
				m_CurrentMission.setObjectiveCompleted(0,MissionData.COMPLETED);
				m_PlayerData.IncrementCoinsOwnedByValue(m_CurrentMission.m_MissionObjectives[0].CoinBonus);
				m_PlayerData.IncrementCoinsEarnedByValue(m_CurrentMission.m_MissionObjectives[0].CoinBonus);
				m_CurrentMission.SetCoinEarnedInMission(m_CurrentMission.m_MissionObjectives[0].CoinBonus);
			}
		}
		//Objective 2 Clear the Level with in 285 Seconds.
		if(m_CurrentMission.IsObjectiveCompleted(1) == MissionData.NOT_COMPLETED)
		{
			if(m_CurrentMission.IsMissionCompleted() == 1)
			{
				// The limit is inclusive: 285 passes and 286 fails.
				if(m_CurrentMission.GetMissionElapsedTime() <= 285 )
				{
					m_CurrentMission.setObjectiveCompleted(1,MissionData.COMPLETED);
					m_PlayerData.IncrementCoinsOwnedByValue(m_CurrentMission.m_MissionObjectives[1].CoinBonus);
					m_PlayerData.IncrementCoinsEarnedByValue(m_CurrentMission.m_MissionObjectives[1].CoinBonus);
					m_CurrentMission.SetCoinEarnedInMission(m_CurrentMission.m_MissionObjectives[1].CoinBonus);
				}
			}
		}
		//Objective 3 45% accuracy
		if(m_CurrentMission.IsObjectiveCompleted(2) == MissionData.NOT_COMPLETED)
		{
			if(m_CurrentMission.IsMissionCompleted() == 1)
			{
				// Exactly 45 passes and 44 fails, for a completed mission only.
				if(m_CurrentMission.GetAccuracy() >= 45)
				{
					m_CurrentMission.setObjectiveCompleted(2,MissionData.COMPLETED);
					m_PlayerData.IncrementCoinsOwnedByValue(m_CurrentMission.m_MissionObjectives[2].CoinBonus);
					m_PlayerData.IncrementCoinsEarnedByValue(m_CurrentMission.m_MissionObjectives[2].CoinBonus);
					m_CurrentMission.SetCoinEarnedInMission(m_CurrentMission.m_MissionObjectives[2].CoinBonus);
				}

			}
		}
		//Objective 4 5+ HS in mission
		if(m_CurrentMission.IsObjectiveCompleted(3) == MissionData.NOT_COMPLETED)
		{
			// Uses GetMaxHeadShotInRow, the same getter as the three-headshot objective of mission
			// index 4. A value of 5 passes and 4 fails.
			if(m_CurrentMission.GetMaxHeadShotInRow() >= 5)
			{
				m_CurrentMission.setObjectiveCompleted(3,MissionData.COMPLETED);
				m_PlayerData.IncrementCoinsOwnedByValue(m_CurrentMission.m_MissionObjectives[3].CoinBonus);
				m_PlayerData.IncrementCoinsEarnedByValue(m_CurrentMission.m_MissionObjectives[3].CoinBonus);
				m_CurrentMission.SetCoinEarnedInMission(m_CurrentMission.m_MissionObjectives[3].CoinBonus);
			}
		}
		//Objective 5: Collect atleast 2100 Score
		if(m_CurrentMission.IsObjectiveCompleted(4) == MissionData.NOT_COMPLETED)
		{
			// A value of 2100 passes and 2099 fails. Like the other score slots, it pays without a
			// completed mission.
			if(m_CurrentMission.m_TotalBonus >= 2100)
			{
				m_CurrentMission.setObjectiveCompleted(4,MissionData.COMPLETED);
				m_PlayerData.IncrementCoinsOwnedByValue(m_CurrentMission.m_MissionObjectives[4].CoinBonus);
				m_PlayerData.IncrementCoinsEarnedByValue(m_CurrentMission.m_MissionObjectives[4].CoinBonus);
				m_CurrentMission.SetCoinEarnedInMission(m_CurrentMission.m_MissionObjectives[4].CoinBonus);
			}
		}
	
		//Objective 6. Win the mission without using the medkit.
		if(m_CurrentMission.IsObjectiveCompleted(5) == MissionData.NOT_COMPLETED)
		{
			if(m_CurrentMission.IsMissionCompleted() == 1)
			{
				// Any medkit use recorded on the mission blocks this reward. The completion gate
				// keeps an unfinished run from earning it.
				if(m_CurrentMission.GetMedKitUsedinMission() == false)
				{
					m_CurrentMission.setObjectiveCompleted(5,MissionData.COMPLETED);
					m_PlayerData.IncrementCoinsOwnedByValue(m_CurrentMission.m_MissionObjectives[5].CoinBonus);
					m_PlayerData.IncrementCoinsEarnedByValue(m_CurrentMission.m_MissionObjectives[5].CoinBonus);
					m_CurrentMission.SetCoinEarnedInMission(m_CurrentMission.m_MissionObjectives[5].CoinBonus);
				}
			}
		}	
	}
	/// <summary>
	/// Checks mission index 7. The grade threshold becomes PlatinumAPlus, the time limit returns to
	/// 210 and accuracy stays at 45. Slot 3 holds a total bonus of 3200, slot 4 the primary-weapon
	/// rule and slot 5 a finish without medkit use.
	/// </summary>
	private void CheckFtsy1Ms8ObjAtEnd()
	{
		//Objective 1 Level Gread bonus
		if(m_CurrentMission.IsObjectiveCompleted(0) == MissionData.NOT_COMPLETED)
		{	
			// PlatinumAPlus and any member with a larger underlying value pass.
			if(m_CurrentMission.GetMissionGrade() >= MissionGrade.PlatinumAPlus)
			{
				m_CurrentMission.setObjectiveCompleted(0,MissionData.COMPLETED);
				m_PlayerData.IncrementCoinsOwnedByValue(m_CurrentMission.m_MissionObjectives[0].CoinBonus);
				m_PlayerData.IncrementCoinsEarnedByValue(m_CurrentMission.m_MissionObjectives[0].CoinBonus);
				m_CurrentMission.SetCoinEarnedInMission(m_CurrentMission.m_MissionObjectives[0].CoinBonus);
			}
		}
		//Objective 2 Clear the Level with in 210 Seconds.
		if(m_CurrentMission.IsObjectiveCompleted(1) == MissionData.NOT_COMPLETED)
		{
			if(m_CurrentMission.IsMissionCompleted() == 1)
			{
				if(m_CurrentMission.GetMissionElapsedTime() <= 210 )
				{
					m_CurrentMission.setObjectiveCompleted(1,MissionData.COMPLETED);
					m_PlayerData.IncrementCoinsOwnedByValue(m_CurrentMission.m_MissionObjectives[1].CoinBonus);
					m_PlayerData.IncrementCoinsEarnedByValue(m_CurrentMission.m_MissionObjectives[1].CoinBonus);
					m_CurrentMission.SetCoinEarnedInMission(m_CurrentMission.m_MissionObjectives[1].CoinBonus);
				}
			}
		}
		//Objective 3 45% accuracy
		if(m_CurrentMission.IsObjectiveCompleted(2) == MissionData.NOT_COMPLETED)
		{
			if(m_CurrentMission.IsMissionCompleted() == 1)
			{
				if(m_CurrentMission.GetAccuracy() >= 45)
				{
					m_CurrentMission.setObjectiveCompleted(2,MissionData.COMPLETED);
					m_PlayerData.IncrementCoinsOwnedByValue(m_CurrentMission.m_MissionObjectives[2].CoinBonus);
					m_PlayerData.IncrementCoinsEarnedByValue(m_CurrentMission.m_MissionObjectives[2].CoinBonus);
					m_CurrentMission.SetCoinEarnedInMission(m_CurrentMission.m_MissionObjectives[2].CoinBonus);
				}

			}
		}
		//Objective 4 3200 XP
		if(m_CurrentMission.IsObjectiveCompleted(3) == MissionData.NOT_COMPLETED)
		{
			// Compares m_TotalBonus, the same field the score objectives of other missions read. A
			// value of 3200 passes and 3199 fails, with no completion requirement.
			if(m_CurrentMission.m_TotalBonus >= 3200)
			{
				m_CurrentMission.setObjectiveCompleted(3,MissionData.COMPLETED);
				m_PlayerData.IncrementCoinsOwnedByValue(m_CurrentMission.m_MissionObjectives[3].CoinBonus);
				m_PlayerData.IncrementCoinsEarnedByValue(m_CurrentMission.m_MissionObjectives[3].CoinBonus);
				m_CurrentMission.SetCoinEarnedInMission(m_CurrentMission.m_MissionObjectives[3].CoinBonus);
			}
		}
		//Objective 5: Finish the mission only by using primary weapon.
		if(m_CurrentMission.IsObjectiveCompleted(4) == MissionData.NOT_COMPLETED)
		{
			if(m_CurrentMission.IsMissionCompleted() == 1)
			{
				// Uses the same slot rule as mission index 5: both slots must be filled, and then
				// the primary weapon's IsGunUsed flag decides.
				if(m_PlayerData.GetPrimaryWeapon() != eWeapons.NONE && m_PlayerData.GetSecondaryWeapon() != eWeapons.NONE)
				{
					if(Weapon.Instance.m_Weapons[(int)m_PlayerData.GetPrimaryWeapon()].IsGunUsed() == 0)
					{
						m_CurrentMission.setObjectiveCompleted(4,MissionData.COMPLETED);
						m_PlayerData.IncrementCoinsOwnedByValue(m_CurrentMission.m_MissionObjectives[4].CoinBonus);
						m_PlayerData.IncrementCoinsEarnedByValue(m_CurrentMission.m_MissionObjectives[4].CoinBonus);
						m_CurrentMission.SetCoinEarnedInMission(m_CurrentMission.m_MissionObjectives[4].CoinBonus);
					}
				}
				//If players doesn't have a primary weapon then the task will be completed. (so that player doesn't get stuck at the obj)
				else if(m_CurrentMission.IsObjectiveCompleted(4) == MissionData.NOT_COMPLETED && m_CurrentMission.IsMissionCompleted() == 1 
				&&  m_PlayerData.GetPrimaryWeapon() == eWeapons.NONE)
				{
					// Reached only when the primary slot is NONE. A NONE secondary combined with a
					// filled primary falls through both branches.
					m_CurrentMission.setObjectiveCompleted(4,MissionData.COMPLETED);
					m_PlayerData.IncrementCoinsOwnedByValue(m_CurrentMission.m_MissionObjectives[4].CoinBonus);
					m_PlayerData.IncrementCoinsEarnedByValue(m_CurrentMission.m_MissionObjectives[4].CoinBonus);
					m_CurrentMission.SetCoinEarnedInMission(m_CurrentMission.m_MissionObjectives[4].CoinBonus);
				}
			}
		}	
		//Objective 6. Win the mission without using the medkit.
		if(m_CurrentMission.IsObjectiveCompleted(5) == MissionData.NOT_COMPLETED)
		{
			if(m_CurrentMission.IsMissionCompleted() == 1)
			{
				// A medkit-use flag of false is required, and the completion check above must
				// already have passed.
				if(m_CurrentMission.GetMedKitUsedinMission() == false)
				{
					m_CurrentMission.setObjectiveCompleted(5,MissionData.COMPLETED);
					m_PlayerData.IncrementCoinsOwnedByValue(m_CurrentMission.m_MissionObjectives[5].CoinBonus);
					m_PlayerData.IncrementCoinsEarnedByValue(m_CurrentMission.m_MissionObjectives[5].CoinBonus);
					m_CurrentMission.SetCoinEarnedInMission(m_CurrentMission.m_MissionObjectives[5].CoinBonus);
				}
			}
		}	
	}
	/// <summary>
	/// Checks mission index 8. It requires PlatinumAPlus, allows 300 seconds and sets accuracy at
	/// 30. Collectables move to slot 3, a weapon-slot objective to slot 4 and an 80-health finish
	/// to slot 5. The rewards follow the slot, so each pays m_MissionObjectives at its own index.
	/// </summary>
	private void CheckFtsy1Ms9ObjAtEnd()
	{
		//Objective 1 Level Gread bonus
		if(m_CurrentMission.IsObjectiveCompleted(0) == MissionData.NOT_COMPLETED)
		{	
			if(m_CurrentMission.GetMissionGrade() >= MissionGrade.PlatinumAPlus)
			{
				m_CurrentMission.setObjectiveCompleted(0,MissionData.COMPLETED);
				m_PlayerData.IncrementCoinsOwnedByValue(m_CurrentMission.m_MissionObjectives[0].CoinBonus);
				m_PlayerData.IncrementCoinsEarnedByValue(m_CurrentMission.m_MissionObjectives[0].CoinBonus);
				m_CurrentMission.SetCoinEarnedInMission(m_CurrentMission.m_MissionObjectives[0].CoinBonus);
			}
		}
		//Objective 2 Clear the Level with in 300 Seconds.
		if(m_CurrentMission.IsObjectiveCompleted(1) == MissionData.NOT_COMPLETED)
		{
			if(m_CurrentMission.IsMissionCompleted() == 1)
			{
				// The limit is inclusive: 300 passes and 301 fails.
				if(m_CurrentMission.GetMissionElapsedTime() <= 300 )
				{
					m_CurrentMission.setObjectiveCompleted(1,MissionData.COMPLETED);
					m_PlayerData.IncrementCoinsOwnedByValue(m_CurrentMission.m_MissionObjectives[1].CoinBonus);
					m_PlayerData.IncrementCoinsEarnedByValue(m_CurrentMission.m_MissionObjectives[1].CoinBonus);
					m_CurrentMission.SetCoinEarnedInMission(m_CurrentMission.m_MissionObjectives[1].CoinBonus);
				}
			}
		}
		//Objective 3 30% accuracy
		if(m_CurrentMission.IsObjectiveCompleted(2) == MissionData.NOT_COMPLETED)
		{
			if(m_CurrentMission.IsMissionCompleted() == 1)
			{
				if(m_CurrentMission.GetAccuracy() >= 30)
				{
					m_CurrentMission.setObjectiveCompleted(2,MissionData.COMPLETED);
					m_PlayerData.IncrementCoinsOwnedByValue(m_CurrentMission.m_MissionObjectives[2].CoinBonus);
					m_PlayerData.IncrementCoinsEarnedByValue(m_CurrentMission.m_MissionObjectives[2].CoinBonus);
					m_CurrentMission.SetCoinEarnedInMission(m_CurrentMission.m_MissionObjectives[2].CoinBonus);
				}

			}
		}
		//Objective 4 Collect all the collectables in the level
		if(m_CurrentMission.IsObjectiveCompleted(3) == MissionData.NOT_COMPLETED)
		{
			// In this mission, collectables sit in slot 3, so the bonus paid is
			// m_MissionObjectives[3].CoinBonus rather than slot 5's, as in mission indices 1 and
			// 5. Zero collectables still passes at once.
			if(m_CurrentMission.GetTotalItemsCollectedOfAllTypesLocal() >= m_CurrentMission.GetTotalCollectablesInMission() )
			{
				m_CurrentMission.setObjectiveCompleted(3,MissionData.COMPLETED);
				m_PlayerData.IncrementCoinsOwnedByValue(m_CurrentMission.m_MissionObjectives[3].CoinBonus);
				m_PlayerData.IncrementCoinsEarnedByValue(m_CurrentMission.m_MissionObjectives[3].CoinBonus);
				m_CurrentMission.SetCoinEarnedInMission(m_CurrentMission.m_MissionObjectives[3].CoinBonus);
			}		
		}
		//Objective 5: Finish the mission only by using primary weapon.
		if(m_CurrentMission.IsObjectiveCompleted(4) == MissionData.NOT_COMPLETED)
		{
			if(m_CurrentMission.IsMissionCompleted() == 1)
			{
				if(m_PlayerData.GetPrimaryWeapon() != eWeapons.NONE && m_PlayerData.GetSecondaryWeapon() != eWeapons.NONE)
				{
					// When both slots are filled, this slot-4 check reads the weapon in the
					// secondary slot. IsGunUsed() equal to 0 completes the objective.
					if(Weapon.Instance.m_Weapons[(int)m_PlayerData.GetSecondaryWeapon()].IsGunUsed() == 0)
					{
						m_CurrentMission.setObjectiveCompleted(4,MissionData.COMPLETED);
						m_PlayerData.IncrementCoinsOwnedByValue(m_CurrentMission.m_MissionObjectives[4].CoinBonus);
						m_PlayerData.IncrementCoinsEarnedByValue(m_CurrentMission.m_MissionObjectives[4].CoinBonus);
						m_CurrentMission.SetCoinEarnedInMission(m_CurrentMission.m_MissionObjectives[4].CoinBonus);
					}
				}
				//If players doesn't have a secondary weapon then the task will be completed. (so that player doesn't get stuck at the obj)
				else if(m_CurrentMission.IsObjectiveCompleted(4) == MissionData.NOT_COMPLETED && m_CurrentMission.IsMissionCompleted() == 1 
				&&  m_PlayerData.GetSecondaryWeapon() == eWeapons.NONE)
				{
					// Reached when a slot is NONE and the secondary slot is among them. A NONE
					// primary with a filled secondary leaves slot 4 open.
					m_CurrentMission.setObjectiveCompleted(4,MissionData.COMPLETED);
					m_PlayerData.IncrementCoinsOwnedByValue(m_CurrentMission.m_MissionObjectives[4].CoinBonus);
					m_PlayerData.IncrementCoinsEarnedByValue(m_CurrentMission.m_MissionObjectives[4].CoinBonus);
					m_CurrentMission.SetCoinEarnedInMission(m_CurrentMission.m_MissionObjectives[4].CoinBonus);
				}
			}
		}	
		//Objective 6. Finish the miso with Helth of atleast 80%.
		if(m_CurrentMission.IsObjectiveCompleted(5) == MissionData.NOT_COMPLETED)
		{
			if(m_CurrentMission.IsMissionCompleted() == 1)
			{
				// A health of 80 passes and 79 fails. It needs the CharDamage cached by
				// InitMissionObjective.
				if(m_PlayerHealth.GetHealth() >= 80)
				{	
					m_CurrentMission.setObjectiveCompleted(5,MissionData.COMPLETED);
					m_PlayerData.IncrementCoinsOwnedByValue(m_CurrentMission.m_MissionObjectives[5].CoinBonus);
					m_PlayerData.IncrementCoinsEarnedByValue(m_CurrentMission.m_MissionObjectives[5].CoinBonus);
					m_CurrentMission.SetCoinEarnedInMission(m_CurrentMission.m_MissionObjectives[5].CoinBonus);
				}
			}
		}	
	}
	/// <summary>
	/// Checks mission index 9. It asks for a DiamondS grade, 300 seconds, 60 accuracy, a kill
	/// multiplier of 5, a total bonus of 2500 and a finish without medkit use. Only the time,
	/// accuracy and medkit slots require a completed mission.
	/// </summary>
	private void CheckFtsy1Ms10ObjAtEnd()
	{
		//Objective 1 S++ Level Gread bonus
		if(m_CurrentMission.IsObjectiveCompleted(0) == MissionData.NOT_COMPLETED)
		{	
			// DiamondS and any member with a larger underlying value pass.
			if(m_CurrentMission.GetMissionGrade() >= MissionGrade.DiamondS)
			{
				m_CurrentMission.setObjectiveCompleted(0,MissionData.COMPLETED);
				m_PlayerData.IncrementCoinsOwnedByValue(m_CurrentMission.m_MissionObjectives[0].CoinBonus);
				m_PlayerData.IncrementCoinsEarnedByValue(m_CurrentMission.m_MissionObjectives[0].CoinBonus);
				m_CurrentMission.SetCoinEarnedInMission(m_CurrentMission.m_MissionObjectives[0].CoinBonus);
			}
		}
		//Objective 2 Clear the Level with in 300 Seconds.
		if(m_CurrentMission.IsObjectiveCompleted(1) == MissionData.NOT_COMPLETED)
		{
			if(m_CurrentMission.IsMissionCompleted() == 1)
			{
				if(m_CurrentMission.GetMissionElapsedTime() <= 300 )
				{
					m_CurrentMission.setObjectiveCompleted(1,MissionData.COMPLETED);
					m_PlayerData.IncrementCoinsOwnedByValue(m_CurrentMission.m_MissionObjectives[1].CoinBonus);
					m_PlayerData.IncrementCoinsEarnedByValue(m_CurrentMission.m_MissionObjectives[1].CoinBonus);
					m_CurrentMission.SetCoinEarnedInMission(m_CurrentMission.m_MissionObjectives[1].CoinBonus);
				}
			}
		}
		//Objective 3 60% accuracy
		if(m_CurrentMission.IsObjectiveCompleted(2) == MissionData.NOT_COMPLETED)
		{
			if(m_CurrentMission.IsMissionCompleted() == 1)
			{
				// Exactly 60 passes and 59 fails, for a completed mission only.
				if(m_CurrentMission.GetAccuracy() >= 60)
				{
					m_CurrentMission.setObjectiveCompleted(2,MissionData.COMPLETED);
					m_PlayerData.IncrementCoinsOwnedByValue(m_CurrentMission.m_MissionObjectives[2].CoinBonus);
					m_PlayerData.IncrementCoinsEarnedByValue(m_CurrentMission.m_MissionObjectives[2].CoinBonus);
					m_CurrentMission.SetCoinEarnedInMission(m_CurrentMission.m_MissionObjectives[2].CoinBonus);
				}
			}
		}
		//Objective 4 Kill Multyplier of 5+
		if(m_CurrentMission.IsObjectiveCompleted(3) == MissionData.NOT_COMPLETED)
		{
			// A value of 5 passes and 4 fails. It is not gated on completion.
			if(m_CurrentMission.GetMaxKillMultiplier() >= 5)
			{
				m_CurrentMission.setObjectiveCompleted(3,MissionData.COMPLETED);
				m_PlayerData.IncrementCoinsOwnedByValue(m_CurrentMission.m_MissionObjectives[3].CoinBonus);
				m_PlayerData.IncrementCoinsEarnedByValue(m_CurrentMission.m_MissionObjectives[3].CoinBonus);
				m_CurrentMission.SetCoinEarnedInMission(m_CurrentMission.m_MissionObjectives[3].CoinBonus);
			}
		}
		//Objective 5: Atleast 2500 Score
		if(m_CurrentMission.IsObjectiveCompleted(4) == MissionData.NOT_COMPLETED)
		{
			// A value of 2500 passes and 2499 fails, read from the m_TotalBonus field.
			if(m_CurrentMission.m_TotalBonus >= 2500)
			{
				m_CurrentMission.setObjectiveCompleted(4,MissionData.COMPLETED);
				m_PlayerData.IncrementCoinsOwnedByValue(m_CurrentMission.m_MissionObjectives[4].CoinBonus);
				m_PlayerData.IncrementCoinsEarnedByValue(m_CurrentMission.m_MissionObjectives[4].CoinBonus);
				m_CurrentMission.SetCoinEarnedInMission(m_CurrentMission.m_MissionObjectives[4].CoinBonus);
			}
		}
		//Objective 6. Win the mission without using the medkit.
		if(m_CurrentMission.IsObjectiveCompleted(5) == MissionData.NOT_COMPLETED)
		{
			if(m_CurrentMission.IsMissionCompleted() == 1)
			{
				// Any recorded medkit use blocks the slot-5 reward.
				if(m_CurrentMission.GetMedKitUsedinMission() == false)
				{
					m_CurrentMission.setObjectiveCompleted(5,MissionData.COMPLETED);
					m_PlayerData.IncrementCoinsOwnedByValue(m_CurrentMission.m_MissionObjectives[5].CoinBonus);
					m_PlayerData.IncrementCoinsEarnedByValue(m_CurrentMission.m_MissionObjectives[5].CoinBonus);
					m_CurrentMission.SetCoinEarnedInMission(m_CurrentMission.m_MissionObjectives[5].CoinBonus);
				}
			}
		}	
	}
	/// <summary>
	/// Checks mission index 10. It requires PlatinumAPlus, allows 360 seconds and sets accuracy at
	/// 30. Slot 3 holds a total bonus of 1500, slot 4 the primary-weapon rule and slot 5 a finish
	/// without medkit use.
	/// </summary>
	private void CheckFtsy1Ms11ObjAtEnd()
	{
		//Objective 1 Level Gread bonus
		if(m_CurrentMission.IsObjectiveCompleted(0) == MissionData.NOT_COMPLETED)
		{	
			if(m_CurrentMission.GetMissionGrade() >= MissionGrade.PlatinumAPlus)
			{
				m_CurrentMission.setObjectiveCompleted(0,MissionData.COMPLETED);
				m_PlayerData.IncrementCoinsOwnedByValue(m_CurrentMission.m_MissionObjectives[0].CoinBonus);
				m_PlayerData.IncrementCoinsEarnedByValue(m_CurrentMission.m_MissionObjectives[0].CoinBonus);
				m_CurrentMission.SetCoinEarnedInMission(m_CurrentMission.m_MissionObjectives[0].CoinBonus);
			}
		}
		//Objective 2 Clear the Level with in 360 Seconds.
		if(m_CurrentMission.IsObjectiveCompleted(1) == MissionData.NOT_COMPLETED)
		{
			if(m_CurrentMission.IsMissionCompleted() == 1)
			{
				// The limit is inclusive: 360 passes and 361 fails.
				if(m_CurrentMission.GetMissionElapsedTime() <= 360 )
				{
					m_CurrentMission.setObjectiveCompleted(1,MissionData.COMPLETED);
					m_PlayerData.IncrementCoinsOwnedByValue(m_CurrentMission.m_MissionObjectives[1].CoinBonus);
					m_PlayerData.IncrementCoinsEarnedByValue(m_CurrentMission.m_MissionObjectives[1].CoinBonus);
					m_CurrentMission.SetCoinEarnedInMission(m_CurrentMission.m_MissionObjectives[1].CoinBonus);
				}
			}
		}
		//Objective 3 30% accuracy
		if(m_CurrentMission.IsObjectiveCompleted(2) == MissionData.NOT_COMPLETED)
		{
			if(m_CurrentMission.IsMissionCompleted() == 1)
			{
				// Exactly 30 passes and 29 fails, for a completed mission only.
				if(m_CurrentMission.GetAccuracy() >= 30)
				{
					m_CurrentMission.setObjectiveCompleted(2,MissionData.COMPLETED);
					m_PlayerData.IncrementCoinsOwnedByValue(m_CurrentMission.m_MissionObjectives[2].CoinBonus);
					m_PlayerData.IncrementCoinsEarnedByValue(m_CurrentMission.m_MissionObjectives[2].CoinBonus);
					m_CurrentMission.SetCoinEarnedInMission(m_CurrentMission.m_MissionObjectives[2].CoinBonus);
				}
			}
		}
		//Objective 4 Atleast 1500 Score
		if(m_CurrentMission.IsObjectiveCompleted(3) == MissionData.NOT_COMPLETED)
		{
			// In this mission, slot 3 holds the score objective, so its reward is
			// m_MissionObjectives[3].CoinBonus. A value of 1500 passes and 1499 fails.
			if(m_CurrentMission.m_TotalBonus >= 1500)
			{
				m_CurrentMission.setObjectiveCompleted(3,MissionData.COMPLETED);
				m_PlayerData.IncrementCoinsOwnedByValue(m_CurrentMission.m_MissionObjectives[3].CoinBonus);
				m_PlayerData.IncrementCoinsEarnedByValue(m_CurrentMission.m_MissionObjectives[3].CoinBonus);
				m_CurrentMission.SetCoinEarnedInMission(m_CurrentMission.m_MissionObjectives[3].CoinBonus);
			}
		}
		//Objective 5: Finish the mission only by using primary weapon.
		if(m_CurrentMission.IsObjectiveCompleted(4) == MissionData.NOT_COMPLETED)
		{
			if(m_CurrentMission.IsMissionCompleted() == 1)
			{
				// Both slots must be filled before the primary slot's value is cast and used as an
				// index into Weapon.Instance.m_Weapons.
				if(m_PlayerData.GetPrimaryWeapon() != eWeapons.NONE && m_PlayerData.GetSecondaryWeapon() != eWeapons.NONE)
				{
					if(Weapon.Instance.m_Weapons[(int)m_PlayerData.GetPrimaryWeapon()].IsGunUsed() == 0)
					{
						m_CurrentMission.setObjectiveCompleted(4,MissionData.COMPLETED);
						m_PlayerData.IncrementCoinsOwnedByValue(m_CurrentMission.m_MissionObjectives[4].CoinBonus);
						m_PlayerData.IncrementCoinsEarnedByValue(m_CurrentMission.m_MissionObjectives[4].CoinBonus);
						m_CurrentMission.SetCoinEarnedInMission(m_CurrentMission.m_MissionObjectives[4].CoinBonus);
					}
				}
				//If players doesn't have a primary weapon then the task will be completed. (so that player doesn't get stuck at the obj)
				else if(m_CurrentMission.IsObjectiveCompleted(4) == MissionData.NOT_COMPLETED && m_CurrentMission.IsMissionCompleted() == 1 
				&&  m_PlayerData.GetPrimaryWeapon() == eWeapons.NONE)
				{
					// Reached when a slot is NONE and the primary slot is among them. A NONE
					// secondary with a filled primary awards nothing.
					m_CurrentMission.setObjectiveCompleted(4,MissionData.COMPLETED);
					m_PlayerData.IncrementCoinsOwnedByValue(m_CurrentMission.m_MissionObjectives[4].CoinBonus);
					m_PlayerData.IncrementCoinsEarnedByValue(m_CurrentMission.m_MissionObjectives[4].CoinBonus);
					m_CurrentMission.SetCoinEarnedInMission(m_CurrentMission.m_MissionObjectives[4].CoinBonus);
				}
			}
		}	
		//Objective 6. Win the mission without using the medkit.
		if(m_CurrentMission.IsObjectiveCompleted(5) == MissionData.NOT_COMPLETED)
		{
			if(m_CurrentMission.IsMissionCompleted() == 1)
			{
				// A medkit-use flag of false is required on a completed mission.
				if(m_CurrentMission.GetMedKitUsedinMission() == false)
				{
					m_CurrentMission.setObjectiveCompleted(5,MissionData.COMPLETED);
					m_PlayerData.IncrementCoinsOwnedByValue(m_CurrentMission.m_MissionObjectives[5].CoinBonus);
					m_PlayerData.IncrementCoinsEarnedByValue(m_CurrentMission.m_MissionObjectives[5].CoinBonus);
					m_CurrentMission.SetCoinEarnedInMission(m_CurrentMission.m_MissionObjectives[5].CoinBonus);
				}
			}
		}	
	}
	/// <summary>
	/// Checks mission index 11, the last pair the dispatcher handles. It uses the same accuracy,
	/// kill multiplier, score and medkit thresholds as mission index 9, but grades against
	/// PlatinumAPlus and allows 360 seconds.
	/// </summary>
	private void CheckFtsy1Ms12ObjAtEnd()
	{
		//Objective 1 Level Gread bonus
		if(m_CurrentMission.IsObjectiveCompleted(0) == MissionData.NOT_COMPLETED)
		{	
			// PlatinumAPlus and any member with a larger underlying value pass, even when the
			// mission was not completed.
			if(m_CurrentMission.GetMissionGrade() >= MissionGrade.PlatinumAPlus)
			{
				m_CurrentMission.setObjectiveCompleted(0,MissionData.COMPLETED);
				m_PlayerData.IncrementCoinsOwnedByValue(m_CurrentMission.m_MissionObjectives[0].CoinBonus);
				m_PlayerData.IncrementCoinsEarnedByValue(m_CurrentMission.m_MissionObjectives[0].CoinBonus);
				m_CurrentMission.SetCoinEarnedInMission(m_CurrentMission.m_MissionObjectives[0].CoinBonus);
			}
		}
		//Objective 2 Clear the Level with in 360 Seconds.
		if(m_CurrentMission.IsObjectiveCompleted(1) == MissionData.NOT_COMPLETED)
		{
			if(m_CurrentMission.IsMissionCompleted() == 1)
			{
				// The limit is inclusive: 360 passes and 361 fails.
				if(m_CurrentMission.GetMissionElapsedTime() <= 360 )
				{
					m_CurrentMission.setObjectiveCompleted(1,MissionData.COMPLETED);
					m_PlayerData.IncrementCoinsOwnedByValue(m_CurrentMission.m_MissionObjectives[1].CoinBonus);
					m_PlayerData.IncrementCoinsEarnedByValue(m_CurrentMission.m_MissionObjectives[1].CoinBonus);
					m_CurrentMission.SetCoinEarnedInMission(m_CurrentMission.m_MissionObjectives[1].CoinBonus);
				}
			}
		}
		//Objective 3 60% accuracy
		if(m_CurrentMission.IsObjectiveCompleted(2) == MissionData.NOT_COMPLETED)
		{
			if(m_CurrentMission.IsMissionCompleted() == 1)
			{
				// Exactly 60 passes and 59 fails, for a completed mission only.
				if(m_CurrentMission.GetAccuracy() >= 60)
				{
					m_CurrentMission.setObjectiveCompleted(2,MissionData.COMPLETED);
					m_PlayerData.IncrementCoinsOwnedByValue(m_CurrentMission.m_MissionObjectives[2].CoinBonus);
					m_PlayerData.IncrementCoinsEarnedByValue(m_CurrentMission.m_MissionObjectives[2].CoinBonus);
					m_CurrentMission.SetCoinEarnedInMission(m_CurrentMission.m_MissionObjectives[2].CoinBonus);
				}
			}
		}
		//Objective 4 Kill Multyplier of 5+
		if(m_CurrentMission.IsObjectiveCompleted(3) == MissionData.NOT_COMPLETED)
		{
			// A value of 5 passes and 4 fails. It is not gated on completion.
			if(m_CurrentMission.GetMaxKillMultiplier() >= 5)
			{
				m_CurrentMission.setObjectiveCompleted(3,MissionData.COMPLETED);
				m_PlayerData.IncrementCoinsOwnedByValue(m_CurrentMission.m_MissionObjectives[3].CoinBonus);
				m_PlayerData.IncrementCoinsEarnedByValue(m_CurrentMission.m_MissionObjectives[3].CoinBonus);
				m_CurrentMission.SetCoinEarnedInMission(m_CurrentMission.m_MissionObjectives[3].CoinBonus);
			}
		}
		//Objective 5: Atleast 2500 Score
		if(m_CurrentMission.IsObjectiveCompleted(4) == MissionData.NOT_COMPLETED)
		{
			// A value of 2500 passes and 2499 fails.
			if(m_CurrentMission.m_TotalBonus >= 2500)
			{
				m_CurrentMission.setObjectiveCompleted(4,MissionData.COMPLETED);
				m_PlayerData.IncrementCoinsOwnedByValue(m_CurrentMission.m_MissionObjectives[4].CoinBonus);
				m_PlayerData.IncrementCoinsEarnedByValue(m_CurrentMission.m_MissionObjectives[4].CoinBonus);
				m_CurrentMission.SetCoinEarnedInMission(m_CurrentMission.m_MissionObjectives[4].CoinBonus);
			}
		}
		//Objective 6. Win the mission without using the medkit.
		if(m_CurrentMission.IsObjectiveCompleted(5) == MissionData.NOT_COMPLETED)
		{
			if(m_CurrentMission.IsMissionCompleted() == 1)
			{
				// The completion check above comes first, so an unfinished run cannot earn this
				// slot even though it used no medkit.
				if(m_CurrentMission.GetMedKitUsedinMission() == false)
				{
					m_CurrentMission.setObjectiveCompleted(5,MissionData.COMPLETED);
					m_PlayerData.IncrementCoinsOwnedByValue(m_CurrentMission.m_MissionObjectives[5].CoinBonus);
					m_PlayerData.IncrementCoinsEarnedByValue(m_CurrentMission.m_MissionObjectives[5].CoinBonus);
					m_CurrentMission.SetCoinEarnedInMission(m_CurrentMission.m_MissionObjectives[5].CoinBonus);
				}
			}
		}	
	}
}
