/*
 * Maps each achievement and leaderboard enum value to a pair of platform identifiers, then uses
 * those tables when the game unlocks an achievement or posts a score. InitGameCenter must run once
 * before UnlockAchievement or either Submit method, because those index the dictionaries directly
 * and a missing key throws. Unlocking writes a local flag, notifies the analytics manager,
 * optionally logs to Flurry and optionally forwards the PlayPhone number; score submission only
 * reaches PlayPhone. A separate private chain signs in through Unity's Social API and then loads
 * friends, logging each step.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameCenter {


	/// <summary>
	/// One entry per achievement or leaderboard: the string identifier used on the Game Center side
	/// and the integer one passed to CPlayphone. Because this is a struct, each local below must
	/// have both fields assigned before it can be added, and the dictionary keeps its own copy.
	/// </summary>
	struct MissionStructure {
		public  string  GameCenter_Id ;
		public  int     PlayPhone_Id ;
	}

	/// <summary>
	/// Filled only by InitGameCenter: 25 achievements keyed by eAchievement, while the next field
	/// holds 25 leaderboards keyed by eLeaderBoard.
	/// </summary>
	Dictionary<eAchievement, MissionStructure> d_Achievement = new Dictionary<eAchievement, MissionStructure>() ;
	Dictionary<eLeaderBoard, MissionStructure> d_Leaderboard = new Dictionary<eLeaderBoard, MissionStructure>() ;
	
	public GameCenter()
	{
	
	}
	
	/// <summary>
	/// Builds both lookup tables. Dictionary.Add throws on a key already present, so a second call
	/// on the same instance fails at the first entry. Identifiers follow insertion order rather
	/// than enum order: achievements get TRAchievement1 through TRAchievement25 with PlayPhone
	/// numbers 1001 through 1025, so MISSION9_COMPLETED, added after DEAD_EYE, is the 21st entry
	/// with 1021. When adding an entry, keep the string suffix and the number offset in step.
	/// </summary>
	public void InitGameCenter()
	{
		// Mission Completion....
		MissionStructure m1	; m1.GameCenter_Id = "TRAchievement1"	;	m1.PlayPhone_Id	= 1001	;	d_Achievement.Add(eAchievement.MISSION1_COMPLETED, m1) ;
		MissionStructure m2	; m2.GameCenter_Id = "TRAchievement2"	;	m2.PlayPhone_Id	= 1002	;	d_Achievement.Add(eAchievement.MISSION2_COMPLETED, m2) ;
		MissionStructure m3	; m3.GameCenter_Id = "TRAchievement3"	;	m3.PlayPhone_Id	= 1003	;	d_Achievement.Add(eAchievement.MISSION3_COMPLETED, m3) ;
		MissionStructure m4	; m4.GameCenter_Id = "TRAchievement4"	;	m4.PlayPhone_Id	= 1004	;	d_Achievement.Add(eAchievement.MISSION4_COMPLETED, m4) ;
		MissionStructure m5	; m5.GameCenter_Id = "TRAchievement5"	;	m5.PlayPhone_Id	= 1005	;	d_Achievement.Add(eAchievement.MISSION5_COMPLETED, m5) ;
		MissionStructure m6	; m6.GameCenter_Id = "TRAchievement6"	;	m6.PlayPhone_Id	= 1006	;	d_Achievement.Add(eAchievement.MISSION6_COMPLETED, m6) ;
		MissionStructure m7	; m7.GameCenter_Id = "TRAchievement7"	;	m7.PlayPhone_Id	= 1007	;	d_Achievement.Add(eAchievement.MISSION7_COMPLETED, m7) ;
		MissionStructure m8	; m8.GameCenter_Id = "TRAchievement8"	;	m8.PlayPhone_Id	= 1008	;	d_Achievement.Add(eAchievement.MISSION8_COMPLETED, m8) ;
		
		MissionStructure a1	; a1.GameCenter_Id = "TRAchievement9"	;	a1.PlayPhone_Id	= 1009	;	d_Achievement.Add(eAchievement.TEN_HEADSHOTS_IN_ROW, a1) ;
		MissionStructure a2	; a2.GameCenter_Id = "TRAchievement10"	;	a2.PlayPhone_Id	= 1010	;	d_Achievement.Add(eAchievement.TOTAL_25_HEADHOTS, a2) ;
		MissionStructure a3	; a3.GameCenter_Id = "TRAchievement11"	;	a3.PlayPhone_Id	= 1011	;	d_Achievement.Add(eAchievement.TOTAL_RELOADER, a3) ;
		MissionStructure a4	; a4.GameCenter_Id = "TRAchievement12"	;	a4.PlayPhone_Id	= 1012	;	d_Achievement.Add(eAchievement.KILL_ENEMIES, a4) ;
		MissionStructure a5	; a5.GameCenter_Id = "TRAchievement13"	;	a5.PlayPhone_Id	= 1013	;	d_Achievement.Add(eAchievement.MEDICS, a5) ;
		
		MissionStructure a6	; a6.GameCenter_Id = "TRAchievement14"	;	a6.PlayPhone_Id	= 1014	;	d_Achievement.Add(eAchievement.ARMED_TO_THE_TEETH, a6) ;
		MissionStructure a7	; a7.GameCenter_Id = "TRAchievement15"	;	a7.PlayPhone_Id	= 1015	;	d_Achievement.Add(eAchievement.PACK_RAT, a7) ;
		MissionStructure a8	; a8.GameCenter_Id = "TRAchievement16"	;	a8.PlayPhone_Id	= 1016	;	d_Achievement.Add(eAchievement.TOTAL_COINS_PICKUP_BONUS, a8) ;
		MissionStructure a9	; a9.GameCenter_Id = "TRAchievement17"	;	a9.PlayPhone_Id	= 1017	;	d_Achievement.Add(eAchievement.ALL_LEVEL_B, a9) ;
		MissionStructure a10; a10.GameCenter_Id= "TRAchievement18"	;	a10.PlayPhone_Id= 1018	;	d_Achievement.Add(eAchievement.ALL_LEVEL_A, a10) ;
		MissionStructure a11; a11.GameCenter_Id= "TRAchievement19"	;	a11.PlayPhone_Id= 1019	;	d_Achievement.Add(eAchievement.ALL_LEVEL_A_PLUS, a11) ;
		MissionStructure a12; a12.GameCenter_Id= "TRAchievement20"	;	a12.PlayPhone_Id= 1020	;	d_Achievement.Add(eAchievement.DEAD_EYE, a12) ;
		
		MissionStructure a13; a13.GameCenter_Id= "TRAchievement21"	;	a13.PlayPhone_Id= 1021	;	d_Achievement.Add(eAchievement.MISSION9_COMPLETED, a13) ;
		MissionStructure a14; a14.GameCenter_Id= "TRAchievement22"	;	a14.PlayPhone_Id= 1022	;	d_Achievement.Add(eAchievement.MISSION10_COMPLETED, a14) ;
		MissionStructure a15; a15.GameCenter_Id= "TRAchievement23"	;	a15.PlayPhone_Id= 1023	;	d_Achievement.Add(eAchievement.MISSION11_COMPLETED, a15) ;
		MissionStructure a16; a16.GameCenter_Id= "TRAchievement24"	;	a16.PlayPhone_Id= 1024	;	d_Achievement.Add(eAchievement.MISSION12_COMPLETED, a16) ;
		
		MissionStructure a17; a17.GameCenter_Id= "TRAchievement25"	;	a17.PlayPhone_Id= 1025	;	d_Achievement.Add(eAchievement.ALL_OBJECTIVES_COMPLETED, a17) ;
		
		// Leaderboard...
		MissionStructure l1	; l1.GameCenter_Id = "TRLeaderboard1"	;	l1.PlayPhone_Id	= 2001	;	d_Leaderboard.Add(eLeaderBoard.MISSION1_BEST_TIME, l1) ;
		MissionStructure l2	; l2.GameCenter_Id = "TRLeaderboard2"	;	l2.PlayPhone_Id	= 2002	;	d_Leaderboard.Add(eLeaderBoard.MISSION2_BEST_TIME, l2) ;
		MissionStructure l3	; l3.GameCenter_Id = "TRLeaderboard3"	;	l3.PlayPhone_Id	= 2003	;	d_Leaderboard.Add(eLeaderBoard.MISSION3_BEST_TIME, l3) ;
		MissionStructure l4	; l4.GameCenter_Id = "TRLeaderboard4"	;	l4.PlayPhone_Id	= 2004	;	d_Leaderboard.Add(eLeaderBoard.MISSION4_BEST_TIME, l4) ;
		MissionStructure l5	; l5.GameCenter_Id = "TRLeaderboard5"	;	l5.PlayPhone_Id	= 2005	;	d_Leaderboard.Add(eLeaderBoard.MISSION5_BEST_TIME, l5) ;
		MissionStructure l6	; l6.GameCenter_Id = "TRLeaderboard6"	;	l6.PlayPhone_Id	= 2006	;	d_Leaderboard.Add(eLeaderBoard.MISSION6_BEST_TIME, l6) ;
		MissionStructure l7	; l7.GameCenter_Id = "TRLeaderboard7"	;	l7.PlayPhone_Id	= 2007	;	d_Leaderboard.Add(eLeaderBoard.MISSION7_BEST_TIME, l7) ;
		MissionStructure l8	; l8.GameCenter_Id = "TRLeaderboard8"	;	l8.PlayPhone_Id	= 2008	;	d_Leaderboard.Add(eLeaderBoard.MISSION8_BEST_TIME, l8) ;
		
		MissionStructure l9	; l9.GameCenter_Id = "TRLeaderboard9"	;	l9.PlayPhone_Id	= 2009	;	d_Leaderboard.Add(eLeaderBoard.MISSION1_TOTAL_KILLS, l9) ;
		MissionStructure l10; l10.GameCenter_Id= "TRLeaderboard10"	;	l10.PlayPhone_Id= 2010	;	d_Leaderboard.Add(eLeaderBoard.MISSION2_TOTAL_KILLS, l10) ;
		MissionStructure l11; l11.GameCenter_Id= "TRLeaderboard11"	;	l11.PlayPhone_Id= 2011	;	d_Leaderboard.Add(eLeaderBoard.MISSION3_TOTAL_KILLS, l11) ;
		MissionStructure l12; l12.GameCenter_Id= "TRLeaderboard12"	;	l12.PlayPhone_Id= 2012	;	d_Leaderboard.Add(eLeaderBoard.MISSION4_TOTAL_KILLS, l12) ;
		MissionStructure l13; l13.GameCenter_Id= "TRLeaderboard13"	;	l13.PlayPhone_Id= 2013	;	d_Leaderboard.Add(eLeaderBoard.MISSION5_TOTAL_KILLS, l13) ;
		MissionStructure l14; l14.GameCenter_Id= "TRLeaderboard14"	;	l14.PlayPhone_Id= 2014	;	d_Leaderboard.Add(eLeaderBoard.MISSION6_TOTAL_KILLS, l14) ;
		MissionStructure l15; l15.GameCenter_Id= "TRLeaderboard15"	;	l15.PlayPhone_Id= 2015	;	d_Leaderboard.Add(eLeaderBoard.MISSION7_TOTAL_KILLS, l15) ;
		MissionStructure l16; l16.GameCenter_Id= "TRLeaderboard16"	;	l16.PlayPhone_Id= 2016	;	d_Leaderboard.Add(eLeaderBoard.MISSION8_TOTAL_KILLS, l16) ;
		
		MissionStructure l17; l17.GameCenter_Id= "TRLeaderboard17"	;	l17.PlayPhone_Id= 2017	;	d_Leaderboard.Add(eLeaderBoard.MISSION9_BEST_TIME, l17) ;
		MissionStructure l18; l18.GameCenter_Id= "TRLeaderboard18"	;	l18.PlayPhone_Id= 2018	;	d_Leaderboard.Add(eLeaderBoard.MISSION10_BEST_TIME, l18) ;
		MissionStructure l19; l19.GameCenter_Id= "TRLeaderboard19"	;	l19.PlayPhone_Id= 2019	;	d_Leaderboard.Add(eLeaderBoard.MISSION11_BEST_TIME, l19) ;
		MissionStructure l20; l20.GameCenter_Id= "TRLeaderboard20"	;	l20.PlayPhone_Id= 2020	;	d_Leaderboard.Add(eLeaderBoard.MISSION9_TOTAL_KILLS, l20) ;
		MissionStructure l21; l21.GameCenter_Id= "TRLeaderboard21"	;	l21.PlayPhone_Id= 2021	;	d_Leaderboard.Add(eLeaderBoard.MISSION10_TOTAL_KILLS, l21) ;
		MissionStructure l22; l22.GameCenter_Id= "TRLeaderboard22"	;	l22.PlayPhone_Id= 2022	;	d_Leaderboard.Add(eLeaderBoard.MISSION11_TOTAL_KILLS, l22) ;
		
		MissionStructure l23; l23.GameCenter_Id= "TRLeaderboard23"	;	l23.PlayPhone_Id= 2023	;	d_Leaderboard.Add(eLeaderBoard.TIME_ATTACK_MODE_MAX_TIME_SURVIVED, l23) ;
		MissionStructure l24; l24.GameCenter_Id= "TRLeaderboard24"	;	l24.PlayPhone_Id= 2024	;	d_Leaderboard.Add(eLeaderBoard.TIME_ATTACK_MODE_TOTAL_CAREER_KILLS, l24) ;
		MissionStructure l25; l25.GameCenter_Id= "TRLeaderboard25"	;	l25.PlayPhone_Id= 2025	;	d_Leaderboard.Add(eLeaderBoard.TIME_ATTACK_MODE_MAX_HEADSHOTS_IN_ROW, l25) ;
		
		
	}
	
	/// <summary>
	/// Starts sign-in with the platform's social service; the result arrives later through
	/// ConfirmAuthenticated, which goes on to request the friend list only on success.
	/// </summary>
	private void Authenticate() 
	{
		Globals.DEBUG_LOG("***************************GAME CENTER Authenticate");
		
		// Login to game center.
		Social.localUser.Authenticate(ConfirmAuthenticated);
	}
	
	/// <summary>
	/// Callback from Authenticate; a failure is only logged and nothing is retried or recorded.
	/// </summary>
	private void ConfirmAuthenticated (bool success) 
	{
		if(success)
		{
			Globals.DEBUG_LOG("SUCESS  GAME CENTER SUCESS  ");
			Globals.DEBUG_LOG("***************************GAME CENTER Authenticate F/B");
		
			// Load friends.
			Social.localUser.LoadFriends(ConfirmFriendsLoaded);
		}
		else
		{
			Globals.DEBUG_LOG("FAILED  GAME CENTER FAILED  ");
		}
	}
	
	/// <summary>
	/// Last step of the sign-in chain; it logs without looking at success.
	/// </summary>
	private void ConfirmFriendsLoaded (bool success) 
	{
		Globals.DEBUG_LOG("***************************GAME CENTER ConfirmFriendsLoaded ");
	}
	
	public bool IsUserLoggedIn()
	{
		
		return true;
	}
	
	public void ReportProgress( string achievementId, double progress )
	{
		Globals.DEBUG_LOG("***************************GAME CENTER ReportProgress ");
	}
	
	/// <summary>
	/// Marks the achievement as earned in PlayerData.m_GameCenterAchievement, using the enum's
	/// integer value as the index, before any external reporting, so the local record is set even
	/// if a later call throws. The analytics call passes 10 and the enum name as text. Only the
	/// PlayPhone branch consults d_Achievement, so an unfilled table fails here only when
	/// gPlayPhone is set.
	/// </summary>
	public void UnlockAchievement( eAchievement id )
	{
		PlayerData.Instance.m_GameCenterAchievement[ (int)id ] = 1 ;
		
		Globals.DEBUG_LOG( "GameCenter .......   UnlockAchievement()...........!"  + id + " Achievement name>>" + id  ) ;
		
		ClariticsManager.Instance.NotifyAchievement(ClariticsManager.Instance.SessionId, 10, ""+id) ;
		
		if( Globals.gFlurry == true)
		{
			Dictionary<string, string> parameters=new Dictionary<string, string>();
			
			// Flurry gets one event named Achievement whose single parameter value is the enum
			// name, for example MEDICS.
			parameters.Add(" ","" + id) ;
			FlurryAndroid.logEvent ("Achievement", parameters);
		}
		
		if( Globals.gPlayPhone == true)
		{
			CPlayphone.UnlockAchievement( d_Achievement[id].PlayPhone_Id) ;
		}
	}
	
	/// <summary>
	/// Posts a best time to PlayPhone only. The seconds are scaled by 1000, so 95 seconds is
	/// submitted as 95000; the int product overflows once sec exceeds 2147483.
	/// </summary>
	public void SubmitMissionBestTimeScores( eLeaderBoard id, int sec )
	{
		Globals.DEBUG_LOG( "SubmitMissionBestTimeScores() id : " + id + " sec : " + sec ) ;
		
		if( Globals.gPlayPhone == true)
		{
			CPlayphone.SubmitLeaderboardScore( d_Leaderboard[id].PlayPhone_Id, sec * 1000 ) ;
		}
		
	}
	
	/// <summary>
	/// Same path as SubmitMissionBestTimeScores but passes the count unscaled; with gPlayPhone off
	/// it only logs.
	/// </summary>
	public void SubmitMissionTotalKills( eLeaderBoard id, int count )
	{
		Globals.DEBUG_LOG( "SubmitMissionTotalKills() id : " + id + " count : " + count ) ;
		
		if( Globals.gPlayPhone == true)
		{
			CPlayphone.SubmitLeaderboardScore( d_Leaderboard[id].PlayPhone_Id, count ) ;
		}
		
	}
}
