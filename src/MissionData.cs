using UnityEngine;

public class MissionData {
	/// <summary>
	/// These are the two values taken by the int completion flags below, as the constructor's note
	/// says: 0 means not completed, 1 means completed.
	/// </summary>
	public const int NOT_COMPLETED = 0, COMPLETED = 1;

	//**************** Variables Declarations ****************
	//** for each weapon get accuracy rate and also target hit for various body parts
	private int[] m_TargetBodyPartShotCount;// no of shots on each target target 
	/// <summary>
	/// The _Local arrays and counters are cleared by InitMissionVariable on each restart, while
	/// their counterparts without _Local keep counting across missions.
	/// </summary>
	private int[] m_TargetBodyPartShot_Local;// no of shots on each target target
	/// <summary>
	/// Indexed by (int)eWeapons and sized to eWeapons.COUNT; InitMissionVariable never resets it,
	/// so weapon accuracy covers every mission played.
	/// </summary>
	private int[] m_TotalShotFired;							
	private int[] m_TotalShotHitTarget;
	// death count for a mission
	private int m_DeathCount;
	// grade earned for a mission
	private int m_MissionCompletionCount;
	/// <summary>
	/// Only a stored value; the setter does not compare it with the previous best, so the caller
	/// keeps it a minimum.
	/// </summary>
	private int m_BestTimeToCompleteMissionInSecs;
	/// <summary>
	/// Best grade across plays; unlike m_MissionGrade it is not reset to NONE in
	/// InitMissionVariable.
	/// </summary>
	private eGrades m_BestGradeEarned;
	private eGrades m_MissionGrade;
	// items Collected for a mission
	private int[] m_ItemsCollectedCount; 
	private int[] m_ItemsCollected_Local;
	// local count of total enemies kiiled
	private int m_TotalEnemyKilled_Local;
	// enemies killed for a mission
	private int m_TotalEnemyKilled; 
	// max nos of enemies killed with one gun/shot -> terminator
	private int m_MaxKillMultiplier;
	// max headshot in a row
	private int m_MaxHeadShotInRow;
	// current enemyType, if ENEMY_TYPE_COUNT no enemy on head shot
	private eEnemyType m_currentType = eEnemyType.ENEMY_TYPE_COUNT;

	public Objectives[] m_MissionObjectives; // objectives of the mission

	// recommened weapon for a mission
	private eWeapons m_RecommenedWeapon;
	// different phases of a mission
	private int m_IsMissionCompleted;
	// Gold Bonus for a mission
	private int m_GoldBarBonus;
	// Time I spent in each level
	private int m_TimeSpentInEachLevelInSec;
	// Nos of time player has played the same lvl
	private int m_NoOfTimeMissionPlayed;
	// Count of no of achivment unlocked while plying a mission
	private int m_NoOfAchievementUnlocked;
	// count of mission failure
	private int m_MissionFailureCount;
	//name of the mission
	private string m_MissionName;
	// mission ellapsed time 
	private float m_MissionElapsedTime;
	// total bullets fired for a mission
	private int m_TotalBulletsFiredInMission;
	// total bullets hit towards target in mission
	private int m_TotalBulletsHitTargetInMission;
	// total bullets fired 
	private int m_TotalBulletsFired;
	// total bullets hit towards target 
	private int m_TotalBulletsHitTarget;
	// damage taken while playing the mission, if lesser no damage achievement unlocked
	private int m_DamageTakenByPlayer;
	// time alloted to finish the mission and grade calculation
	private int m_TimeAllotedToFinishMission;
	// total collectable towards a mission if all items collected -> Loot Collector achivement
	private int m_TotalCollectablesInMission;
	// total no of enemies a level/mission
	private int m_TotalEnemiesInTheMission;
	// total coin earned in a mission
	private int m_CoinEarnedInMission;
	// max enemies killed in 5 sec in a mission -> achievement speed kill
	private int m_MaxKillIn5Secs;
	// individual bonus in a mission
	public int m_GradeBonus;
	public int m_TimeBonus;
	public int m_HeadShotBonus;
	public int m_CoinPickUpBonus;
	public int m_KillBonus;
	/// <summary>
	/// Never computed in this class; InitMissionVariable zeroes it together with the five parts
	/// above.
	/// </summary>
	public int m_TotalBonus;// total above 5 bonus
	// count how many times a booster is used -> achievement->Booster used or not used
	private int m_BoosterUsedCountInMission;
	// medkit used in a mission
	private bool m_IsMedkitUsed;

