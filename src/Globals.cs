using System;
using System.Collections.Generic;
using UnityEngine;

public static class Globals
{
	public static bool DEBUG = true;
	
	// SDK and feature switches of the Android build
	public static bool gFlurry = true;
	public static bool gPlayPhone = true;
	public static bool gPlayheaven = true;
	public static bool gTapJoy = true;
	public static bool gInappPurchase = true;
	public static bool gIsGMGAvailable = true;
	public static bool gIsGameCenterAvailable = true;
	public static bool gIsfacebookAvailable = true;
	public static bool gIsLocalizationSupported = true;
	
	public static bool isHDScreen = true;
	
	// menu settings, saved as "sound_volume", "music_volume", "mouse_sensitivity" and "AutoAimOn"
	public static float gSoundVol = 0.5f;
	public static float gMusicVol = 0.5f;
	public static float gDefaultMouseSensitivity = 0.5f;
	/// <summary>
	/// Static fields initialize in text order, so gDefaultMouseSensitivity has to stay above this
	/// line, or this reads 0.
	/// </summary>
	public static float gMouseSensitivity = gDefaultMouseSensitivity;
	public static bool gIsAutoAimOn = true;
	
	// key -> text of the current language, from ConfigData/lang/<Languages>
	public static Dictionary<string, string> gtxtRresources = new Dictionary<string, string>();
	public static int gCurrentLanguage = 0;
	
	// number of story missions unlocked, saved as "TR_LVL_UNLOCK"
	public static int gLevelsUnlocked = 1;
	public const int gTotalLevels = (int)eMissions.TOTAL_MISSIONS;
	// the story mission shown in the level selection
	public static int gCurrentLevelNo = 0;
	public static GameMode eGameMode = GameMode.NORMAL_MODE;
	// open the menu on the level selection instead of the main menu
	public static bool moveToLevelSectionScreen = false;
	
	// the scenes of the missions, by mission number; "Loading" loads gNextLeveltoLoad
	public static string[] LevelNames = { "Mission1", "Mission2", "Mission3", "Mission4", "Mission5", "Mission6", "Mission7", "Mission8", "Mission9", "Mission10", "Mission11", "Mission12" };
	public static string[] TimeTrialLevelNames = { "TimeAttack1" };
	public static string gNextLeveltoLoad = string.Empty;
	public static bool isStoryBoardEnable = false;
	
	// the mission being played
	public static bool gTutorialMode = false;
	public static bool bIsMissionCompleted = false;
	// seconds before the late set-up of the game's objects, after the level's init messages
	public const float gInvokeTime = 0.5f;
	
	// the storyboard around a mission (the StoryBoard scene reads and writes these)
	public static bool g_bIsSBOnEndEnabled = false;
	public static string currentResumepoint = "-1";
	public static bool isFirstResumepointReached = false;
	public static bool isFirstResumepointAchived = false;
	
	// the time attack: the clock, its bonuses and its kill bonuses
	public static float arcadeModeTimeRemaining = ARCADE_MODE_INITIAL_TIME;
	public static float TOTAL_BONUS_TIME = 0.0f;
	public static int showArcadeModeTimeBonus = -1;
	public static int totalHeadShotCoins = 0;
	public static int totalBodyShotCoins = 0;
	public static int m_iCurrentMissionMaxContinuousHeadshots = 0;
	public static bool m_bNewRecordHeadShotsPopupShown = false;
	
	// how an enemy of each eEnemyType fights from cover in the time attack
	public class EnemyCoverConfig
	{
		public Vector2 m_coverTime = EnemyGlobal.gCoverTime;
		public Vector2 m_coverOutTime = EnemyGlobal.gCoverOutTime;
		public int m_bulletsPerBurst = EnemyGlobal.gBulletsPerBurst;
		public int m_numberOfBursts = EnemyGlobal.gNumberOfBursts;
		public Vector2 m_gapPerBurst = EnemyGlobal.gGapPerBurst;
		public Vector2 m_bulletTimeGap = EnemyGlobal.gBulletTimeGap;
	}
	public static EnemyCoverConfig[] enemyCoverConfigs = NewEnemyCoverConfigs();
	
	// the time attack's waves: the enemy types of each and how long it lasts; the last five repeat
	public class EnemyWave
	{
		public List<eEnemyType> enemyTypes = new List<eEnemyType>();
		public float waveDuration;
	}
	public static EnemyWave[] waveEnemyTypeList = NewEnemyWaves();
	
	private static EnemyCoverConfig[] NewEnemyCoverConfigs()
	{
		EnemyCoverConfig[] configs = new EnemyCoverConfig[(int)eEnemyType.ENEMY_TYPE_COUNT];
		for(int i = 0; i < configs.Length; i++)
		{
			configs[i] = new EnemyCoverConfig();
			// Integer division steps the burst size every three types: types 0 to 2 keep the
			// default, 3 to 5 fire one bullet more, and 6 to 8 fire two more.
			configs[i].m_bulletsPerBurst += i / 3;
		}
		return configs;
	}
	
