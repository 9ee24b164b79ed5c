/*
 * Three MonoBehaviours live here, and none of them calls another. DelayEffect eases its
 * transform's local position away from its rest point, opposite to mouse movement.
 * FootStepsRigidbody picks a footstep clip from the tag of the surface being touched and from the
 * rigidbody's speed. GradeCheck loads per-grade thresholds from a comma-separated text resource,
 * then grades the current mission on damage taken, time used and accuracy. It also maps earned XP
 * to a level state. GradeCheck's StartEx must run before either of its public checks, because it
 * fills the player data, the mission and the max health they read.
 */
using UnityEngine;

public class DelayEffect : MonoBehaviour
{
/// <summary>
/// Scales the raw mouse axis into a position offset.
/// </summary>
public float amount=0.02f;
/// <summary>
/// Largest offset allowed on each axis, in either direction.
/// </summary>
public float maxAmount=0.03f;
/// <summary>
/// Rate fed to Lerp; larger values catch up faster.
/// </summary>
public float smooth=3;
/// <summary>
/// Rest position captured in Start; every offset is measured from it.
/// </summary>
private Vector3 def;
void Start ()
{
def=transform.localPosition;
}
void Update ()
{
// Negated so the object moves against the mouse; e.g. Mouse X = 1 gives -0.02, while Mouse X = 2
// gives -0.04, which is clamped to -0.03 below.
float factorX=-Input.GetAxis("Mouse X")*amount;
float factorY=-Input.GetAxis("Mouse Y")*amount;
if(factorX>maxAmount)factorX=maxAmount;
if(factorX<-maxAmount)factorX=-maxAmount;
if(factorY>maxAmount)factorY=maxAmount;
if(factorY<-maxAmount)factorY=-maxAmount;
Vector3 final=new Vector3(def.x+factorX,def.y+factorY,def.z);
// Moves a fraction of the remaining gap each frame; at 60 fps with smooth 3, t is about 0.05, so
// 5% of the gap closes per frame, and Lerp clamps t above 1 to a snap.
transform.localPosition=Vector3.Lerp(transform.localPosition,final,Time.deltaTime*smooth);
}
}
/// <summary>
/// The audio property used throughout this class needs an AudioSource on the same object.
/// </summary>
[RequireComponent(typeof(AudioSource))]