	// proper completion of all objective -> Achievement
	private int m_AllObjectivesCompleted;
	/// <summary>
	/// Null until SetDifficultyLevel is called, because the constructor does not set it.
	/// </summary>
	private string m_DifficultyLevel;
	//**************** Variables Declarations ****************

	// constructor
	public MissionData() {
		//set default values to various field
		m_DeathCount = 0;
		m_MissionCompletionCount = 0;
		m_BestTimeToCompleteMissionInSecs = 0;
		m_BestGradeEarned = eGrades.NONE;
		m_TotalEnemyKilled = 0;
		m_MaxKillMultiplier = 0;
		m_MaxHeadShotInRow = 0;
		m_TimeSpentInEachLevelInSec = 0;
		m_NoOfTimeMissionPlayed = 0;
		m_NoOfAchievementUnlocked = 0;
		m_MissionFailureCount = 0;
		m_MissionElapsedTime = 0.0f;
		m_TotalBulletsFiredInMission = 0;
		m_TotalBulletsHitTargetInMission = 0;
		m_TotalBulletsFired = 0;
		m_TotalBulletsHitTarget = 0;
		m_MaxKillIn5Secs = 0;
		m_TotalBonus = 0;
		m_AllObjectivesCompleted = 0;// 0- not completed 1- completed
	
		//new feature array of weapon or bodypart
		m_TargetBodyPartShotCount = new int[(int)eBodyPart.COUNT];
		m_TargetBodyPartShot_Local = new int[(int)eBodyPart.COUNT];
		m_TotalShotFired = new int[(int)eWeapons.COUNT];
		m_TotalShotHitTarget = new int[(int)eWeapons.COUNT];	
		m_ItemsCollectedCount = new int[(int)eItemsTypes.COUNT];
		m_ItemsCollected_Local = new int[(int)eItemsTypes.COUNT];
		// Six objective slots, so IsObjectiveCompleted and setObjectiveCompleted accept index 0..5
		// only.
		m_MissionObjectives = new Objectives[6];
	
		//set default value of the above array, e.g. target body part shot count on every player to 0
		for(int i=0; i < (int)eBodyPart.COUNT; i++) {
			m_TargetBodyPartShotCount[i]=0;
		}
		
		for(int i=0; i < (int)eBodyPart.COUNT; i++) {
			m_TargetBodyPartShot_Local[i]=0;
		}
		for(int i=0; i < (int)eWeapons.COUNT; i++) {
			m_TotalShotFired[i]=0;
			m_TotalShotHitTarget[i]=0;
		}
		for(int i=0; i < (int)eItemsTypes.COUNT; i++) {
			m_ItemsCollectedCount[i]=0;
		}
		for(int i=0; i < (int)eItemsTypes.COUNT; i++) {
			m_ItemsCollected_Local[i]=0;
		}
		//set all objectives false
		for(int i=0; i < 6; i++) {
			// Writes each slot in place without constructing it, which needs Objectives to be a
			// value type; with a reference type each slot would still be null.
			m_MissionObjectives[i].isAchieved=0;
		}
	}

	// set all 4 objectives of a mission completed
	public void SetAllObjectivesCompleted(int flag) {
		m_AllObjectivesCompleted=flag;
	}
	
	// get all 4 objectives of a mission completed
	public int IsAllObjectivesCompleted() {
		return m_AllObjectivesCompleted;
	}
	
