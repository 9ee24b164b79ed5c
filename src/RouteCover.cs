/*
 * Holds one cover point's type and firing settings. Start replaces any zero or negative setting
 * with EnemyGlobal defaults and removes the mesh, so the marker is not visible during play. The
 * ref methods copy the burst count and timing ranges into callers' counters and TimeRange values.
 */
using UnityEngine;

public class RouteCover:MonoBehaviour 
{
	public eCoverType m_coverType;
	public bool m_show;
	public int m_coverCount;
	public bool m_coverDownFire;

	public float m_forceMoveAfter;
	public float m_waitAfterKillOverride;

	public Vector2 m_coverTime;
	public Vector2 m_coverOutTime;
	
	public int m_bulletsPerBurst;
	public int m_numberOfBursts;
	public Vector2 m_gapPerBurst;
	public Vector2 m_bulletTimeGap;

	public eCoverType GetCoverType()
	{
		return m_coverType;
	}
	//enemies have their route cover placed on their transform as children, to reduce setting their y value manually for every route cover
	public void MoveToGround()
	{
		var position = transform.position;
		position.y = transform.parent.position.y;
		transform.position = position;
	}
	void Start()
	{
		if(name.Contains("Enemy"))
		{
			MoveToGround();//for the route cover.
		}
		
		if(m_coverType == eCoverType.COVER_NONE)
		{
			m_coverType = eCoverType.COVER_CROUCH;
		}
		if(m_coverCount <= 0)
		{
			m_coverCount = EnemyGlobal.gEnemyDefaultCoverCount;
		}
		
		// If either bound of a range is zero or below, the whole pair is replaced, so positive
		// values written before Start are kept.
		if(m_coverTime.x <= 0 || m_coverTime.y <= 0)
		{
			m_coverTime = EnemyGlobal.gCoverTime;
		}
		if(m_coverOutTime.x <= 0 || m_coverOutTime.y <= 0)
		{
			m_coverOutTime = EnemyGlobal.gCoverOutTime;
		}
		
		if(m_bulletsPerBurst <= 0)
		{
			m_bulletsPerBurst = EnemyGlobal.gBulletsPerBurst;
		}
		if(m_numberOfBursts <= 0)
		{
			m_numberOfBursts = EnemyGlobal.gNumberOfBursts;
		}
		if(m_gapPerBurst.x <= 0 || m_gapPerBurst.y <= 0)
		{
			m_gapPerBurst = EnemyGlobal.gGapPerBurst;
		}
		if(m_bulletTimeGap.x <= 0 || m_bulletTimeGap.y <= 0)
		{
			m_bulletTimeGap = EnemyGlobal.gBulletTimeGap;
		}
		
		// Only the visible mesh is removed; the object and its settings remain.
		Destroy(GetComponent<MeshFilter>());
		Destroy(GetComponent<MeshRenderer>());
	}
	public void SetFireDelayTimer(ref TimeRange fireDelay)
	{
		// The x and y values of each Vector2 are passed as the two bounds of the TimeRange, which
		// is then reset.
		fireDelay.Set(m_gapPerBurst.x, m_gapPerBurst.y);
		fireDelay.Reset();
	}
	public void GetFirePerCover(ref int firePerCover)
	{
		firePerCover = m_bulletsPerBurst;
	}
	public void GetFireRepeat(ref int firePerBurst)
	{
		firePerBurst = m_numberOfBursts;
	}
	public void SetFireInterval(ref TimeRange fireInterval)
	{
		fireInterval.Set(m_bulletTimeGap.x, m_bulletTimeGap.y);
		fireInterval.Reset();
	}
}// RouteCover
