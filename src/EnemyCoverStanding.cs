/*
 * Keeps an enemy standing at a cover node and firing without stepping out, reusing the left cover
 * class's sub-states with idle for every clip. After arrival, SS_THINK waits m_coverTime, then
 * starts fire and enters SS_STEP_IN. That state holds while firing, then IncreamentCoverCount
 * either sends it back to SS_THINK or leaves it in SS_MOVING_ON.
 */
using UnityEngine;

public class EnemyCoverStanding : EnemyCoverLeft
{

    public EnemyCoverStanding(int id, string name, GameObject enemy, GameObject follower) : base(id, name, enemy, follower)
    {
        SetPrimaryAnimation (m_followerComp.GetCurrentNodeMoveAnim ());
        SetSecondaryAnimation (EnemyGlobal.gAnimIdle);
        SetThirdAnimation (EnemyGlobal.gAnimIdle);
        SetForthAnimaiton (EnemyGlobal.gAnimIdle);
        // Standing ranges replace the left-cover defaults; Enter can still override them per cover
        // node.
        m_coverTime.Set (EnemyGlobal.gCoverTimeStandingCover.x, EnemyGlobal.gCoverTimeStandingCover.y);
        m_coverOutTime.Set (EnemyGlobal.gCoverOutTimeStandingCover.x, EnemyGlobal.gCoverOutTimeStandingCover.y);
    }

    protected override void PlaySecondaryAnimation()
    {
        if (PlayFireAnimation ())
            return;
        // Play is skipped while idle is already playing, so the clip is not restarted each frame.
        if (m_secondaryAnimation != EnemyGlobal.gAnimNone && !m_enemyBase.m_enemyModel.animation.IsPlaying (m_secondaryAnimation))
        {
            m_enemyBase.m_enemyModel.animation.Play (m_secondaryAnimation);
        }
    }

    public override void Update()
    {
        switch (m_subStates)
        {
            case EnemyCoverLeft.eSubStates.SS_MOVING_ON:
                break;
            case EnemyCoverLeft.eSubStates.SS_TAKE_COVER:
                m_targetSpeed = m_followerComp.GetCurrentSpeed ();
                if(FollowFollower (m_targetSpeed,0))
                {
                    StartThinking();
                }
                PlayPrimaryAnimation ();
                break;
            case EnemyCoverLeft.eSubStates.SS_THINK:
                if(m_coverTime.Update())
                {
                    m_followerComp.TakeCover (false);
                    SetSubState(EnemyCoverLeft.eSubStates.SS_STEP_IN);
                    m_coverTime.Reset ();
                    InitiateFire (false);
                }
                PlaySecondaryAnimation ();
                break;
            // SS_STEP_OUT shares this handling, though this class's own transitions only enter
            // SS_STEP_IN.
            case EnemyCoverLeft.eSubStates.SS_STEP_OUT:
            case EnemyCoverLeft.eSubStates.SS_STEP_IN:
            {
                OrientAtCover(0);
                if (IsFiring())
                {
                    UpdateFireAnticipation ();
                }
                else if (!IncreamentCoverCount ())
                {
                    // StartThinking restarts m_coverTime, so the next fire follows another full
                    // wait.
                    StartThinking ();   
                }
                else
                {
                    m_subStates = eSubStates.SS_MOVING_ON;
                }
                PlaySecondaryAnimation ();
            }
                break;
            default:
                break;
        }
    }
}