	// set mission completed
	public void SetMissionCompleted(int flag) {
		m_IsMissionCompleted=flag;
	}
	// get mission completed
	public int IsMissionCompleted() {
		return m_IsMissionCompleted;
	}
	// get coin earned in mission
	public int GetCoinEarnedInMission() {
		return m_CoinEarnedInMission;
	}
	// set coin earned in mission
	public void SetCoinEarnedInMission(int coins) {
		m_CoinEarnedInMission=coins;
	}
	// add coin earned in mission by val
	public void IncrementCoinEarnedInMissionByValue(int coins) {
		m_CoinEarnedInMission+=coins;
	}
	// time alloted to finish the mission and grade calculation
	public void SetTimeAllotedToFinishMission(int val) {
		m_TimeAllotedToFinishMission=val;
	}
	// get m_TimeAllotedToFinishMission
	public int GetTimeAllotedToFinishMission() {
		return m_TimeAllotedToFinishMission;
	}
	// set total collectable in mission, if all collected -> achievement
	// cash, weapons, powerups, body armour, medkit
	public void SetTotalCollectablesInMission(int val) {
		m_TotalCollectablesInMission=val;
	}
	// get total collectable in mission
	public int GetTotalCollectablesInMission() {
		return m_TotalCollectablesInMission;
	}
	// Set Gold earned in a mission
	public void SetGoldBarBonus(int val) {
		m_GoldBarBonus = val;
	}
	// Get Gold earned in a mission
	public int GetGoldBarBonus() {
		return m_GoldBarBonus;
	}
	// total enemies in a level/mission
	public void SetTotalEnemiesInTheMission(int val) {
		m_TotalEnemiesInTheMission=val;
	}
	// total enemies in a level/mission
	public int GetTotalEnemiesInTheMission() {
		return m_TotalEnemiesInTheMission;
	}
	// set damage taken by player
	public void SetDamageTakenByPlayer(int damage) {
		m_DamageTakenByPlayer = damage;
	}	
	// add damage taken by player by value
	public void IncrementDamageTakenByPlayerByValue(int damage) {
		m_DamageTakenByPlayer+=damage;
	}
	// get damage taken by player
	public int GetDamageTakenByPlayer() {
		return m_DamageTakenByPlayer;
	}
	// Set Recommended Weapon name for a mission
	public void SetRecommenedWeaponName(eWeapons name) {
		m_RecommenedWeapon = name;
	}
	// Get Recommended Weapon name for a mission
	public eWeapons GetRecommenedWeaponName() {
		return m_RecommenedWeapon;
	}
	// set difficutly level
	public void SetDifficultyLevel(string name) {
		m_DifficultyLevel = name;
	} 
	// Get difficutly level
	public string GetDifficultyLevel() {
		return m_DifficultyLevel;
	}
	// set max kill in 5 secs
	public void SetMaxKillIn5Secs(int kill) {
		m_MaxKillIn5Secs = kill;
	}
	// get max kill in 5 secs
	public int GetMaxKillIn5Secs() {
		return m_MaxKillIn5Secs;
	}
	// to get particular weapon accuracy
	// calcluate shot on target/ total shot
	public float GetWeaponAccuracy(int weaponType) {
		// Guards the division, so a weapon that never fired reports 0 instead of NaN.
		if(m_TotalShotFired[weaponType]==0) {
			return 0.0f;
		}
		// Result is a percentage in 0..100, for example 3 hits from 4 shots gives 0.75 * 100 =
		// 75.0.
		float accuracy = (float)(m_TotalShotHitTarget[weaponType]) / (float)(m_TotalShotFired[weaponType] );
		return (accuracy*100);
	}

	// set and get bodypart
	public int GetTargetBodyPartShotCount(int bodyPart) {
		return m_TargetBodyPartShotCount[bodyPart];
	}
	public void SetTargetBodyPartShotCount(int bodyPart,int count) {
		m_TargetBodyPartShotCount[bodyPart]= count;
	}
	public void IncrementTargetBodyPartShotCount(int bodyPart) {
		++m_TargetBodyPartShotCount[bodyPart];
	}
	// set and get bodypart
	public int GetTargetBodyPartShotLocal(int bodyPart) {
		return m_TargetBodyPartShot_Local[bodyPart];
	}
	public void SetTargetBodyPartShotLocal(int bodyPart,int count) {
		m_TargetBodyPartShot_Local[bodyPart]= count;
	}
	public void IncrementTargetBodyPartShotLocal(int bodyPart) {
		++m_TargetBodyPartShot_Local[bodyPart];
	}
	// set and get shot count  for weapon
	public int GetWeaponShotCount(int weaponType) {
		return m_TotalShotFired[weaponType];
	}
	public void SetWeaponShotCount(int weaponType,int count) {
		m_TotalShotFired[weaponType]= count;
	}
	public void IncrementWeaponShotCount(int weaponType) {
		++m_TotalShotFired[weaponType];
	}
	// set and target hit of a weapon
	public int GetWeaponTargetShotCount(int weaponType) {
		return m_TotalShotHitTarget[weaponType];
	}
	public void SetWeaponTargetShotCount(int weaponType,int count) {
		m_TotalShotHitTarget[weaponType]= count;
	}
	public void IncrementWeaponTargetShotCount(int weaponType) {
		++m_TotalShotHitTarget[weaponType];
	}
	// set and get no of death
	public int GetNoOfDeaths() {
		return m_DeathCount;
	}
	public void SetNoOfDeaths(int count) {
		m_DeathCount=count;
	}
	public void IncrementDeathCount() {
		++m_DeathCount;
	}	
	// set and get no of time mission/level completion
	public int GetMissionCompletionCount() {
		return m_MissionCompletionCount;
	}
	public void SetMissionCompletionCount(int cnt) {
		m_MissionCompletionCount=cnt;
	}
	public void IncrementMissionCompletionCount() {
		++m_MissionCompletionCount;
	}
	// set and get grade
	public eGrades GetGradeEarned() {
		return m_BestGradeEarned;
	}
	public void SetGradeEarned(eGrades grade) {
		// Overwrites without comparing, so a worse grade passed in replaces the best one.
		m_BestGradeEarned = grade;
	}
	// set and get Mission Grade
	public eGrades GetMissionGrade() {
		return m_MissionGrade;
	}
	
