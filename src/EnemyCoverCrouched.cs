/*
 * Moves an enemy to a cover node, then cycles it between crouching behind cover and standing up to
 * fire, driven frame by frame from Update. Each sub-state change except the move to SS_MOVING_ON
 * goes through SetSubState, which resets both timers. So each crouch phase waits out a fresh
 * m_coverTime and each stand phase a fresh m_coverOutTime. Both ranges start from global defaults
 * in the constructor. Enter may replace them with the cover node's own ranges before
 * ScaleCoverTime adjusts them.
 */
using UnityEngine;

public class EnemyCoverCrouched : EnemyCoverBase
{
    protected enum eSubStates
    {
        SS_TAKE_COVER,
        SS_CROUCHED,
        SS_STANDING,
        SS_MOVING_ON,
        SS_COUNT
    }

    protected eSubStates m_subStates;
    protected eSubStates m_lastSubState;

    public EnemyCoverCrouched(int id, string name, GameObject enemy, GameObject follower) : base(id, name, enemy, follower)
    {
        SetPrimaryAnimation (m_followerComp.GetCurrentNodeMoveAnim ());
        SetSecondaryAnimation (EnemyGlobal.gAnimIdle);
        SetThirdAnimation (EnemyGlobal.gAnimCrouchIdle);
        SetForthAnimaiton (EnemyGlobal.gAnimIdle);
        m_coverTime = new TimeRange ();
        m_coverTime.Set (EnemyGlobal.gCoverTimeLeftCover.x, EnemyGlobal.gCoverTimeLeftCover.y);
        m_coverOutTime = new TimeRange ();
        m_coverOutTime.Set (EnemyGlobal.gCoverOutTimeLeftCover.x, EnemyGlobal.gCoverOutTimeLeftCover.y);
        // m_subStates already holds SS_TAKE_COVER, the enum's zero default, so this call returns
        // at the equality check without touching the timers.
        SetSubState (eSubStates.SS_TAKE_COVER);
    }


    protected void SetSubState(eSubStates state)
    {
        // Requesting the current state again returns early, so a running timer is not restarted.
        if (m_subStates == state)
            return;
        m_coverTime.Reset();
        m_coverOutTime.Reset ();

        // Firing starts once on each entry into SS_STANDING, not from Update.
        if (state == eSubStates.SS_STANDING)
        {
            InitiateFire(false);
        }

        m_lastSubState = m_subStates;
        m_subStates = state;
    }

    public override void Enter()
    {
        base.Enter ();
        SetPrimaryAnimation (m_followerComp.GetCurrentNodeMoveAnim ());

        if (m_followerComp.GetCoverNode () == null)
        {
            return;
        }

        // Places the follower at the cover node; SS_TAKE_COVER then follows the follower until
        // FollowFollower returns true.
        m_follower.transform.position = m_followerComp.GetCoverNode ().transform.position;

        if (m_followerComp.GetCoverNode () == null)
        {
            return;
        }

        RouteCover cover = m_followerComp.GetCoverNode ().GetComponent<RouteCover> ();

        if (cover == null)
        {
            return;
        }

        // A node range overrides the default only when both bounds are non-negative; for example
        // (-1, 4) keeps the global range.
        if (cover.m_coverTime.x >= 0.0f && cover.m_coverTime.y >= 0.0f)
        {
            m_coverTime.Set (cover.m_coverTime.x, cover.m_coverTime.y);
        }

        if (cover.m_coverOutTime.x >= 0.0f && cover.m_coverOutTime.y >= 0.0f)
        {
            m_coverOutTime.Set (cover.m_coverOutTime.x, cover.m_coverOutTime.y);
        }

        ScaleCoverTime ();
    }


    protected override void PlaySecondaryAnimation()
    {
        // A fire animation, when PlayFireAnimation reports one, takes precedence over the idle
        // clip, which otherwise crossfades in over 0.1 s.
        if (PlayFireAnimation ())
            return;
        if (m_secondaryAnimation != EnemyGlobal.gAnimNone)
        {
            m_enemyBase.m_enemyModel.animation.CrossFade (m_secondaryAnimation, 0.1f);
        }
    }

    protected override void PlayThirdAnimation()
    {
        if (PlayFireAnimation ())
            return;
        if (m_thirdAnimation != EnemyGlobal.gAnimNone)
        {
            m_enemyBase.m_enemyModel.animation.CrossFade (m_thirdAnimation, 0.1f);
        }
    }

    public override void Update()
    {
        switch (m_subStates)
        {
            case eSubStates.SS_MOVING_ON:
                break;
            case eSubStates.SS_TAKE_COVER:
                // Follows at the follower's own current speed with no angle offset until
                // FollowFollower returns true, then crouches.
                m_targetSpeed = m_followerComp.GetCurrentSpeed ();
                if(FollowFollower (m_targetSpeed,0))
                {
                    SetSubState(eSubStates.SS_CROUCHED);
                }
                PlayPrimaryAnimation ();
                break;
            case eSubStates.SS_STANDING:
                OrientAtCover(0);
                if(m_coverOutTime.Update())
                {
                    // When the stand time is up, an ongoing fire only advances anticipation; after
                    // that, IncreamentCoverCount decides between crouching again (false) and
                    // leaving cover (true).
                    if(IsFiring())
                    {
                        UpdateFireAnticipation();
                    }
                    else if (!IncreamentCoverCount ())
                    {
                        SetSubState(eSubStates.SS_CROUCHED);
                    }
                    else
                    {
                        // Set directly, so neither timer is reset and m_lastSubState is not
                        // updated; Update then does nothing further in this state.
                        m_subStates = eSubStates.SS_MOVING_ON;
                    }
                }
                PlaySecondaryAnimation ();
                break;
            case eSubStates.SS_CROUCHED:
                OrientAtCover(0);
                // After each crouch period, UpdateRemoveAtHealth runs before standing up to fire
                // again.
                if(m_coverTime.Update())
                {
                    UpdateRemoveAtHealth ();
                    SetSubState(eSubStates.SS_STANDING);
                }
                PlayThirdAnimation ();
                break;
            default:
                break;
        }
    }

}
