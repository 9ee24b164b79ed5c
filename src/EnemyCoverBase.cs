using UnityEngine;

// What the cover states of an enemy share: following its route follower, its four animations, the
// cover timing, and the bursts it fires from cover (bullets a burst, bursts, gap between bursts, time
// between bullets, from the cover node's RouteCover).
public class EnemyCoverBase : EnemyState
{
	protected GameObject m_enemy;
	protected GameObject m_follower;
	protected RouteFollowerBase m_followerComp;
	protected EnemyBase m_enemyBase;
	
	protected TimeRange m_coverTime;
	protected TimeRange m_coverOutTime;
	protected TimeRange m_waitAfterFire;
	protected float m_targetSpeed;
	
	protected string m_fireAnim;
	protected string m_primaryAnimation;
	protected string m_secondaryAnimation;
	protected string m_thirdAnimation;
	protected string m_forthAnimation;
	
	private bool m_orient = true;
	private int m_coverCount;
	private int m_bulletsPerBurst;
	private int m_burstsLeft;
	private int m_bulletsLeft;
	private TimeRange m_burstGap = new TimeRange();
	private TimeRange m_bulletGap = new TimeRange();
	
	public EnemyCoverBase(int id, string name, GameObject enemy, GameObject follower) : base(id, name)
	{
		m_enemy = enemy;
		m_follower = follower;
		m_followerComp = follower.GetComponent<RouteFollowerBase>();
		m_enemyBase = enemy.GetComponent<EnemyBase>();
		m_coverTime = new TimeRange(EnemyGlobal.gCoverTime.x, EnemyGlobal.gCoverTime.y);
		m_coverOutTime = new TimeRange(EnemyGlobal.gCoverOutTime.x, EnemyGlobal.gCoverOutTime.y);
		m_waitAfterFire = new TimeRange(EnemyGlobal.gGapPerBurst.x, EnemyGlobal.gGapPerBurst.y);
	}
	
	public override void Enter()
	{
		m_coverCount = 0;
		m_burstsLeft = 0;
		m_orient = true;
		m_coverTime.Reset();
		m_coverOutTime.Reset();
	}
	
	protected void SetPrimaryAnimation(string anim)
	{
		m_primaryAnimation = anim;
	}
	
	protected void SetSecondaryAnimation(string anim)
	{
		m_secondaryAnimation = anim;
	}
	
	protected void SetThirdAnimation(string anim)
	{
		m_thirdAnimation = anim;
	}
	
	protected void SetForthAnimaiton(string anim)
	{
		m_forthAnimation = anim;
	}
	
	protected virtual void PlayPrimaryAnimation()
	{
		Play(m_primaryAnimation);
	}
	
	protected virtual void PlaySecondaryAnimation()
	{
		Play(m_secondaryAnimation);
	}
	
	protected virtual void PlayThirdAnimation()
	{
		Play(m_thirdAnimation);
	}
	
	protected virtual void PlayForthAnimation()
	{
		Play(m_forthAnimation);
	}
	
	private void Play(string anim)
	{
		if(PlayFireAnimation())
		{
			return;
		}
		if(anim != EnemyGlobal.gAnimNone)
		{
			m_enemyBase.m_enemyModel.animation.CrossFade(anim, 0.1f);
		}
	}
	
	// while a burst is on, the fire animation plays instead
	protected bool PlayFireAnimation()
	{
		if(!IsFiring() || m_burstGap.GetCurrentValue() > 0.0f)
		{
			return false;
		}
		m_enemyBase.m_enemyModel.animation.CrossFade(m_enemyBase.GetFireAnimationName(), EnemyGlobal.gCrossfadeFire);
		return true;
	}
	
	// moves the enemy towards its follower, facing angleOffset degrees off its way; true once there
	protected bool FollowFollower(float speed, int angleOffset)
	{
		return m_enemyBase.MoveTowards(m_follower.transform.position, speed, angleOffset);
	}
	
	protected void OrientAtCover(int angleOffset)
	{
		if(m_orient)
		{
			m_enemyBase.FaceTarget(angleOffset);
		}
	}
	
	protected void EnableOrient(bool enable)
	{
		m_orient = enable;
	}
	
	// arms the bursts of the cover the enemy is at
	protected void InitiateFire(bool fireNow)
	{
		m_burstsLeft = EnemyGlobal.gNumberOfBursts;
		m_bulletsPerBurst = EnemyGlobal.gBulletsPerBurst;
		m_burstGap.Set(EnemyGlobal.gGapPerBurst.x, EnemyGlobal.gGapPerBurst.y);
		m_bulletGap.Set(EnemyGlobal.gBulletTimeGap.x, EnemyGlobal.gBulletTimeGap.y);
		GameObject coverNode = m_followerComp.GetCoverNode();
		RouteCover cover = coverNode == null ? null : coverNode.GetComponent<RouteCover>();
		if(cover != null)
		{
			cover.GetFireRepeat(ref m_burstsLeft);
			cover.GetFirePerCover(ref m_bulletsPerBurst);
			cover.SetFireDelayTimer(ref m_burstGap);
			cover.SetFireInterval(ref m_bulletGap);
		}
		m_bulletsLeft = m_bulletsPerBurst;
		if(fireNow)
		{
			m_burstGap.Trigger();
		}
	}
	
	protected bool IsFiring()
	{
		return m_burstsLeft > 0;
	}
	
	// waits the gap before a burst, then fires its bullets one after another
	protected void UpdateFireAnticipation()
	{
		if(!IsFiring() || !m_burstGap.Update())
		{
			return;
		}
		if(!m_bulletGap.Update())
		{
			return;
		}
		m_bulletGap.Reset();
		m_enemyBase.Fire();
		m_bulletsLeft--;
		if(m_bulletsLeft <= 0)
		{
			m_burstsLeft--;
			m_bulletsLeft = m_bulletsPerBurst;
			m_burstGap.Reset();
		}
	}
	
	// counts a time out of cover; true when the cover has been used up and the enemy moves on
	protected bool IncreamentCoverCount()
	{
		m_coverCount++;
		GameObject coverNode = m_followerComp.GetCoverNode();
		RouteCover cover = coverNode == null ? null : coverNode.GetComponent<RouteCover>();
		int limit = cover != null && cover.m_coverCount > 0 ? cover.m_coverCount : EnemyGlobal.gEnemyDefaultCoverCount;
		if(m_coverCount < limit)
		{
			return false;
		}
		m_followerComp.TakeCover(false);
		m_followerComp.MoveToNextNode();
		return true;
	}
	
	protected void UpdateRemoveAtHealth()
	{
		m_enemyBase.UpdateRemoveAtHealth();
	}
	
	protected void ScaleCoverTime()
	{
		if(Globals.eGameMode == GameMode.ARCADE_MODE)
		{
			m_coverTime.Set(m_coverTime.GetStart() * 0.5f, m_coverTime.GetEnd() * 0.5f);
		}
	}
	
	protected bool IsHurting()
	{
		return m_enemyBase.IsHurting();
	}
}