	public void SetMissionGrade(eGrades grade) {
		m_MissionGrade = grade;
	}
	// set and get time taken to complete mission in secs
	public int GetBestTimeToCompleteMissionInSecs() {
		return m_BestTimeToCompleteMissionInSecs;
	}
	public void SetBestTimeToCompleteMissionInSecs(int secs) {
		m_BestTimeToCompleteMissionInSecs = secs;
	}
	// set and get no of enemy killed 
	public int GetNoOfEnemyKilled() {
		return m_TotalEnemyKilled;
	}
	public void SetNoOfEnemyKilled(int no) {
		m_TotalEnemyKilled=no;
	}
	public void IncrementNoOfEnemyKilled() {
		++m_TotalEnemyKilled;
	}
	public int GetNoOfEnemyKilledLocal() {
		return m_TotalEnemyKilled_Local;
	}
	public void SetNoOfEnemyKilledLocal(int no) {
		m_TotalEnemyKilled_Local=no;
	}
	public void IncrementNoOfEnemyKilledLocal() {
		++m_TotalEnemyKilled_Local;
	}
	// set and get Kil Multiplier
	public int GetMaxKillMultiplier() {
		return m_MaxKillMultiplier;
	}
	public void SetMaxKillMultiplier(int cnt) {
		m_MaxKillMultiplier = cnt;
	}
	public void IncrementMaxKillMultiplier() {
		// Adds one without comparing to any other count; keeping this a maximum is left to whoever
		// calls it.
		++m_MaxKillMultiplier;
	}
	// set and get Max Head Shot in a row
	public int GetMaxHeadShotInRow() {
		return m_MaxHeadShotInRow;
	}
	public void SetMaxHeadShotInRow(int cnt) {
		m_MaxHeadShotInRow = cnt;
	}
	public void IncrementMaxHeadShotInRow() {
		// Same as above: it only adds one, and resetting the streak takes SetMaxHeadShotInRow(0).
		++m_MaxHeadShotInRow;
	}
	// check last headshot is of same enemy Type else reset it to 0
	public eEnemyType GetEnemyTypeOnHeadShot(){
		return m_currentType;
	}
	public void SetEnemyTypeOnHeadShot(eEnemyType eType) {
		m_currentType = eType;
	}
	public void ResetEnemyTypeOnHeadShot() {
		// ENEMY_TYPE_COUNT is not a real enemy type; it marks "no headshot recorded yet", and
		// InitMissionVariable does not restore it.
		m_currentType = eEnemyType.ENEMY_TYPE_COUNT;
	}

