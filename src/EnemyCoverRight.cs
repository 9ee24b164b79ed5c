/*
 * Reuses the left cover behaviour unchanged, with right-side step-out and step-in clips.
 */
using UnityEngine;

public class EnemyCoverRight : EnemyCoverLeft
{
    public EnemyCoverRight(int id, string name, GameObject enemy, GameObject follower) : base(id, name, enemy, follower)
    {
        SetPrimaryAnimation (m_followerComp.GetCurrentNodeMoveAnim ());
        SetSecondaryAnimation (EnemyGlobal.gAnimIdle);
        SetThirdAnimation (EnemyGlobal.gAnimCoverOutRight);
        SetForthAnimaiton (EnemyGlobal.gAnimCoverInRight);
        // The base constructor set Once only on the left clips, so the right clips need it for the
        // IsPlaying checks in Update.
        m_enemyBase.m_enemyModel.animation[EnemyGlobal.gAnimCoverOutRight].wrapMode = WrapMode.Once;
        m_enemyBase.m_enemyModel.animation[EnemyGlobal.gAnimCoverInRight].wrapMode = WrapMode.Once;
    }
}