public class FootStepsRigidbody : MonoBehaviour {
private bool step=true;
 
public AudioClip[] concrete;
public AudioClip[] wood;
public AudioClip[] dirt;
public AudioClip[] metal;
public AudioClip[] common;
public float audioStepLengthWalk=0.45f;
public float audioStepLengthRun=0.25f;
/// <summary>
/// Walk and run speeds are centres of speed bands; see range below.
/// </summary>
public float walkSpeed=4;
public float runSpeed=7;
/// <summary>
/// Runs every physics step while in contact, but returns while a clip is still playing, so clip
/// length sets the step rhythm.
/// </summary>
void  OnCollisionStay ( Collision col  ){
	if(audio.isPlaying)
		return;
	
	PlayerRigidMover obj=GetComponent<PlayerRigidMover>();
	// With walkSpeed 4 and runSpeed 7, walking means a speed strictly between 3 and 5, and running
	// means anything above 6; at 5 to 6 or at 3 and below no sound plays.
	float range=1;
	// Untagged surfaces share the concrete clips.
	if((rigidbody.velocity.magnitude > (walkSpeed-range)) && (rigidbody.velocity.magnitude < (walkSpeed+range)) && col.gameObject.tag == "Concrete" && step 
	|| (rigidbody.velocity.magnitude < (walkSpeed+range))&& (rigidbody.velocity.magnitude > (walkSpeed-range))&& col.gameObject.tag == "Untagged" && step) 
	{		
		WalkOnConcrete ();
	}else 
		if((rigidbody.velocity.magnitude > (runSpeed-range)) && col.gameObject.tag == "Concrete" && step ||
			(rigidbody.velocity.magnitude > (runSpeed-range)) && col.gameObject.tag == "Untagged" && step)
{		
		RunOnConcrete ();
	}
	else
	{
	if((rigidbody.velocity.magnitude > (walkSpeed-range)) && (rigidbody.velocity.magnitude < (walkSpeed+range)) && col.gameObject.tag == "Wood" && step )
	{		
		WalkOnWood ();
	}else 
		if( (rigidbody.velocity.magnitude > (runSpeed-range)) && col.gameObject.tag == "Wood" && step )
		{		
		RunOnWood ();
	}
	else
	{
	if((rigidbody.velocity.magnitude > (walkSpeed-range)) && (rigidbody.velocity.magnitude < (walkSpeed+range)) && col.gameObject.tag == "Dirt" && step )
	{		
		WalkOnDirt ();
	}else if( (rigidbody.velocity.magnitude > (runSpeed-range)) && col.gameObject.tag == "Dirt" && step )
		{		
		RunOnDirt ();
		}
	else
	{
	if((rigidbody.velocity.magnitude > (walkSpeed-range)) && (rigidbody.velocity.magnitude < (walkSpeed+range)) && col.gameObject.tag == "Metal" && step )
	{		
		WalkOnMetal ();
	}else 
		if( (rigidbody.velocity.magnitude > (runSpeed-range)) && col.gameObject.tag == "Metal" && step )
		{		
		RunOnMetal ();
		}
		else
		{
			// Any tag not handled above falls back to the common clips, with the same speed bands.
			if((rigidbody.velocity.magnitude > (walkSpeed-range)) && (rigidbody.velocity.magnitude < (walkSpeed+range)) && step ){
				Globals.DEBUG_LOG("Common Walk Sound!");
				WalkOnCommon();
				}
			else
			if(rigidbody.velocity.magnitude > (runSpeed-range) && step){
				Globals.DEBUG_LOG("Common Run Sound!");
				RunOnCommon();
				}
					
		}
		}
		}
	}
	
	}
	/// <summary>
	/// Random.Range with ints excludes the upper bound, so the index runs from 0 to Length - 1; an
	/// empty array makes index 0 out of range.
	/// </summary>
	void WalkOnCommon (){
	step=false;
	audio.clip=common[Random.Range(0,common.Length)];
	// Volume is a per-surface factor times the global sound volume; common walking plays at full
	// factor, and common running at 0.3.
	audio.volume=1*Globals.gSoundVol;
	audio.Play();
	step=true;
}
void RunOnCommon (){
	step=false;
	audio.clip=common[Random.Range(0,common.Length)];
	audio.volume=0.3f*Globals.gSoundVol;
	audio.Play();
	step=true;
}

 
void WalkOnConcrete (){
	step=false;
	audio.clip=concrete[Random.Range(0,concrete.Length)];
	audio.volume=1*Globals.gSoundVol;
	audio.Play();
	step=true;
}
void RunOnConcrete (){
	step=false;
	audio.clip=concrete[Random.Range(0,concrete.Length)];
	audio.volume=0.3f*Globals.gSoundVol;
	audio.Play();
	step=true;
}

void WalkOnWood (){
	step=false;
	audio.clip=wood[Random.Range(0,wood.Length)];
	// Wood, dirt and metal walking play at 0.1, quieter than their 0.3 running.
	audio.volume=0.1f*Globals.gSoundVol;
	audio.Play();
	step=true;
}

void RunOnWood (){
	step=false;
	audio.clip=wood[Random.Range(0,wood.Length)];
	audio.volume=0.3f*Globals.gSoundVol;
	audio.Play();
	step=true;
}
void WalkOnDirt (){
	step=false;
	audio.clip=dirt[Random.Range(0,dirt.Length)];
	audio.volume=0.1f*Globals.gSoundVol;
	audio.Play();
	step=true;
}
void RunOnDirt (){
	step=false;
	audio.clip=dirt[Random.Range(0,dirt.Length)];
	audio.volume=0.3f*Globals.gSoundVol;
	audio.Play();
	step=true;
}
void WalkOnMetal (){
	step=false;
	audio.clip=metal[Random.Range(0,metal.Length)];
	audio.volume=0.1f*Globals.gSoundVol;
	audio.Play();
	step=true;
}

void RunOnMetal (){
	step=false;
	audio.clip=metal[Random.Range(0,metal.Length)];
	audio.volume=0.3f*Globals.gSoundVol;
	audio.Play();
	step=true;
}

}

public class GradeCheck : MonoBehaviour {
    /// <summary>
    /// Thresholds for one grade. Damage is a fraction of max health, time a fraction of the
    /// allotted time, and accuracy must be strictly exceeded.
    /// </summary>
    public struct Grade
    {
        public float   m_DamageTaken;
        public float   m_TimeLimit;
        public int     m_MissionAccuracy;
        public int     m_GradeBonus;
    };

    PlayerData m_PlayerData;
    int m_PlayerMaxHealth;

    TextAsset m_GradesData;

    MissionData m_CurrentMission;

    /// <summary>
    /// Indexed by (int)eGrades, so each grade value used must fall in 0..4.
    /// </summary>
    public Grade[] m_Grades = new Grade[5];
	void Start () {
        // StartEx runs after Globals.gInvokeTime seconds; until then m_PlayerData,
        // m_CurrentMission and m_PlayerMaxHealth are unset.
        Invoke("StartEx", Globals.gInvokeTime);
	}