	// set and get items collected by player
	public int GetItemCollectedCount(eItemsTypes itemType) {
		return m_ItemsCollectedCount[(int)itemType];
	}
	public void SetItemCollectedCount(eItemsTypes itemType,int count) {
		m_ItemsCollectedCount[(int)itemType]= count;
	}
	public void IncrementItemCollectedCount(eItemsTypes itemType) {
		++m_ItemsCollectedCount[(int)itemType];
	}
	// get total items collected by player if completely collected +- achievement
	public int GetTotalItemsCollectedOfAllTypes(){
		// Sums every type, so it counts cash, weapons, powerups, armour and medkits alike; compare
		// it with GetTotalCollectablesInMission for the all-collected check.
		int count=0;
		for(int i=0; i < (int)eItemsTypes.COUNT; i++) {
			count+= m_ItemsCollectedCount[i];
		}
		return count;
	}
	// set and get items collected by player
	public int GetItemCollectedLocal(eItemsTypes itemType) {
		return m_ItemsCollected_Local[(int)itemType];
	}
	public void SetItemCollectedLocal(eItemsTypes itemType,int count) {
		m_ItemsCollected_Local[(int)itemType]= count;
	}
	public void IncrementItemCollectedLocal(eItemsTypes itemType) {
		++m_ItemsCollected_Local[(int)itemType];
	}
	// get total items collected by player if completely collected +- achievement
	public int GetTotalItemsCollectedOfAllTypesLocal(){
		int count=0;
		for(int i=0; i < (int)eItemsTypes.COUNT; i++) {
			count+= m_ItemsCollected_Local[i];
		}
		return count;
	}

	// set and get current objective completed
	public int IsObjectiveCompleted(int index) {
		return m_MissionObjectives[index].isAchieved;
	}
	public void setObjectiveCompleted(int index , int val) {
		m_MissionObjectives[index].isAchieved = val;
	}

	// get mission name
	public string GetMissionName() {
		return m_MissionName;
	}
	// set mission name
	public void SetMissionName(string name) {
		m_MissionName = name;
	}
	// get mission elapsed time
	public float GetMissionElapsedTime() {
		return m_MissionElapsedTime;
	}
	// set mission elapsed time 
	public void SetMissionElapsedTime(float secs) {
		m_MissionElapsedTime = secs;
	}		
	// get time spent in each level in secs
	public int GetTimeSpentInEachLevelInSec() {
		return m_TimeSpentInEachLevelInSec;
	}
	// set time spent in each level in secs
	public void SetTimeSpentInEachLevelInSec(int secs) {
		m_TimeSpentInEachLevelInSec = secs;
	}
	// add time spent in each level in secs by value
	public void IncrementTimeSpentInLvlByValue(int secs) {
		Globals.DEBUG_LOG("IncrementTimeSpentInLvlByValue      ==============   "+secs);
		// Adds to the running total; InitMissionVariable does not clear it, so it spans restarts.
		m_TimeSpentInEachLevelInSec += secs;
		Globals.DEBUG_LOG("IncrementTimeSpentInLvlByValue +++++     ==============   "+m_TimeSpentInEachLevelInSec);
	}
	// get no of times mission is played
	public int GetNoOfTimeMissionPlayed() {
		return m_NoOfTimeMissionPlayed;
	}
	// set no of times mission is played
	public void SetNoOfTimeMissionPlayed(int count) {
		m_NoOfTimeMissionPlayed = count;
	}
	// get mission failure count
	public int GetMissionFailureCount() {
		return m_MissionFailureCount;
	}
	// set mission failure count
	public void SetMissionFailureCount(int count) {
		m_MissionFailureCount = count;
	}
	// get no of achievement unlocked
	public int GetNoOfAchievementUnlocked() {
		return m_NoOfAchievementUnlocked;
	}
	// set no of achievement unlocked
	public void SetNoOfAchievementUnlocked(int no) {
		m_NoOfAchievementUnlocked = no;
	}
	//  bullet fired in a mission
	public int GetTotalBulletsFiredInMission() {
		return m_TotalBulletsFiredInMission;
	}
	public void SetTotalBulletsFiredInMission(int count) {
		m_TotalBulletsFiredInMission= count;
	}
	public void IncrementTotalBulletsFiredInMission() {
		++m_TotalBulletsFiredInMission;
	}
	// set and get target hit for a mission
	public int GetTotalBulletsHitTarget() {
		return m_TotalBulletsHitTarget;
	}
	public void SetTotalBulletsHitTarget(int count) {
		m_TotalBulletsHitTarget= count;
	}
	public void IncrementTotalBulletsHitTarget() {
		++m_TotalBulletsHitTarget;
	}
	// set and get shot count  for weapon
	public int GetTotalBulletsFired() {
		return m_TotalBulletsFired;
	}
	public void SetTotalBulletsFired(int count) {
		m_TotalBulletsFired= count;
	}
	public void IncrementTotalBulletsFired() {
		++m_TotalBulletsFired;
	}
	// set and get target hit for a mission
	public int GetTotalBulletsHitTargetInMission() {
		return m_TotalBulletsHitTargetInMission;
	}
	public void SetTotalBulletsHitTargetInMission(int count) {
		m_TotalBulletsHitTargetInMission= count;
	}
	public void IncrementTotalBulletsHitTargetInMission() {
		++m_TotalBulletsHitTargetInMission;
	}
	// calculate  accuracy
	public float GetMissionAccuracy() {
		// Uses the in-mission counters, which InitMissionVariable does not reset, for example 45
		// hits from 60 shots gives 75.0.
		if(m_TotalBulletsFiredInMission==0) {
			return 0.0f;
		} else {
			float accuracy = (float)m_TotalBulletsHitTargetInMission/(float)m_TotalBulletsFiredInMission;
			return (accuracy*100.0f);
		}
	}
	public float GetAccuracy() {
		// Uses m_TotalBulletsFired and m_TotalBulletsHitTarget, which InitMissionVariable zeroes,
		// so this reflects only the current run; it returns 0 when nothing was fired.
		if(m_TotalBulletsFired==0) {
			return 0.0f;
		} else {
			float accuracy = (float)m_TotalBulletsHitTarget/(float)m_TotalBulletsFired;
			return (accuracy*100.0f);
		}
	}
	// set and get medkit used in level
	public void SetMedKitUsedinMission(bool val) {
		m_IsMedkitUsed = val;
	}
	public bool GetMedKitUsedinMission() {
		return m_IsMedkitUsed;
	}
	// set and get booster used in a mission
	public void SetBoosterUsedinMission(int val) {
		m_BoosterUsedCountInMission = val;
	}
	public void IncrementBoosterUsedinMission() {
		++m_BoosterUsedCountInMission;
	}
	public int GetBoosterUsedinMission() {
		return m_BoosterUsedCountInMission;
	}

