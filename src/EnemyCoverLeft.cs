/*
 * Runs an enemy that takes cover at a node and repeatedly steps out to one side to fire, then
 * steps back in. Update moves through SS_TAKE_COVER and SS_THINK. It then alternates SS_STEP_OUT
 * and SS_STEP_IN until IncreamentCoverCount returns true and the enemy is left in SS_MOVING_ON.
 * The step clips use WrapMode.Once, so IsPlaying turns false when a step finishes; Update uses
 * that to start the audio loop, the fire animation or the next timer. SetSubState here does not
 * reset timers, so each transition resets the ones it needs itself.
 */
using UnityEngine;

public class EnemyCoverLeft : EnemyCoverBase
{
    protected enum eSubStates
    {
        SS_TAKE_COVER,
        SS_THINK,
        SS_STEP_OUT,
        SS_STEP_IN,
        SS_MOVING_ON,
        SS_COUNT
    }

    protected bool m_reversed;
    protected eSubStates m_subStates;
    /// <summary>
    /// State before the last SetSubState call; SS_THINK reads it to choose between its two timers,
    /// and StartThinking does not change it.
    /// </summary>
    protected eSubStates m_lastSubState;

    public EnemyCoverLeft(int id, string name, GameObject enemy, GameObject follower) : base(id, name, enemy, follower)
    {
        SetPrimaryAnimation (m_followerComp.GetCurrentNodeMoveAnim ());
        SetSecondaryAnimation (EnemyGlobal.gAnimIdle);
        SetThirdAnimation (EnemyGlobal.gAnimCoverOutLeft);
        SetForthAnimaiton (EnemyGlobal.gAnimCoverInLeft);
        // Once mode lets the IsPlaying checks in Update see the step-out and step-in clips end.
        m_enemyBase.m_enemyModel.animation[EnemyGlobal.gAnimCoverOutLeft].wrapMode = WrapMode.Once;
        m_enemyBase.m_enemyModel.animation[EnemyGlobal.gAnimCoverInLeft].wrapMode = WrapMode.Once;
        m_coverTime = new TimeRange ();
        m_coverTime.Set (EnemyGlobal.gCoverTimeLeftCover.x, EnemyGlobal.gCoverTimeLeftCover.y);
        m_coverOutTime = new TimeRange ();
        m_coverOutTime.Set (EnemyGlobal.gCoverOutTimeLeftCover.x, EnemyGlobal.gCoverOutTimeLeftCover.y);
        SetSubState (eSubStates.SS_TAKE_COVER);
    }