    void StartEx()
    {
        LoadMissionData();
        m_PlayerData = PlayerData.Instance;

        // Current mission, chosen by fantasy number and then mission number.
        m_CurrentMission = m_PlayerData.m_FantasyData[m_PlayerData.GetFantasyNo()].m_MissionData[m_PlayerData.GetMissionNo()];

        // Read once; later changes to max health are not picked up.
        m_PlayerMaxHealth = EnemyGlobal.gPlayer.GetComponent<CharDamage>().GET_MAX_HEALTH(); 
    }
    //----------------------------------------------------//

	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Tries grades from best to worst and returns the first whose three conditions all hold, else
    /// D. E.g. A+ with damage 0.1, max health 200, time 0.5, allotted 300 and accuracy 90 needs
    /// damage ≤ 20, elapsed ≤ 150 and accuracy &gt; 90.
    /// </summary>
    public eGrades CheckForGradeResult()
    {
        
         Globals.DEBUG_LOG(" Damage Taken "+m_CurrentMission.GetDamageTakenByPlayer() + 
             " Elapsed Timr  "+m_CurrentMission.GetMissionElapsedTime() + 
             " MissionAccuracy "+m_CurrentMission.GetAccuracy()) ;

        if (m_CurrentMission.GetDamageTakenByPlayer() <= m_Grades[(int)eGrades.GRADE_A_PLUS].m_DamageTaken * (float)m_PlayerMaxHealth &&
             m_CurrentMission.GetMissionElapsedTime() <= m_Grades[(int)eGrades.GRADE_A_PLUS].m_TimeLimit * m_CurrentMission.GetTimeAllotedToFinishMission() && 
            m_CurrentMission.GetAccuracy() > m_Grades[(int)eGrades.GRADE_A_PLUS].m_MissionAccuracy)
            return eGrades.GRADE_A_PLUS;


        if (m_CurrentMission.GetDamageTakenByPlayer() <= m_Grades[(int)eGrades.GRADE_A].m_DamageTaken * m_PlayerMaxHealth &&
             m_CurrentMission.GetMissionElapsedTime() <= m_Grades[(int)eGrades.GRADE_A].m_TimeLimit * m_CurrentMission.GetTimeAllotedToFinishMission() &&
            m_CurrentMission.GetAccuracy() > m_Grades[(int)eGrades.GRADE_A].m_MissionAccuracy)
            return eGrades.GRADE_A;


        if (m_CurrentMission.GetDamageTakenByPlayer() <= m_Grades[(int)eGrades.GRADE_B].m_DamageTaken * m_PlayerMaxHealth &&
             m_CurrentMission.GetMissionElapsedTime() <= m_Grades[(int)eGrades.GRADE_B].m_TimeLimit * m_CurrentMission.GetTimeAllotedToFinishMission() &&
            m_CurrentMission.GetAccuracy() > m_Grades[(int)eGrades.GRADE_B].m_MissionAccuracy)
            return eGrades.GRADE_B;


        if (m_CurrentMission.GetDamageTakenByPlayer() <= m_Grades[(int)eGrades.GRADE_C].m_DamageTaken * m_PlayerMaxHealth &&
             m_CurrentMission.GetMissionElapsedTime() <= m_Grades[(int)eGrades.GRADE_C].m_TimeLimit * m_CurrentMission.GetTimeAllotedToFinishMission() &&
            m_CurrentMission.GetAccuracy() > m_Grades[(int)eGrades.GRADE_C].m_MissionAccuracy)
            return eGrades.GRADE_C;

        return eGrades.GRADE_D;

    }

    //----------------------------------------------------//
    public void LoadMissionData()
    {
        m_GradesData = (TextAsset)Utility.LoadResource("ConfigData/GradeData", LoadAssetBundles.abMenuPrefabs);

        // Each line must read name,damage,time,accuracy,bonus with all five fields; a blank line,
        // including a trailing one, makes Enum.Parse throw.
        string[] gradesArray = m_GradesData.ToString().Split('\n');
        for (int i = 0; i < gradesArray.Length; i++)
        {
            string[] line = gradesArray[i].Split(',');

            // The name must match an eGrades member exactly, and a repeated name overwrites the
            // earlier row. Floats use the invariant culture, so "0.5" parses in any locale.
            m_Grades[(int)(System.Enum.Parse(typeof(eGrades), line[0]))].m_DamageTaken = (float)System.Convert.ToDouble(line[1], System.Globalization.CultureInfo.InvariantCulture);
            m_Grades[(int)(System.Enum.Parse(typeof(eGrades), line[0]))].m_TimeLimit = (float)System.Convert.ToDouble(line[2], System.Globalization.CultureInfo.InvariantCulture);
            // Integers are parsed with the current culture; a trailing carriage return is accepted
            // as whitespace.
            m_Grades[(int)(System.Enum.Parse(typeof(eGrades), line[0]))].m_MissionAccuracy = System.Convert.ToInt32(line[3]);
            m_Grades[(int)(System.Enum.Parse(typeof(eGrades), line[0]))].m_GradeBonus = System.Convert.ToInt32(line[4]);
        }
    }