	private static EnemyWave[] NewEnemyWaves()
	{
		EnemyWave[] waves = new EnemyWave[34];
		for(int i = 0; i < waves.Length; i++)
		{
			waves[i] = new EnemyWave();
			// i / 2 is integer division done before the float add, so waves 0 and 1 last 20 s,
			// wave 5 lasts 22 s and wave 33 lasts 36 s.
			waves[i].waveDuration = 20.0f + i / 2;
			// Each wave gets i % 3 + 1 types: wave 0 gets one, wave 1 gets two, wave 2 gets three,
			// and wave 3 gets one again.
			for(int j = 0; j <= i % 3; j++)
			{
				// The modulo wraps past the last type, so wave 2 takes types 2, 3 and 4 when there
				// are at least five. An ENEMY_TYPE_COUNT of zero would throw here.
				waves[i].enemyTypes.Add((eEnemyType)((i + j) % (int)eEnemyType.ENEMY_TYPE_COUNT));
			}
		}
		return waves;
	}
	
	// the star levels of the levels' medals (MedalController)
	public static MAX_MEDAL_SCORE[] ground_mission_time = { MAX_MEDAL_SCORE.ONE_STAR_SCORE, MAX_MEDAL_SCORE.ONE_STAR_SCORE, MAX_MEDAL_SCORE.TWO_STAR_SCORE, MAX_MEDAL_SCORE.TWO_STAR_SCORE, MAX_MEDAL_SCORE.TWO_STAR_SCORE, MAX_MEDAL_SCORE.THREE_STAR_SCORE, MAX_MEDAL_SCORE.THREE_STAR_SCORE, MAX_MEDAL_SCORE.THREE_STAR_SCORE, MAX_MEDAL_SCORE.THREE_STAR_SCORE };
	public static MAX_MEDAL_SCORE[] max_mission_time = { MAX_MEDAL_SCORE.TWO_STAR_SCORE, MAX_MEDAL_SCORE.TWO_STAR_SCORE, MAX_MEDAL_SCORE.THREE_STAR_SCORE, MAX_MEDAL_SCORE.THREE_STAR_SCORE, MAX_MEDAL_SCORE.THREE_STAR_SCORE, MAX_MEDAL_SCORE.THREE_STAR_SCORE, MAX_MEDAL_SCORE.THREE_STAR_SCORE, MAX_MEDAL_SCORE.THREE_STAR_SCORE, MAX_MEDAL_SCORE.THREE_STAR_SCORE };
	public static int gCurrentFantasyLevelNumber = 1;
	
	// the car enemies' postures, by the names the car enemy states use
	public static class Enemy
	{
		public static class EnemyType
		{
			public const CarEnemyAI.EnemyPosture STANDING = CarEnemyAI.EnemyPosture.ALWAYS_STAND;
		}
	}
	
	// coins a gold bar changes into at the bank
	public const int CONV_RATE = 100;
	// the product being bought from the Android store
	public static string AndriodpackName = string.Empty;
	
	// seconds the time attack mode starts with
	public const float ARCADE_MODE_INITIAL_TIME = 60.0f;
	
	// star levels of a score (MedalController)
	public enum MAX_MEDAL_SCORE
	{
		ONE_STAR_SCORE = 30,
		TWO_STAR_SCORE = 65,
		THREE_STAR_SCORE = 90
	}
	
	public static void DEBUG_LOG(object msg)
	{
		// Callers build the message before this check, so its string concatenation is paid even
		// with DEBUG off.
		if(DEBUG)
		{
			Debug.Log(msg);
		}
	}
	
	// the sensitivity as the settings slider shows it, 0..1
	public static float GetMouseSensitivity()
	{
		return gMouseSensitivity;
	}
	
	public static void SetMouseSensitivity(float sliderValue)
	{
		// Slider values outside 0..1 are stored as 0 or 1.
		gMouseSensitivity = Mathf.Clamp01(sliderValue);
	}
	
	public static void DeletePlayerPrefs()
	{
		// DeleteAll wipes every saved key, volumes and auto-aim included, but only gLevelsUnlocked
		// is reset here. The other fields keep their values until they are loaded again.
		PlayerPrefs.DeleteAll();
		gLevelsUnlocked = 1;
	}
	
	public static void InitScreen()
	{
		// Only the exact "480_320" suffix counts as non-HD. A null suffix throws here.
		isHDScreen = !ResolutionProcessor.resolution_suffix.Equals("480_320");
	}
	
	// Fills gtxtRresources from the language's text: one "key,text" a line, '#' comments; English when
	// the language has no text (or none was chosen yet).
	public static void LoadTextResource(Languages lang)
	{
		TextAsset txt = Utility.LoadResource("ConfigData/lang/" + lang, LoadAssetBundles.abMenuPrefabs, typeof(TextAsset)) as TextAsset;
		if(txt == null)
		{
			txt = Utility.LoadResource("ConfigData/lang/" + Languages.English, LoadAssetBundles.abMenuPrefabs, typeof(TextAsset)) as TextAsset;
		}
		// The table is cleared after loading, so when neither file exists it stays empty and
		// TryGetValue lookups yield null.
		gtxtRresources.Clear();
		if(txt == null)
		{
			return;
		}
		foreach(string raw in txt.text.Split('\n'))
		{
			// Strips the carriage return of CRLF files, which Split('\n') leaves at the end of
			// each line.
			string line = raw.TrimEnd('\r');
			// Only the first comma splits, so the text may hold commas and the key may not:
			// "a,b,c" gives key "a" and text "b,c".
			int comma = line.IndexOf(',');
			if(line.Length == 0 || line.StartsWith("#") || comma < 0)
			{
				continue;
			}
			// A repeated key keeps the text of its last line. A literal backslash-n becomes a line
			// break.
			gtxtRresources[line.Substring(0, comma)] = line.Substring(comma + 1).Replace("\\n", "\n");
		}
	}
}