    public override void Enter()
    {
        base.Enter ();
        SetPrimaryAnimation (m_followerComp.GetCurrentNodeMoveAnim ());

        if (m_followerComp.GetCoverNode () == null)
        {
            return;
        }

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

    protected void StartThinking()
    {
        // Sets the state directly, leaving m_lastSubState unchanged, and restarts both timers.
        m_subStates = eSubStates.SS_THINK ;
        m_coverTime.Reset();
        m_coverOutTime.Reset ();
    }

    protected override void PlayForthAnimation()
    {
        // Play is issued only when the clip is not already playing, so the once-mode step-in clip
        // is not restarted each frame.
        if (m_forthAnimation != EnemyGlobal.gAnimNone  && !m_enemyBase.m_enemyModel.animation.IsPlaying (m_forthAnimation))
        {
            m_enemyBase.m_enemyModel.animation.Play (m_forthAnimation);
        }
    }

    protected override void PlayThirdAnimation()
    {
        if (PlayFireAnimation())
            return;
        if (m_thirdAnimation != EnemyGlobal.gAnimNone  && !m_enemyBase.m_enemyModel.animation.IsPlaying (m_thirdAnimation))
        {
            m_enemyBase.m_enemyModel.animation.Play (m_thirdAnimation);
        }
    }

    public override void Exit()
    {
        base.Exit ();
        // Undoes the DisableAnimMotion(true) applied on every frame of SS_STEP_OUT and SS_STEP_IN.
        m_enemyBase.DisableAnimMotion (false);
    }

    protected void SetSubState(eSubStates state)
    {
        // Only records the previous state; no timer is reset here.
        m_lastSubState = m_subStates;
        m_subStates = state;
    }

    public override void Update()
    {
        switch (m_subStates)
        {
            case eSubStates.SS_MOVING_ON:
                break;
            case eSubStates.SS_TAKE_COVER:
                m_targetSpeed = m_followerComp.GetCurrentSpeed ();
                // Follows at the follower's speed with no angle offset until FollowFollower
                // returns true.
                if(FollowFollower (m_targetSpeed,0))
                {
                    StartThinking();
                }
                PlayPrimaryAnimation ();
                break;
            case eSubStates.SS_THINK:
                // Coming back from a step out, this waits out m_coverOutTime and then steps in;
                // otherwise it waits m_coverTime and steps out to fire.
                if(m_lastSubState == eSubStates.SS_STEP_OUT)
                {
                    if(m_coverOutTime.Update())
                    {
                        PlayThirdAnimation ();
                        m_followerComp.TakeCover (false);
                        SetSubState(eSubStates.SS_STEP_IN);
                        m_coverOutTime.Reset ();
                    }
                    else if(!m_enemyBase.m_enemyModel.animation.IsPlaying (m_thirdAnimation) && !m_enemyBase.m_enemyModel.animation.IsPlaying (m_forthAnimation))
                    {
                        PlaySecondaryAnimation ();
                    }

                }
                else if (m_coverTime.Update ())
                {
                    // Firing is started before the step-out clip plays; TakeCover(true)
                    // accompanies each step out and TakeCover(false) each step in.
                    InitiateFire (false);
                    PlayThirdAnimation ();
                    m_followerComp.TakeCover (true);
                    SetSubState(eSubStates.SS_STEP_OUT);
                    m_coverTime.Reset ();
                    UpdateRemoveAtHealth ();
                }
                else if(!m_enemyBase.m_enemyModel.animation.IsPlaying (m_thirdAnimation) && !m_enemyBase.m_enemyModel.animation.IsPlaying (m_forthAnimation))
                {
                    PlaySecondaryAnimation ();
                }
                break;
            case eSubStates.SS_STEP_OUT:
                OrientAtCover(0);
                m_enemyBase.DisableAnimMotion (true);
                m_targetSpeed = m_followerComp.GetCurrentSpeed ();
                // Audio loops only while the step-out clip plays; after it ends, the fire
                // animation is queued behind other clips with QueueMode.CompleteOthers and set to
                // blend.
                if(m_enemyBase.m_enemyModel.animation.IsPlaying (m_thirdAnimation))
                {
                    if(m_enemy.audio.isPlaying == false)
                        m_enemy.audio.Play();
                }
                else
                {
                    m_enemy.audio.Stop();
                    m_fireAnim = m_enemyBase.GetFireAnimationName ();
                    if (!m_enemyBase.m_enemyModel.animation.IsPlaying (m_fireAnim))
                    {
                        m_enemyBase.m_enemyModel.animation.CrossFadeQueued (m_fireAnim, EnemyGlobal.gCrossfadeFire,QueueMode.CompleteOthers).blendMode  = AnimationBlendMode.Blend;
                    }
                    // When the out time elapses, an ongoing fire only updates anticipation.
                    // Otherwise IncreamentCoverCount false steps back in with both timers reset,
                    // and true leaves cover.
                    if (m_coverOutTime.Update ())
                    {
                        if (IsFiring())
                        {
                            UpdateFireAnticipation ();
                        }
                        else if (!IncreamentCoverCount ())
                        {
                            PlayForthAnimation ();
                            m_followerComp.TakeCover (false);
                            SetSubState (eSubStates.SS_STEP_IN);
                            m_coverOutTime.Reset ();
                            m_coverTime.Reset ();
                        }
                        else
                        {
                            // Assigned directly, bypassing SetSubState and m_lastSubState.
                            m_subStates = eSubStates.SS_MOVING_ON;
                        }
                    }
                }
                break;
            case eSubStates.SS_STEP_IN:
                OrientAtCover(0);
                m_enemyBase.DisableAnimMotion (true);
                // Audio runs while the step-in clip plays. After it ends, the enemy idles until
                // m_coverTime elapses, then steps out again and restarts fire.
                if(m_enemyBase.m_enemyModel.animation.IsPlaying (m_forthAnimation))
                {
                    if(m_enemy.audio.isPlaying == false)
                        m_enemy.audio.Play();
                }
                else
                {
                    m_enemy.audio.Stop();
                    if (m_coverTime.Update ())
                    {
                        PlayThirdAnimation ();
                        m_followerComp.TakeCover (true);
                        SetSubState(eSubStates.SS_STEP_OUT);
                        m_coverTime.Reset ();
                        InitiateFire (false);
                        UpdateRemoveAtHealth ();
                    }
                    else
                    {
                        PlaySecondaryAnimation ();
                    }
                }
                break;
            default:
                break;
        }
    }
}
