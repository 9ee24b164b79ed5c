/*
 * Gatling gun whose barrel spins up while fire is held and down when it is released, firing only
 * at full spin. Each frame Update first adjusts the spin and may fire, then runs the base firing
 * logic. Start must find the HUD fire button before the first Update reads it.
 */
using UnityEngine;

public class WeaponGatling : WeaponBase {
	public GameObject gunBarrel;
	public float m_maxRotationSpeed = 15f;
	public float m_warmUpTime = 1f;
	private UIButton m_FireButton = null;
	private float m_rotation = 0f;
	
	public override void Start ()
	{
		base.Start();
		m_FireButton = GameObject.FindGameObjectWithTag("InGameMenu").transform.FindChild("Hud").FindChild("FireButton").GetComponent<UIButton>();
	}
	
	// Update is called once per frame
	public override void Update () {
		fireGatling();
		firingLogic();
	}
	
	public override void fireGatling()
	{
		if((Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android || !Input.GetMouseButton(0)) && m_FireButton.controlState != UIButton.CONTROL_STATE.ACTIVE)
		{
			m_rotation -= m_maxRotationSpeed * (Time.deltaTime / m_warmUpTime);
			if(m_rotation < 0)
				m_rotation = 0;
		}
		else
		{
			m_rotation += m_maxRotationSpeed * (Time.deltaTime / m_warmUpTime);
			// With the defaults the spin gains 15 per second, so firing starts about one second
			// after the press; after that, every held frame overshoots, is clamped and fires.
			if(m_rotation > m_maxRotationSpeed)
			{
				m_rotation = m_maxRotationSpeed;
				fireMachineGun();
			}
		}
		
		gunBarrel.transform.RotateAroundLocal(new Vector3(0, 1, 0), m_rotation * Time.deltaTime);
		
	}
	
	protected override void PlayFireSound()
	{
		EnemyGlobal.gGameSoundManager.PlaySoundAtPoint(eGameSound.GatlingFire , m_transform.position , true);
	}
	
}
