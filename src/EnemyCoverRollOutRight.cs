/*
 * Mirrors the left roll-out: setting m_reversed to true flips the sideways offsets used in Update,
 * and the roll clips are swapped so each direction still plays a matching animation.
 */
using UnityEngine;

public class EnemyCoverRollOutRight : EnemyCoverRollOutLeft
{
    public EnemyCoverRollOutRight(int id, string name, GameObject enemy, GameObject follower) : base(id, name, enemy, follower)
    {
        m_reversed = true;
        m_moveSpeed = EnemyGlobal.gEnemyBase_RollSpeed;
        SetPrimaryAnimation (m_followerComp.GetCurrentNodeMoveAnim ());
        m_subStates = eSubStates.SS_TAKE_COVER;
        SetSecondaryAnimation (EnemyGlobal.gAnimCrouchIdle);
        SetThirdAnimation (EnemyGlobal.gAnimRollCrouchedRight);
        SetForthAnimaiton (EnemyGlobal.gAnimRollCrouchedLeft);

        // Re-applies the roll ranges the base constructor already set.
        m_coverTime.Set (EnemyGlobal.gCoverTimeRollCover.x, EnemyGlobal.gCoverTimeRollCover.y);
        m_coverOutTime.Set (EnemyGlobal.gCoverOutTimeRollCover.x, EnemyGlobal.gCoverOutTimeRollCover.y);
    }
}