    //----------------------------------------------------//
    public void CheckForPlayerLevelUp()
    {
        // Checked from the highest threshold down, so the first match wins; thresholds step by 50
        // from 150 to 1000. E.g. 475 XP gives LEVEL_UP_9, 1200 gives LEVEL_UP_20, 50 to 149 gives
        // LEVEL_UP_2, and below 50 gives LEVEL_UP_1.
        if (m_PlayerData.GetXPEarned() >= 1000)
            m_PlayerData.SetPlayerLevelUpState(ePlayerLevelUp.LEVEL_UP_20);
        else if (m_PlayerData.GetXPEarned() >= 950)
            m_PlayerData.SetPlayerLevelUpState(ePlayerLevelUp.LEVEL_UP_19);
        else if (m_PlayerData.GetXPEarned() >= 900)
            m_PlayerData.SetPlayerLevelUpState(ePlayerLevelUp.LEVEL_UP_18);
        else if (m_PlayerData.GetXPEarned() >= 850)
            m_PlayerData.SetPlayerLevelUpState(ePlayerLevelUp.LEVEL_UP_17);

        else if (m_PlayerData.GetXPEarned() >= 800)
            m_PlayerData.SetPlayerLevelUpState(ePlayerLevelUp.LEVEL_UP_16);

        else if (m_PlayerData.GetXPEarned() >= 750)
            m_PlayerData.SetPlayerLevelUpState(ePlayerLevelUp.LEVEL_UP_15);
        else if (m_PlayerData.GetXPEarned() >= 700)
            m_PlayerData.SetPlayerLevelUpState(ePlayerLevelUp.LEVEL_UP_14);
        else if (m_PlayerData.GetXPEarned() >= 650)
            m_PlayerData.SetPlayerLevelUpState(ePlayerLevelUp.LEVEL_UP_13);
        else if (m_PlayerData.GetXPEarned() >= 600)
            m_PlayerData.SetPlayerLevelUpState(ePlayerLevelUp.LEVEL_UP_12);
        else if (m_PlayerData.GetXPEarned() >= 550)
            m_PlayerData.SetPlayerLevelUpState(ePlayerLevelUp.LEVEL_UP_11);
        else if (m_PlayerData.GetXPEarned() >= 500)
            m_PlayerData.SetPlayerLevelUpState(ePlayerLevelUp.LEVEL_UP_10);
        else if (m_PlayerData.GetXPEarned() >= 450)
            m_PlayerData.SetPlayerLevelUpState(ePlayerLevelUp.LEVEL_UP_9);
        else if (m_PlayerData.GetXPEarned() >= 400)
            m_PlayerData.SetPlayerLevelUpState(ePlayerLevelUp.LEVEL_UP_8);
        else if (m_PlayerData.GetXPEarned() >= 350)
            m_PlayerData.SetPlayerLevelUpState(ePlayerLevelUp.LEVEL_UP_7);
        else if (m_PlayerData.GetXPEarned() >= 300)
            m_PlayerData.SetPlayerLevelUpState(ePlayerLevelUp.LEVEL_UP_6);
        else if (m_PlayerData.GetXPEarned() >= 250)
            m_PlayerData.SetPlayerLevelUpState(ePlayerLevelUp.LEVEL_UP_5);
        else if (m_PlayerData.GetXPEarned() >= 200)
        {
            Globals.DEBUG_LOG("LEVEL_UP_4");
            m_PlayerData.SetPlayerLevelUpState(ePlayerLevelUp.LEVEL_UP_4);
        }
        else if (m_PlayerData.GetXPEarned() >= 150)
        {
            Globals.DEBUG_LOG("LEVEL_UP_3");
            m_PlayerData.SetPlayerLevelUpState(ePlayerLevelUp.LEVEL_UP_3);
        }
        else if (m_PlayerData.GetXPEarned() >= 50)
        {
            Globals.DEBUG_LOG("LEVEL_UP_2");
            m_PlayerData.SetPlayerLevelUpState(ePlayerLevelUp.LEVEL_UP_2);
        }
        else
            m_PlayerData.SetPlayerLevelUpState(ePlayerLevelUp.LEVEL_UP_1);

        // Logs the state just stored together with the XP that chose it.
        Globals.DEBUG_LOG("PLAYER LEVEL == " + m_PlayerData.GetPlayerLevelUpState() + "   " + m_PlayerData.GetXPEarned());
    }
	

}
