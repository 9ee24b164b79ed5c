/*
 * Mirror of the left walk-out: m_reversed true negates the strafe offsets in Update, and the
 * strafe clips are swapped, so the enemy strafes out the other way with a matching animation.
 */
using UnityEngine;

public class EnemyCoverWalkOutRight : EnemyCoverWalkOutLeft
{
    public EnemyCoverWalkOutRight(int id, string name, GameObject enemy, GameObject follower) : base(id, name, enemy, follower)
    {
        m_reversed = true;
        m_moveSpeed = EnemyGlobal.fEnemyBase_StrafeSpeed;
        SetPrimaryAnimation (m_followerComp.GetCurrentNodeMoveAnim ());
        m_subStates = eSubStates.SS_TAKE_COVER;
        SetSecondaryAnimation (EnemyGlobal.gAnimIdle);
        SetThirdAnimation (EnemyGlobal.gAnimStrafeRight);
        SetForthAnimaiton (EnemyGlobal.gAnimStrafeLeft);
        // Repeats the ranges the base constructor already applied.
        m_coverTime.Set (EnemyGlobal.gCoverTimeWalkCover.x, EnemyGlobal.gCoverTimeWalkCover.y);
        m_coverOutTime.Set (EnemyGlobal.gCoverOutTimeWalkCover.x, EnemyGlobal.gCoverOutTimeWalkCover.y);
    }
}