	// init variable on every mission restart
	public void InitMissionVariable() {
		// Clears per-run state only. Deaths, completion count, best grade and best time, the
		// weapon arrays, the in-mission bullet counters, objectives, the headshot type and gold
		// bonus all carry over.
		Globals.DEBUG_LOG("*************** InitMissionVariable **************");
		//set default value of the mission
		m_TotalBulletsHitTarget=0;
		m_TotalBulletsFired=0;
		// The current run's grade goes back to NONE; m_BestGradeEarned is left as it was.
		m_MissionGrade=eGrades.NONE;
		m_DamageTakenByPlayer=0;
		// for each weapon get accuracy rate
		for(int i=0; i < (int)eBodyPart.COUNT; i++) {
			m_TargetBodyPartShot_Local[i]=0;
		}
		// Only the local kill count is reset; m_TotalEnemyKilled keeps the lifetime total.
		m_TotalEnemyKilled_Local=0;
		m_MissionElapsedTime=0;
		m_CoinEarnedInMission=0;
		
		// All five bonus parts and m_TotalBonus must be zeroed together, or leftovers from the
		// last run get added to the new total.
		m_GradeBonus=0;
		m_TimeBonus=0;
		m_HeadShotBonus=0;
		m_CoinPickUpBonus=0;
		m_KillBonus=0;
		m_BoosterUsedCountInMission=0;
		m_IsMedkitUsed=false;
		m_TotalBonus=0;
		// init variables for achievement
		m_ItemsCollected_Local[(int)eItemsTypes.items3_ITEMS_ARMOR]=0;
		// Item counters are cleared one type at a time, so any eItemsTypes entry not named here
		// keeps its local count.
		m_ItemsCollected_Local[(int)eItemsTypes.items4_ITEMS_MEDKIT]=0;
		m_ItemsCollected_Local[(int)eItemsTypes.items2_ITEMS_WEAPON]=0;
		m_ItemsCollected_Local[(int)eItemsTypes.items1_ITEMS_POWERUP]=0;
		m_ItemsCollected_Local[(int)eItemsTypes.items0_ITEMS_CASH]=0;
		// Head, body and groin are listed by name, so this only clears those three parts.
		m_TargetBodyPartShot_Local[(int)eBodyPart.HEAD]=0;
		m_TargetBodyPartShot_Local[(int)eBodyPart.BODY]=0;
		m_TargetBodyPartShot_Local[(int)eBodyPart.GROIN]=0;
		m_TotalEnemyKilled_Local=0;
	}
	
}
