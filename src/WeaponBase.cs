/*
 * Drives the player's held weapon each frame. It reads fire, reload and mode input, spaces shots
 * with timestamps, and casts one ray per bullet with random spread. Hits damage enemies, use
 * pickups or spawn impact effects, and each shot draws a tracer. It also plays the hero model's
 * clips on lower, upper and additive layers. Update runs firingLogic, which refreshes fireRate,
 * advances draw, undraw, reload and fire state in UpdateAnimations, checks the crosshair target,
 * handles input and zoom, then adjusts spread. Initialize must run before the first Update because
 * it fetches the camera, player and mover that Update reads.
 */
using UnityEngine;

/// <summary>
/// Subclasses supply behaviour through the virtual hooks, such as InitAmmo, fireOneRocket and
/// PlayFireSound, most of which are empty here. Ammo is split between bulletsLeft (the magazine)
/// and totalBullets (the reserve), and reloads move rounds from the reserve into the magazine.
/// </summary>
public class WeaponBase : MonoBehaviour {
	[HideInInspector]
	public	eFireMode	currentMode		= eFireMode.semi;
	//	Semi		= semi auto gun, applies to shotguns and grenade launchers too
	//	Auto		= full auto gun
	//	Burst		= burst fire gun
	//	Shock		= lightning arc weapon - auto mode
	//	Spray		= scatter fire weapons (visually - lightning as well)
	//	Machine		= machine gun - special black-widow type (Raptor)
	//	Launcher	= homing missile launcher (Raptor)

	//fire mode applicable for the first  mode
	public eFireMode 	firstMode 	= eFireMode.semi;

	/// <summary>
	/// Setting this to eFireMode.nothing blocks switchFireMode even when canSwitchMode is true.
	/// </summary>
	public eFireMode	secondMode;
	public bool	canSwitchMode		= false;
	/// <summary>
	/// Holds one clip suffix per eAnimationLayers index, with EnemyGlobal.gAnimNone meaning the
	/// layer is idle. PlayUpperAnim and PlayAdditiveAnim compare against it so a clip already
	/// running is not restarted. UpdateAnimations resets an entry when its clip ends so the same
	/// clip can play again.
	/// </summary>
	protected string[]	m_currentAnim	= new string[eAnimationLayers.AL_TOTAL];

	/// <summary>
	/// UpdateAnimations writes this speed back into the Fire and AimFire clips each time a shot's
	/// clip finishes. This undoes the speed of 2 that OutOfAmmo sets.
	/// </summary>
	public float	m_fireAnimSpeed = 1.0f;

	public string weaponName;
	public GameObject   m_weaponModel		= null;
	public GameObject	m_weaponHeroModel	= null;
	public GameObject	m_tracerStart		= null;
	public GameObject	m_tracerEnd			= null;
	public GameObject	m_shellStart		= null;
	public GameObject	m_ammo				= null;

	public float	range			= 250.0f;
	public float	force			= 200.0f;
	public int		damageHead		= 50;
	public int		damageTorso		= 30;
	public int		damageLimbs		= 10;

	public int		bulletsPerMag	= 10;
	public int		totalBullets	= 50;
	/// <summary>
	/// Rounds in the magazine. It starts at 0, so nothing fires until InitAmmo or SetBulletsLeft
	/// fills it. Each fire path decrements it, and a trigger pull at 0 leads to OutOfAmmo and then
	/// Reload.
	/// </summary>
	protected int	bulletsLeft		= 0;

	public float 	fireRateFirstMode	= 0.25f;
	public float 	fireRateSecondMode	= 0.1f;
	/// <summary>
	/// firingLogic recomputes this every frame from currentMode, so any value written elsewhere
	/// lasts one frame at most.
	/// </summary>
	protected float 	fireRate			= 0.1f;

	public float			drawTime		= 1.5f;
	public float			reloadTime		= 3.0f;
	public float			reloadAnimSpeed	= 1.2f;

	public int				shotsPerBurst	= 3;
	public float			burstTime		= 0.07f;

	public int				pelletsPerSpray		= 5;
	public float			inaccuracyPerSpray	= 0.2f;

	[HideInInspector]
	public float			triggerTime				= 0.0f;
	public float			baseInaccuracyHip		= 1.5f;
	public float			baseInaccuracyAim		= 0.005f;
	public float			inaccuracyIncreaseOverTime	= 0.2f;
	public float			inaccuracyDecreaseOverTime	= 0.5f;

	public float			maxInaccuracyHip		= 5.0f;
	public float			maxInaccuracyAim		= 1.0f;

	/// <summary>
	/// Time.time that the next shot must pass. When a trigger pull finds the magazine empty it is
	/// pushed out by fireRate * 2, so the empty sound and reload attempt do not repeat every frame.
	/// </summary>
	protected float			nextFireTime	= 0.0f;
	protected float				baseInaccuracy	= 0.0f;
	protected float				maximumInaccuracy	= 0.0f;

	public Transform		kickGO					= null;
	public float			kickUpside				= 0.3f;
	public float			kickSideways			= 0.5f;

	public LayerMask		layerMask;
	public LayerMask		enemyMask;
	public GameObject 		m_bulletTracer	= null;
	public GameObject 		m_bulletTracer2 = null;
	public Renderer			muzzleFlash		= null;
	public int				m_muzzleForFrames = 2;
	/// <summary>
	/// Frame of the last shot. LateUpdate shows the muzzle flash while the gap is within
	/// m_muzzleForFrames. The start value of -10 gives a gap of at least 10 at frame 0, which is
	/// above the default of 2, so the flash starts hidden.
	/// </summary>
	protected int			m_LastFrameShot	= -10;

	protected float			defaultFOV			= 30.0f;
	public int				aimFOV				= 20;
	public float			zoomSpeed			= 0.5f;

	protected CrossHairController	m_crossHair = null;

	public eDamageType m_damageType;
	[HideInInspector]
	public bool			isDrawing		= false;
	[HideInInspector]
	public bool			isWeaponReady	= false;
	protected bool		isFiring		= false;
	protected bool		isUndrawing		= false;
	protected bool		isAiming		= false;
	protected bool		isBursting		= false;
	protected bool		isReloading		= false;
	/// <summary>
	/// m_aiming is the aim toggle flipped by GunAim and read through IsAimModeOn. isAiming follows
	/// it inside firingLogic, and that is the point where spread limits switch between the hip and
	/// aim values.
	/// </summary>
	protected bool		m_aiming		= false;

	public GameObject decalConcrete		= null;
	public GameObject decalWood			= null;
	public GameObject decalMetal		= null;
	public GameObject decalDirt			= null;
	public GameObject decalBlood		= null;
	public GameObject decalUntagged		= null;

	protected string m_animSuffixSwitchOut	= "SwitchOut";
	protected string m_animSuffixHurt		= "Hurt";
	protected string m_animSuffixSwitchIn	= "SwitchIn";
	protected string m_animSuffixFire		= "Fire";
	protected string m_animSuffixAimFire	= "AimFire";
	protected string m_animSuffixAimIn	= "AimIn";
	protected string m_animSuffixAimCrouchIdle	= "AimCrouchIdle";
	protected string m_animSuffixAimIdle	= "AimIdle";
	protected string m_animSuffixAimOut	= "AimOut";
	protected string m_animSuffixIdle		= "Idle";
	protected string m_animSuffixIdle1		= "Idle1";
	protected string m_animSuffixRun		= "Run";
	protected string m_animSuffixWalk		= "Walk";
	protected string m_animSuffixAimWalk		= "AimIdle";
	protected string m_animSuffixCrouchWalk	= "CrouchWalk";
	protected string m_animSuffixAimCrouchWalk	= "AimIdle";
	
	protected string m_animSuffixCrouchIdle	= "CrouchIdle";
	protected string m_animSuffixCrouch			= "Crouch";

	protected string m_animSuffixReload			= "Reload";
	protected string m_animSuffixReloadIn		= "ReloadIn";
	protected string m_animSuffixReloadLoop		= "ReloadLoop";
	protected string m_animSuffixReloadOut		= "ReloadOut";

	protected string m_animSuffixDeath			= "Death";
	protected string m_animNone					= "None";
	/// <summary>
	/// Phase of the shell-by-shell reload used in spray mode: "IN", "LOOP", "OUT", or empty when no
	/// such reload is running.
	/// </summary>
	protected string m_reloadAnimMode			= string.Empty;

	protected GameObject weaponCamera						= null;
	protected GameObject m_player							= null;
	protected PlayerRigidMover	m_playerRigidController		= null;
	public CharDamage	m_CharDamage						= null;

	private WeaponManager	wManager						= null;

	protected Transform				m_transform				= null;
	protected WeaponIndex			m_weaponIndex			= null;

	/// <summary>
	/// Set by a fire press during a reload. Only the spray LOOP phase reads it, ending the loop
	/// early.
	/// </summary>
	public bool			m_StopReloading						= false;

	/// <summary>
	/// Raw layer indices. They are compared with GameObject.layer and shifted into bit masks for
	/// the raycasts.
	/// </summary>
	private 	int LAYER_ENEMY		= 10;
	private 	int LAYER_LEVEL		= 18;
	private 	int LAYER_PICKUP	= 16;
	private 	int LAYER_EXPLOSION	= 20;
	public 	float	m_forceHeadShot = 9000.0f;
	public 	float	m_forceTorsoShot = 12000.0f;
	public 	float	m_forceLegsShot = 8000.0f;

	protected TracerManager m_tracerManager = null;
	public	GameObject	m_shell				= null;
	public	GameObject	m_cartridge			= null;

	private float		ENEMY_DECAL_DELAY	= 1.0f;

	/// <summary>
	/// For non-spray reloads the ammo transfer is deferred. Reload stores the amount in
	/// m_incrementBulletsBy and sets m_wasReloading, and UpdateAnimations applies the amount on the
	/// first frame after isReloading clears.
	/// </summary>
	private bool	m_wasReloading 						= false;
	private int		m_incrementBulletsBy				= 0;

	float m_smokeReleaseTime = 0.0f;
	float m_smokeInterval	 = 0.0f;
	float m_reloadLoopTimer	 = 0.0f;

	private bool	m_isCarLevel = false;

	/// <summary>
	/// Throttles CheckEnemyInSight. It stays null until Initialize creates it, and
	/// CheckEnemyInSight returns false until then.
	/// </summary>
	private TimeRange	m_enemySightCheck = null;

	/// <summary>
	/// Caches scene references. It needs scene objects named "Crosshair" and "Startup", and a
	/// WeaponManager on the parent transform. GameObject.Find returns null when a name is missing,
	/// and the chained GetComponent would then throw.
	/// </summary>
	public virtual void Start() {
			m_transform			= transform;
			m_crossHair			= GameObject.Find("Crosshair").GetComponent<CrossHairController>();
			wManager			= m_transform.parent.GetComponent<WeaponManager>();

		GameObject startup		= GameObject.Find("Startup"); // Startup object
		m_isCarLevel			= startup.GetComponent<Startup>().m_IsCarLevel;
	}

	/// <summary>
	/// Resets the weapon to its first mode with hip spread, then calls InitAmmo last so a subclass
	/// sees the mode and fire rate already set.
	/// </summary>
	public void initializeWeaponEx() {
		muzzleFlash.enabled	= false;
		currentMode			= firstMode;
		fireRate			= fireRateFirstMode;
		baseInaccuracy		= baseInaccuracyHip;
		maximumInaccuracy	= maxInaccuracyHip;

		m_CharDamage = EnemyGlobal.gPlayer.GetComponent<CharDamage>();
		m_weaponIndex = this.gameObject.GetComponent<WeaponIndex>();

		m_tracerManager			= GameObject.Find("TracerManager").GetComponent<TracerManager>();

		InitAmmo();
	}

	public void initializeWeapon() {
		// Invoke finds the method by its string name after Globals.gInvokeTime seconds, so
		// renaming initializeWeaponEx silently stops this call.
		Invoke("initializeWeaponEx", Globals.gInvokeTime);
	}

	virtual protected void InitAmmo()
	{
	}

	private void ResetBottomAnim() {
		m_currentAnim[eAnimationLayers.AL_LOWER]	= EnemyGlobal.gAnimNone;
	}
	private void ResetUpperAnim() {
		m_currentAnim[eAnimationLayers.AL_UPPER]	= EnemyGlobal.gAnimNone;
	}
	private void ResetAdditiveAnim() {
		m_currentAnim[eAnimationLayers.AL_ADDITIVE]	= EnemyGlobal.gAnimNone;
	}

	private float	m_lastRanAt = 0.0f;
	/// <summary>
	/// Update sets m_lastRanAt to 0.3 on every frame the Run clip plays and counts it down
	/// otherwise. This returns true for about 0.3 s after running stops, and firing and reloading
	/// are refused during that window.
	/// </summary>
	public bool IsRunAnimPlaying() {
		return m_lastRanAt > 0.0001f;
	}

	/// <summary>
	/// Advances animation-driven state once per frame, in a fixed order. It clears a finished
	/// additive clip, then waits out undraw or draw and returns early. Next it steps the reload,
	/// applies any deferred ammo, and detects the end of the fire clip. It then auto-reloads an
	/// empty launcher and finally picks the lower-body locomotion clip from the player's speed.
	/// </summary>
	private void UpdateAnimations()
	{
		bool showZoomInCrosshair = false;
		// additive
		if (m_currentAnim[eAnimationLayers.AL_ADDITIVE] != EnemyGlobal.gAnimNone) {
			if (m_weaponHeroModel.animation.IsPlaying(m_currentAnim[eAnimationLayers.AL_ADDITIVE]) == false) {
				ResetAdditiveAnim();
			}
		}

		if (Input.GetKeyDown(KeyCode.K)) {
			PlayAdditiveAnim(m_animSuffixHurt);
		}

		// bottom
		if (isUndrawing) {
			// When the SwitchOut clip stops, the weapon manager's DeselectWeapon and SelectWeapon
			// are called, in that order.
			if (m_weaponHeroModel.animation.IsPlaying(weaponName + m_animSuffixSwitchOut) == false) {
				isUndrawing = false;
				EnemyGlobal.gWeaponManager.DeselectWeapon();
				EnemyGlobal.gWeaponManager.SelectWeapon();
				ResetBottomAnim();
			}

			return; // if undrawing; don't play other anims
		}
		else if (isDrawing) {
			// When SwitchIn stops, isWeaponReady becomes true, which lets firingLogic accept input
			// and zoom.
			if (m_weaponHeroModel.animation.IsPlaying(weaponName + m_animSuffixSwitchIn) == false) {
				ResetBottomAnim();
				isDrawing = false;
				isWeaponReady = true;
			}
			return; // If drawing; don't play other anims
		}

		// check if upper anim has ended
		if (isReloading) {
			// A magazine reload ends as soon as the single Reload clip is no longer playing.
			if (currentMode != eFireMode.spray) {
				if (m_weaponHeroModel.animation.IsPlaying(weaponName + m_animSuffixReload) == false) {
					isReloading = false;
					ResetUpperAnim();
				}
			}
			else {
				// Spray weapons reload one shell at a time. IN loads the first shell after 0.7 s,
				// LOOP adds one every 0.6 s while reserve remains, the magazine is not full and no
				// stop was requested, then OUT runs until its clip ends. Example: bulletsLeft 2,
				// bulletsPerMag 5. IN gives 3 at 0.7 s, LOOP gives 4 and 5 at 1.3 s and 1.9 s, and
				// at 2.5 s the check fails and OUT starts.
				if (m_reloadAnimMode == "IN") {
					m_reloadLoopTimer += Time.deltaTime;
					if (m_reloadLoopTimer > 0.7f) {
						m_reloadAnimMode = "LOOP";
						// The IN phase loads a shell without checking the reserve, because Reload
						// already required totalBullets > 0. Clearing m_StopReloading here
						// discards fire presses made during IN, so only presses during LOOP cut
						// the reload short.
						m_StopReloading = false;
						m_reloadLoopTimer = 0.0f;
						totalBullets		-= 1;
						bulletsLeft			+= 1;
						ResetUpperAnim();
						PlayUpperAnim(m_animSuffixReloadLoop);
						if (null != m_cartridge) {
							m_cartridge.animation.Play(weaponName + "Cartridge");
						}
					}
				}

				else if (m_reloadAnimMode == "LOOP") {
					m_reloadLoopTimer += Time.deltaTime;

					if (m_reloadLoopTimer > 0.6f) {
						m_reloadLoopTimer = 0.0f;

						if (totalBullets > 0 &&
							bulletsLeft < bulletsPerMag &&
							!m_StopReloading) {
							totalBullets		-= 1;
							bulletsLeft			+= 1;
							ResetUpperAnim();
							PlayUpperAnim(m_animSuffixReloadLoop);
							if (null != m_cartridge) {
								m_cartridge.animation.Rewind();
								m_cartridge.animation.Play(weaponName + "Cartridge");
							}
						}
						else {
							m_StopReloading = false;
							m_reloadAnimMode = "OUT";
							ResetUpperAnim();
							PlayUpperAnim(m_animSuffixReloadOut);
						}
					}
				}
				else if (m_reloadAnimMode == "OUT") {
					if (m_weaponHeroModel.animation.IsPlaying(weaponName + m_animSuffixReloadOut) == false) {
						m_StopReloading		= false;
						isReloading			= false;
						m_reloadAnimMode	= string.Empty;
						ResetUpperAnim();
					}
				}
			}
			// isFiring is forced false every frame of a reload so the fire-clip check below cannot
			// hold the weapon in a firing state.
			isFiring = false;
		}

		if (!isReloading) {
			// Applies the deferred magazine transfer once. Example: bulletsLeft 3, bulletsPerMag
			// 10, totalBullets 20 gives m_incrementBulletsBy 7, ending at 10 in the magazine and
			// 13 in reserve.
			if (m_wasReloading) {
				m_wasReloading		= false;
				totalBullets		-= m_incrementBulletsBy;
				bulletsLeft			+= m_incrementBulletsBy;
			}
		}

		if (isAiming) {
			showZoomInCrosshair = true;
		}

		// A shot counts as finished only when neither the Fire nor the AimFire clip plays. Until
		// then isFiring stays true, and firingLogic skips checkKeyPress, so the clip length also
		// limits the rate of fire.
		if (isFiring) {
			if (m_weaponHeroModel.animation.IsPlaying(weaponName + m_animSuffixFire) == false &&
				m_weaponHeroModel.animation.IsPlaying(weaponName + m_animSuffixAimFire) == false)
			{
				m_weaponHeroModel.animation[weaponName + m_animSuffixAimFire].speed = m_fireAnimSpeed;
				m_weaponHeroModel.animation[weaponName + m_animSuffixFire].speed = m_fireAnimSpeed;

				ResetUpperAnim();
				isFiring = false;
			}
		}
		else {
			// An empty launcher with reserve left reloads by itself after fireRate * reloadTime
			// seconds. With the defaults of 0.25 and 3.0 that is 0.75 s.
			if((currentMode==eFireMode.launcher) &&
				bulletsLeft==0 && totalBullets>0
				&& !isReloading && Time.time > nextFireTime)
				{
				nextFireTime	= Time.time + fireRate * reloadTime;
				OutOfAmmo();
				}

		}


		// Speeds below 0.0001 are treated as zero. Running needs both the run velocity and
		// IsTryingToRun. On car levels only the idle branch is reached, and while aiming the run
		// and walk branches use the aim-walk suffix instead.
		float velocity			= m_playerRigidController.GetRigidVelocity();
		if(velocity < 0.0001f)
			velocity	= 0.0f;
		if (velocity >= m_playerRigidController.GetRunVelocity() &&
			m_playerRigidController.IsTryingToRun() &&
			!m_isCarLevel)
		{
			if (showZoomInCrosshair) {
				PlayBottomAnim(m_animSuffixAimWalk);
			}
			else {
				PlayBottomAnim(m_animSuffixRun);
			}
		}
		else if (velocity >= m_playerRigidController.GetWalkVelocity() &&
				 !m_isCarLevel)
		{
			if (showZoomInCrosshair) {
				PlayBottomAnim(m_animSuffixAimWalk);
			}
			else {
				PlayBottomAnim(m_animSuffixWalk);
			}
		}
		else { // idle state
			// The idle branches crossfade over zoomSpeed seconds, and crouch cover chooses the
			// crouch variants.
			if (showZoomInCrosshair) {
				if(m_playerRigidController.IsCrouchCover()) {
					PlayBottomAnim(m_animSuffixAimCrouchIdle, false, zoomSpeed);
				}
				else {
					PlayBottomAnim(m_animSuffixAimIdle, false, zoomSpeed);
				}
			}
			else if(m_playerRigidController.IsCrouchCover()) {
				PlayBottomAnim(m_animSuffixCrouchIdle,false, zoomSpeed);
			}
			else {
				PlayBottomAnim(m_animSuffixIdle, false, zoomSpeed);
			}
		}
	}

	/// <summary>
	/// m_lastDecalAt counts down here and is clamped at 0, which reopens the per-enemy blood effect
	/// gate used by CastDecal.
	/// </summary>
	public virtual void Update() {
		if (m_weaponHeroModel.animation.IsPlaying(weaponName + m_animSuffixRun))
		{
			m_lastRanAt				= 0.3f;
		}
		else
		{
			m_lastRanAt				-= Time.deltaTime;
		}
		m_lastDecalAt				-= Time.deltaTime;
		m_lastDecalAt				= Mathf.Max(0, m_lastDecalAt);

		firingLogic();
	}


	public void firingLogic()
	{
		// m_smokeInterval measures how long fire has been held. fireOneBullet releases heavy
		// barrel smoke once it reaches 1 s and then resets it.
		if (wManager.isFireButtonPressed)
		{
			m_smokeInterval += Time.deltaTime;
		}
		else
		{
			m_smokeInterval = 0.0f;
		}

		// fireRate is derived from currentMode every frame, so a mode change takes effect on the
		// next frame.
		fireRate = (currentMode == firstMode) ? fireRateFirstMode : fireRateSecondMode;
		UpdateAnimations();

		CheckEnemyInSight();

		if (isWeaponReady && !isFiring && !isDrawing) {
			// Keyboard and mouse input is read only off iPhone and Android. The zoom and spread
			// updates below run on every platform.
			if (Application.platform != RuntimePlatform.IPhonePlayer &&
				Application.platform != RuntimePlatform.Android)
			{
				checkKeyPress();
			}

			if (IsAimModeOn()) {
				if (!isAiming) {
					isAiming			= true;
					baseInaccuracy		= baseInaccuracyAim;
					maximumInaccuracy	= maxInaccuracyAim;
				}

				// Zooming in narrows the FOV by aimFOV / zoomSpeed degrees per second and stops at
				// aimFOV. Example: aimFOV 20 and zoomSpeed 0.5 give 40 degrees per second, so 30
				// to 20 takes 0.25 s. Zooming out widens by defaultFOV / zoomSpeed and is skipped
				// when zoomSpeed is 0 or less.
				weaponCamera.camera.fieldOfView -= (float)aimFOV * Time.deltaTime / zoomSpeed;

				if (weaponCamera.camera.fieldOfView < aimFOV)
					weaponCamera.camera.fieldOfView = aimFOV;
			}
			else {
				if (isAiming) {
					isAiming			= false;
					baseInaccuracy		= baseInaccuracyHip;
					maximumInaccuracy	= maxInaccuracyHip;
				}

				if (zoomSpeed > 0.0f) {
					weaponCamera.camera.fieldOfView += defaultFOV * Time.deltaTime / zoomSpeed;
					
					if (weaponCamera.camera.fieldOfView > defaultFOV)
						weaponCamera.camera.fieldOfView = defaultFOV;
				}
			}
		}

		// Spread changes per frame, not per second. Example: with increase 0.2 and the hip cap 5,
		// 25 frames of firing reach the cap. With decrease 0.5 and hip base 1.5, recovery from 5
		// takes 7 idle frames.
		if (isFiring) {
			triggerTime += inaccuracyIncreaseOverTime;

			if (triggerTime >= maximumInaccuracy)
				triggerTime = maximumInaccuracy;
		}
		else if (m_player.rigidbody.velocity.magnitude > 1.0f) {
			triggerTime += inaccuracyIncreaseOverTime ;

			if (triggerTime >= maximumInaccuracy)
				triggerTime = maximumInaccuracy;
		}
		else {
			// Spread only recovers while the fire button is released, even when the player stands
			// still.
			if (!wManager.isFireButtonPressed)
			{
				triggerTime -= inaccuracyDecreaseOverTime;

				if (triggerTime <= baseInaccuracy)
					triggerTime = baseInaccuracy;
			}

		}
	}

	/// <summary>
	/// With m_muzzleForFrames 2 the flash shows on the shot frame and the two frames after it (gaps
	/// 0, 1 and 2). It is rotated on each visible frame.
	/// </summary>
	void LateUpdate() {
		if (Time.frameCount - m_LastFrameShot <= m_muzzleForFrames) {
			muzzleFlash.transform.RotateAroundLocal(Vector3.up, 90.0f * 600.0f);
			muzzleFlash.enabled									= true;
		} else {
			muzzleFlash.enabled									= false;
		}
	}

	private void Deselect() {
		m_weaponModel.SetActiveRecursively(false);
	}

	/// <summary>
	/// Must run before Update, which dereferences weaponCamera, m_player and
	/// m_playerRigidController. SplitAnimation needs m_playerRigidController, so it comes after the
	/// lookups. isDrawing blocks input until the SwitchIn clip is not playing, so if no draw clip
	/// runs the weapon becomes ready on the next UpdateAnimations.
	/// </summary>
	public void Initialize() {
		weaponCamera			= GameObject.FindWithTag("WeaponCamera");
		m_player				= GameObject.Find("Player");
		m_playerRigidController	= m_player.GetComponent<PlayerRigidMover>();
		defaultFOV = weaponCamera.camera.fieldOfView;

		SplitAnimation();
		ResetUpperAnim();
		ResetBottomAnim();
		ResetAdditiveAnim();

		m_enemySightCheck		= new TimeRange();
		m_enemySightCheck.Set(EnemyGlobal.gEnemySightCheckInterval, EnemyGlobal.gEnemySightCheckInterval);

		//play first weapon's draw animation
		ResetBottomAnim();
		ResetUpperAnim();
		isDrawing = true;

		m_weaponHeroModel.animation[weaponName + m_animSuffixAimWalk].speed	= 1.5f;
	}

	/// <summary>
	/// Toggles aim off through GunAim if it was on, then plays SwitchOut. The PlayBottomAnim call
	/// gets past the drawing gate only because the name contains "Switch", and UpdateAnimations
	/// checks isUndrawing before isDrawing.
	/// </summary>
	private void UndrawWeapon() {
		if (IsAimModeOn())
			GunAim();

		ResetUpperAnim();
		ResetBottomAnim();
		isUndrawing				= true;
		PlayBottomAnim(m_animSuffixSwitchOut, true);
		isDrawing				= true;
	}

	/// <summary>
	/// Marks the weapon not ready until UpdateAnimations sees SwitchIn end, then shows the model
	/// and starts the draw sound and clip.
	/// </summary>
	private void DrawWeapon() {
		isWeaponReady		= false;
		isDrawing			= true;
		m_weaponModel.SetActiveRecursively(true);
		PlayAudio(soundDraw, 1.0f);
		PlayBottomAnim(m_animSuffixSwitchIn, true);
	}

	public AudioClip soundDraw		= null;
	public AudioClip soundFire		= null;
	public AudioClip soundReload	= null;
	public AudioClip soundEmpty		= null;
	public AudioClip soundSwitch	= null;

	/// <summary>
	/// Ignored when the manager reports MS_DEAD, when the same additive clip is already recorded,
	/// or for the None name. Rewind makes the hurt clip restart from its first frame.
	/// </summary>
	private void PlayAdditiveAnim(string anim) {
		if (EnemyGlobal.gWeaponManager.GetState() == eManagerStates.MS_DEAD)
			return;	

		if (m_currentAnim[eAnimationLayers.AL_ADDITIVE] == anim)
			return;

		if (anim == EnemyGlobal.gAnimNone)
			return;	

		m_currentAnim[eAnimationLayers.AL_ADDITIVE]					= anim;
		m_weaponHeroModel.animation.Rewind(weaponName + m_currentAnim[eAnimationLayers.AL_ADDITIVE]);	//Playing Hurt hero anim
		m_weaponHeroModel.animation.Play(weaponName + m_currentAnim[eAnimationLayers.AL_ADDITIVE]);

	}
	/// <summary>
	/// While drawing or undrawing, only clips whose names contain "Switch" pass. A name equal to
	/// the recorded one is ignored, so callers that want a replay, like the reload loop, call
	/// ResetUpperAnim first.
	/// </summary>
	protected void PlayUpperAnim(string anim) {
		if (EnemyGlobal.gWeaponManager.GetState() == eManagerStates.MS_DEAD) {
			return;
		}

		if (isDrawing || isUndrawing) {
			if (anim.Contains("Switch") == false)
				return;
		}

		if (m_currentAnim[eAnimationLayers.AL_UPPER] == anim) {
			return;
		}

		if (anim == EnemyGlobal.gAnimNone) {
			return;
		}

		m_currentAnim[eAnimationLayers.AL_UPPER] = anim;
		m_weaponHeroModel.animation.Rewind(weaponName + m_currentAnim[eAnimationLayers.AL_UPPER]);
		m_weaponHeroModel.animation.Play(weaponName + m_currentAnim[eAnimationLayers.AL_UPPER]);
	}

	/// <summary>
	/// Also returns when gWeaponManager is null. A forced call plays at once and skips a repeat of
	/// the same name. A non-forced call crossfades every time, over crossfade seconds when that is
	/// positive and with the default fade otherwise. allowZero is always false, so None is never
	/// recorded.
	/// </summary>
	protected void PlayBottomAnim(string anim, bool force = false, float crossfade = 0.0f) {
		if (EnemyGlobal.gWeaponManager == null || EnemyGlobal.gWeaponManager.GetState() == eManagerStates.MS_DEAD) {
			return;
		}

		if (isDrawing || isUndrawing) {
			if (anim.Contains("Switch") == false)
				return;
		}

		if (force &&
			m_currentAnim[eAnimationLayers.AL_LOWER] == anim) {
			return;
		}

		bool allowZero = false;

		if (anim == EnemyGlobal.gAnimNone) {
			if (allowZero == false)
				return;
		}

		m_currentAnim[eAnimationLayers.AL_LOWER]				= anim;
		if (force) {
			m_weaponHeroModel.animation.Play(weaponName + m_currentAnim[eAnimationLayers.AL_LOWER]);
		}
		else {
			if (crossfade > 0.0f) {
				m_weaponHeroModel.animation.CrossFade(weaponName + m_currentAnim[eAnimationLayers.AL_LOWER], crossfade);
			}
			else {
				m_weaponHeroModel.animation.CrossFade(weaponName + m_currentAnim[eAnimationLayers.AL_LOWER]);
			}
		}
	}

	/// <summary>
	/// Configures a lower-layer clip if it exists; the indexer returns null for a missing clip,
	/// which is then skipped. Weight 0.1 lets higher layers dominate where they overlap.
	/// </summary>
	private void BottomAnimation(string anim, WrapMode wrapMode) {
		if (m_weaponHeroModel.animation[weaponName + anim] != null) {
			m_weaponHeroModel.animation[weaponName + anim].wrapMode				= wrapMode;
			m_weaponHeroModel.animation[weaponName + anim].blendMode			= AnimationBlendMode.Blend;
			m_weaponHeroModel.animation[weaponName + anim].weight				= 0.1f;
			m_weaponHeroModel.animation[weaponName + anim].layer				= 
				eAnimationLayers.AL_LOWER;
		}
	}

	/// <summary>
	/// Upper clips go to layer 2 with full weight. AddMixingTransform limits them to the upper-body
	/// transform and its children, so legs keep following the lower layer.
	/// </summary>
	private void UpperAnimation(string anim, WrapMode wrapMode) {
		if (m_weaponHeroModel.animation[weaponName + anim] != null) {
			m_weaponHeroModel.animation[weaponName + anim].wrapMode				= wrapMode;
			m_weaponHeroModel.animation[weaponName + anim].blendMode			= AnimationBlendMode.Blend;
			m_weaponHeroModel.animation[weaponName + anim].weight				= 1.0f;
			m_weaponHeroModel.animation[weaponName + anim].AddMixingTransform	(m_playerRigidController.m_upperBody);
			m_weaponHeroModel.animation[weaponName + anim].layer				=
				2;
		}
	}

	/// <summary>
	/// Additive clips go to layer 3 at half weight on the upper body and are blended on top of
	/// whatever the other layers produce.
	/// </summary>
	private void AdditiveAnimation(string anim, WrapMode wrapMode) {
		if (m_weaponHeroModel.animation[weaponName + anim] != null) {
			m_weaponHeroModel.animation[weaponName + anim].wrapMode				= wrapMode;
			m_weaponHeroModel.animation[weaponName + anim].blendMode			= AnimationBlendMode.Additive;
			m_weaponHeroModel.animation[weaponName + anim].weight				= 0.5f;
			m_weaponHeroModel.animation[weaponName + anim].AddMixingTransform	(m_playerRigidController.m_upperBody);
			m_weaponHeroModel.animation[weaponName + anim].layer				=
				3;
		}
	}

	/// <summary>
	/// Assigns wrap mode, blend mode and layer to every clip this class plays. Loops are used for
	/// locomotion and idles, and Once for switch, death, hurt, fire, reload and aim clips, whose
	/// end UpdateAnimations detects.
	/// </summary>
	private void SplitAnimation() {
		BottomAnimation(m_animSuffixIdle, WrapMode.Loop);
		BottomAnimation(m_animSuffixRun, WrapMode.Loop);
		BottomAnimation(m_animSuffixWalk, WrapMode.Loop);
		BottomAnimation(m_animSuffixCrouchWalk, WrapMode.Loop);
		BottomAnimation(m_animSuffixCrouchIdle, WrapMode.Loop);
		BottomAnimation(m_animSuffixAimIdle, WrapMode.Loop);
		BottomAnimation(m_animSuffixAimCrouchIdle, WrapMode.Loop);
		BottomAnimation(m_animSuffixAimWalk, WrapMode.Loop);
		BottomAnimation(m_animSuffixSwitchIn, WrapMode.Once);
		BottomAnimation(m_animSuffixSwitchOut, WrapMode.Once);
		BottomAnimation(m_animSuffixDeath, WrapMode.Once);

		AdditiveAnimation(m_animSuffixHurt, WrapMode.Once);

		UpperAnimation(m_animSuffixFire, WrapMode.Once);
		UpperAnimation(m_animSuffixAimFire, WrapMode.Once);
		UpperAnimation(m_animSuffixReload, WrapMode.Once);
		UpperAnimation(m_animSuffixReloadIn, WrapMode.Once);
		UpperAnimation(m_animSuffixReloadLoop, WrapMode.Once);
		UpperAnimation(m_animSuffixReloadOut, WrapMode.Once);		
		UpperAnimation(m_animSuffixAimIn, WrapMode.Once);
		UpperAnimation(m_animSuffixAimOut, WrapMode.Once);		
	}

	/// <summary>
	/// A fire press goes to gunFire_Semi, which covers semi, burst, spray and launcher. Holding
	/// fire calls gunFire_Auto only in auto or shock mode. isFiring is set after the calls even
	/// when no round left the barrel, which blocks input until UpdateAnimations clears it.
	/// </summary>
	protected void checkKeyPress()
	{
		if (Input.GetButtonDown("Fire")) {
			gunFire_Semi();
			isFiring	= true;
		}

		if (Input.GetButton("Fire") || currentMode==eFireMode.machine) {
			if((currentMode==eFireMode.auto) || 
				(currentMode==eFireMode.shock))
				{
				gunFire_Auto();
				isFiring	= true;
			}
		}

		if (Input.GetButtonDown("Reload")) {
			Reload();
		}

		if (Input.GetButtonDown("switchFireMode")) {
			if (secondMode		!= eFireMode.nothing && canSwitchMode) {
				switchFireMode();
			}
		}
	}

	/// <summary>
	/// Flips between the two modes and plays the switch sound.
	/// </summary>
	protected void switchFireMode() {
		PlayAudio(soundSwitch, 1.0f);

		if (currentMode != firstMode) {
			currentMode = firstMode;
			fireRate	= fireRateFirstMode;
		}
		else {
			currentMode = secondMode;
			fireRate	= fireRateSecondMode;
		}
	}

	protected virtual void FireShock() {
	}

	/// <summary>
	/// Refuses while a shot is in progress or while running or just after running. During a reload
	/// a press only sets m_StopReloading. m_wasReloading clears in the same UpdateAnimations pass
	/// that ends isReloading, so that gate is brief.
	/// </summary>
	private void gunFire_Semi() {
		if (isFiring)
			return;

		if (m_playerRigidController.IsRunning() || IsRunAnimPlaying())
			return;

		if (isReloading) {
			m_StopReloading = true;
			return;
		}

		if (m_wasReloading)
			return;

		if (currentMode == eFireMode.semi) {
			fireSemi();
		}
		else if (currentMode == eFireMode.burst) {
			fireBurst();
		}
		else if (currentMode == eFireMode.spray) {
			fireShotgun();
		}
		else if (currentMode == eFireMode.launcher) {
			fireProjectile();
		}
	}

	/// <summary>
	/// Same running and reload gates as gunFire_Semi, but without the isFiring check. Only auto
	/// mode actually fires here.
	/// </summary>
	private void gunFire_Auto() {
		if (m_playerRigidController.IsRunning() ||
			IsRunAnimPlaying() ||
			isReloading ||
			m_wasReloading) {
			return;
		}

		if (currentMode == eFireMode.auto) {
			fireSemi();
		}
	}

	/// <summary>
	/// Fires one round when Time.time has passed nextFireTime, then waits fireRate. Example:
	/// fireRate 0.1 allows at most 10 rounds per second.
	/// </summary>
	private void fireSemi() {
		if (bulletsLeft == 0) {
			if (Time.time > nextFireTime) {
				nextFireTime	= Time.time + fireRate * 2;
				OutOfAmmo();
			}
			return;
		}

		if (Time.time > nextFireTime) {
			PlayFireSound();
			fireOneBullet();
			bulletsLeft--;

			nextFireTime = Time.time + fireRate;
		}
	}

	/// <summary>
	/// Needs a full burst in the magazine, otherwise it counts as empty and reloads. All
	/// shotsPerBurst rounds leave in one call. Example: shotsPerBurst 3 takes bulletsLeft from 10
	/// to 7.
	/// </summary>
	private void fireBurst() {
		int i	= 0;

		if (bulletsLeft < shotsPerBurst) {
			if (Time.time > nextFireTime) {
				nextFireTime	= Time.time + fireRate * 2;
				OutOfAmmo();
			}
			return;
		}

		if (Time.time - fireRate > nextFireTime)
			nextFireTime = Time.time - Time.deltaTime;

		if (Time.time > nextFireTime) {
			while (i < shotsPerBurst) {
				i++;

				if (bulletsLeft > 0) {
					PlayFireSound();
					fireOneBullet();
					bulletsLeft--;
				}
			}

			nextFireTime = Time.time + fireRate;
		}
	}

	/// <summary>
	/// One trigger pull spends one shell but casts pelletsPerSpray rays, 5 by default, each with
	/// extra spread inaccuracyPerSpray. Each pellet goes through fireOneBullet, so each one counts
	/// as a fired bullet in the mission stats.
	/// </summary>
	private void fireShotgun() {
		if (bulletsLeft == 0) {
			if (Time.time > nextFireTime) {
				nextFireTime	= Time.time + fireRate * 2;
				OutOfAmmo();
			}

			return;
		}

		int i	= 0;

		if (Time.time - fireRate > nextFireTime)
			nextFireTime = Time.time - Time.deltaTime;

		if (Time.time > nextFireTime) {
			PlayFireSound();

			GameObject vfx			= EnemyGlobal.gVfxManager.GetVfx(eVfxType.Vfx_WeaponSmokeOneShot);
			if (vfx) {
				CFX_AutoDestructShuriken cFX_AutoDestructShuriken	= vfx.GetComponent<CFX_AutoDestructShuriken>();
				cFX_AutoDestructShuriken.SetType(CFX_AutoDestructShuriken.eVfxControl.Vfx_OneShotSmoke2);
				vfx.transform.position = m_tracerStart.transform.position;
			}

			while (i < pelletsPerSpray) {
				fireOneBullet();
				i++;
			}

			bulletsLeft--;
			nextFireTime = Time.time + fireRate;
		}
	}

	/// <summary>
	/// Same pacing as fireSemi, but a shot is allowed when Time.time equals nextFireTime as well as
	/// after it.
	/// </summary>
	public void fireMachineGun() {
		if (bulletsLeft == 0) {
			if (Time.time > nextFireTime) {
				nextFireTime = Time.time + fireRate * 2;
				OutOfAmmo();
			}

			return;
		}

		if (Time.time >= nextFireTime) {  
			PlayFireSound();
			fireOneBullet();
			bulletsLeft--;

			nextFireTime = Time.time + fireRate;
		}
	}

	/// <summary>
	/// Paces and counts shots like fireSemi, but fireOneRocket, which is empty here, spawns the
	/// projectile.
	/// </summary>
	virtual public void fireProjectile() {
		if (bulletsLeft == 0) {
			if (Time.time > nextFireTime) {
				nextFireTime	= Time.time + fireRate * 2;
				OutOfAmmo();
			}

			return;
		}

		if (Time.time > nextFireTime) {
			PlayFireSound();
			fireOneRocket();
			bulletsLeft--;
			nextFireTime = Time.time + fireRate	;
		}
	}

	virtual public void fireOneRocket() {

	}

	virtual public void fireGatling() {
	}

	virtual public void fireLightning() {
		if (bulletsLeft == 0) {
			if (Time.time > nextFireTime) {
				nextFireTime	= Time.time + fireRate * 2;
				OutOfAmmo();
			}

			return;
		}

		if (Time.time >= nextFireTime) {  
			PlayFireSound();
			fireOneBullet();
			bulletsLeft--;

			nextFireTime = Time.time + fireRate;
		}

	}

	virtual public void fireLightningBolt() {

	}

	/// <summary>
	/// Per-round pipeline. It spawns shell and smoke effects for auto and machine modes, updates
	/// the mission stats and the tutorial flag, then sums the inaccuracy and jitters the aim point.
	/// It casts the ray that applies damage, draws the tracer shortened to the hit, and applies
	/// recoil.
	/// </summary>
	virtual protected void fireOneBullet() {
		isFiring				= true;

		float bulletRange		= range;

		if (currentMode == eFireMode.auto ||
			currentMode == eFireMode.machine) {	// spawn shell if we are auto firing
			if (!EnemyGlobal.gIsCarLevel) {
				GameObject vfx			= EnemyGlobal.gVfxManager.GetVfx(eVfxType.Vfx_Shell);
				if (vfx &&
					m_shellStart) {
					CFX_AutoDestructShuriken cFX_AutoDestructShuriken	= vfx.GetComponent<CFX_AutoDestructShuriken>();
					cFX_AutoDestructShuriken.SetType(CFX_AutoDestructShuriken.eVfxControl.Vfx_Shell);
					vfx.transform.position = m_shellStart.transform.position;
					vfx.transform.rotation = m_shellStart.transform.rotation;
				}

				if (m_smokeInterval >= 1.0f) {
					GameObject vfx1			= EnemyGlobal.gVfxManager.GetVfx(eVfxType.Vfx_WeaponSmokeHeavy);
					if (vfx1) {
						CFX_AutoDestructShuriken cFX_AutoDestructShuriken	= vfx1.GetComponent<CFX_AutoDestructShuriken>();
						cFX_AutoDestructShuriken.SetType(CFX_AutoDestructShuriken.eVfxControl.Vfx_BarrelSmoke);
						vfx1.transform.position = m_tracerStart.transform.position;
					}
					m_smokeInterval = 0.0f;
				}
			}
		}


		PlayerData	Data	= PlayerData.Instance;
		Data.m_FantasyData[Data.GetFantasyNo()].m_MissionData[Data.GetMissionNo()].IncrementTotalBulletsFiredInMission();
		Data.m_FantasyData[Data.GetFantasyNo()].m_MissionData[Data.GetMissionNo()].IncrementTotalBulletsFired();

		// Prompt the player to do a mid-mission reload
		if(Data.m_TutorialModeActive &&
			bulletsLeft==5 &&
			Data.m_IngameTutorialScreenCnt[PlayerData.eIngameTutorialScreens.IGTS_RELOAD]==0)
			{
			Data.m_IngameTutorialScreenCnt[PlayerData.eIngameTutorialScreens.IGTS_RELOAD]=1;
			}

		// The inaccuracy is crosshair displacement plus the manager's integer player speed plus
		// triggerTime, plus inaccuracyPerSpray in spray mode, all scaled by
		// gPlayerInaccuracyMultiplier.
		float crosshairDisplacement		= m_crossHair.m_crosshairDisplacement;
		int playerSpeed					= EnemyGlobal.gWeaponManager.m_playerSpeed;
		float inaccuracy				= 0.0f;
		if (currentMode == eFireMode.spray) {
			inaccuracy					= crosshairDisplacement + playerSpeed + triggerTime + inaccuracyPerSpray;
		}
		else {
			inaccuracy					= crosshairDisplacement + playerSpeed + triggerTime;
		}

		Vector3 bulletDirection	= weaponCamera.transform.forward;
		RaycastHit hit;
		Vector3 bulletSource	= weaponCamera.transform.position;
		Vector3 destination		= bulletSource + bulletDirection * bulletRange;
		Vector3 offset			= Vector3.zero;

		inaccuracy *= EnemyGlobal.gPlayerInaccuracyMultiplier;

		// The jitter is in world units on all three axes at the end of the range, so the angle
		// shrinks with range. Example: an offset of 1.5 at range 250 is about 0.34 degrees.
		destination.x			+= Random.Range(-1.0f, 1.0f) * inaccuracy;
		destination.y			+= Random.Range(-1.0f, 1.0f) * inaccuracy;
		destination.z			+= Random.Range(-1.0f, 1.0f) * inaccuracy;

		bulletDirection			= destination - bulletSource;

		// The mask covers enemies, level geometry and pickups; the explosion layer is not
		// included, so those colliders do not stop bullets.
		int checkLayerMask		= (1 << LAYER_ENEMY) + (1 << LAYER_LEVEL) + (1 << LAYER_PICKUP);

		// bulletRange is passed by ref and cut to the hit distance, so the tracer stops at the
		// impact point.
		CheckBulletHitTarget(bulletSource, bulletDirection, out hit, ref bulletRange, checkLayerMask);

		FireTracer(bulletSource, bulletDirection, bulletRange);

		ShowFireRecoil();
	}

   	/// <summary>
   	/// The shell animation plays only outside auto and machine modes, because those spawn particle
   	/// shells in fireOneBullet. It also stamps the frame for the muzzle flash and kicks the view.
   	/// </summary>
   	public void ShowFireRecoil() {
		if (m_shell != null &&
			currentMode != eFireMode.auto &&
			currentMode != eFireMode.machine)
		{
			Globals.DEBUG_LOG("Shell animation Is Playing  " + currentMode);
			m_shell.animation.Play(weaponName + "Shell");
		}

		if (IsAimModeOn() == false) {
			PlayUpperAnim(m_animSuffixFire);
		}
		else {
			PlayUpperAnim(m_animSuffixAimFire);
		}

		m_LastFrameShot				= Time.frameCount;
		KickBack();
	}
	
	/// <summary>
	/// Casts the ray and sets fireRange to the hit distance. An enemy hit applies damage and counts
	/// a hit, a pickup hit uses the pickup, and any other hit spawns an impact and resets the
	/// headshot streak.
	/// </summary>
	public void CheckBulletHitTarget(Vector3 position,
									 Vector3 direction,
									 out RaycastHit hit,
									 ref float fireRange,
									 int layer) {
		PlayerData	Data	= PlayerData.Instance;  
		if (Physics.Raycast(position,
							direction,
							out hit,
							fireRange,
							layer)) {
			Transform objectHit		= hit.transform;
			fireRange				= (hit.point - position).magnitude;

			// The effect point is lifted 0.0003 along the surface normal so it sits just off the
			// surface.
			Vector3 decalPoint		= hit.point + hit.normal * 0.0003f;

			// Check Hit to Object
			if (objectHit.gameObject.layer == LAYER_ENEMY) {
				// Walks up from the collider's parent to the first object whose name contains
				// gEnemyParent. If there is none, the hit causes no effect, damage or hit count.
				GameObject enemyObject	= FindParent(objectHit.parent.transform.gameObject, EnemyGlobal.gEnemyParent);
				if (enemyObject == null) {
					return;
				}
				//1. Cast Bloody Decal
				CastDecal(ref hit, decalPoint, enemyObject.name);
				float damageMultiplier = 1.0f;
				// The damage values come from the Weapon.Instance table entry for
				// m_weaponIndex.setWeapon, doubled while the booster is on. The int cast drops any
				// fraction. Example: a head value of 50 with the booster gives 100.
				if (m_CharDamage.BoosterEnabled()) {
					damageMultiplier = 2.0f;
				}

				int finalDamage						= 40;
				EnemyDamage enemyCache				= enemyObject.GetComponent<EnemyDamage>();
				Data.m_FantasyData[Data.GetFantasyNo()].m_MissionData[Data.GetMissionNo()].IncrementTotalBulletsHitTargetInMission();
				Data.m_FantasyData[Data.GetFantasyNo()].m_MissionData[Data.GetMissionNo()].IncrementTotalBulletsHitTarget();

				//2. Update Hit Counter and do damage
				if (objectHit.gameObject.name.Contains("Head")) {
					finalDamage					= 
						(int)(Weapon.Instance.m_Weapons[m_weaponIndex.setWeapon].GetWeaponHeadDamage() * damageMultiplier);

					if (enemyCache.GetHealth() - finalDamage > 0) {
						EnemyGlobal.m_ContinousHeadShot = 0;
					}
				}
				else if (objectHit.gameObject.name.Contains("Spine")) {
					EnemyGlobal.m_ContinousHeadShot = 0;
					finalDamage					=
						(int)(Weapon.Instance.m_Weapons[m_weaponIndex.setWeapon].GetWeaponTorsoDamage() * damageMultiplier);
				}
				else {
					EnemyGlobal.m_ContinousHeadShot = 0;
					finalDamage					=
						(int)(Weapon.Instance.m_Weapons[m_weaponIndex.setWeapon].GetWeaponLimbDamage() * damageMultiplier);
				}
				EnemyGlobal.gWeaponManager.m_enemyHurtTimer = 1.0f;
				enemyCache.OnHurt(finalDamage, m_transform.position, objectHit.name, m_damageType, hit.point);
			}
			// check object hit - PICKUP
			else if (objectHit.gameObject.layer == LAYER_PICKUP) {
				//find item Pickup and use one
				PickupBase pickup 	= objectHit.parent.transform.gameObject.GetComponent<PickupBase>();
				// Shooting a pickup uses it at once, with the pickup sound played at the player's
				// position.
				pickup.Use();
				EnemyGlobal.gGameSoundManager.PlaySoundAtPoint(eGameSound.Pickup, EnemyGlobal.gPlayer.transform.position, false);
			}
			else {
				EnemyGlobal.m_ContinousHeadShot = 0;

				CastDecal(ref hit, decalPoint, "none");
			}
		}
	}

	private Transform	m_lastDecalOn;
	private float		m_lastDecalAt;
	/// <summary>
	/// Chooses the impact effect. Nothing spawns on car levels or for colliders without a parent.
	/// Enemy hits spawn sparks when the name contains "Synth" and blood otherwise. World hits spawn
	/// a wall impact only when more than 3 units from the player.
	/// </summary>
	protected void CastDecal(ref RaycastHit hit, Vector3 position, string bodyName)
	{
		Transform objectHit		= hit.transform;
		if (objectHit == null)
			return;
		Quaternion decalRotation	= Quaternion.FromToRotation(Vector3.up, hit.normal);
		Vector3 decalPoint			= position;
		float distanceToCamera		= (EnemyGlobal.gPlayer.transform.position - position).magnitude;


		if (objectHit.transform.parent == null || EnemyGlobal.gIsCarLevel)
			return;

		// make a blood decal on an enemy

		if (objectHit.gameObject.layer == LAYER_ENEMY)
		{
			// Enemy effects are rate-limited per collider parent. A new parent spawns at once,
			// while the same one waits ENEMY_DECAL_DELAY, 1 s by default, counted down in Update.
			if(m_lastDecalOn != objectHit.parent || m_lastDecalAt <= 0.0f)
			{
				//spawn a blood decal
				if(bodyName.Contains("Synth"))
					{
					GameObject vfx			= EnemyGlobal.gVfxManager.GetVfx(eVfxType.Vfx_SparkRobot);
					if (vfx) {
						CFX_AutoDestructShuriken cFX_AutoDestructShuriken	= vfx.GetComponent<CFX_AutoDestructShuriken>();
						cFX_AutoDestructShuriken.SetType(CFX_AutoDestructShuriken.eVfxControl.Vfx_SparkOnRobot);

						vfx.transform.position = position;
						vfx.transform.rotation = decalRotation;
					}
					}
				else {
					GameObject vfx			= EnemyGlobal.gVfxManager.GetVfx(eVfxType.Vfx_BloodPuff);
					if (vfx) {
						CFX_AutoDestructShuriken cFX_AutoDestructShuriken	= vfx.GetComponent<CFX_AutoDestructShuriken>();
						cFX_AutoDestructShuriken.SetType(CFX_AutoDestructShuriken.eVfxControl.Vfx_BloodImpact);

						vfx.transform.position = position;
						vfx.transform.rotation = decalRotation;
					}
					}
				m_lastDecalAt		= ENEMY_DECAL_DELAY;
				m_lastDecalOn		= objectHit.parent;
			}
		}

		//SPAWN A CRATER IMPACT
		else if(distanceToCamera>3.0f)
			{
			GameObject vfx			= EnemyGlobal.gVfxManager.GetVfx(eVfxType.Vfx_Wallhit);
			if (vfx) {
				CFX_AutoDestructShuriken cFX_AutoDestructShuriken	= vfx.GetComponent<CFX_AutoDestructShuriken>();
				cFX_AutoDestructShuriken.SetType(CFX_AutoDestructShuriken.eVfxControl.Vfx_WallImpact);

				vfx.transform.position = position;
				vfx.transform.rotation = decalRotation;
			}
			}
	}


	/// <summary>
	/// Skipped on car levels. The direction is normalized so only lenghtToTraverl sets the length.
	/// The ray starts at the camera while the visible tracer starts at m_tracerStart.
	/// </summary>
	protected void FireTracer(Vector3 pos, Vector3 dir, float lenghtToTraverl) {
		if (m_isCarLevel) {
			return;
		}

		BulletTracer tracer		= null;
		GameObject obj			= m_tracerManager.GetTracer(eTracerType.TT_PLAYER, ref tracer);
		if (obj && tracer) {
			obj.SetActiveRecursively(true);
			dir.Normalize();
			tracer.Shoot(pos,
						 dir,
						 lenghtToTraverl,
						 m_tracerStart.transform.position,
						 Color.white);
		}
	}


	/// <summary>
	/// Subtracts the kick from kickGO's local Euler angles on each shot, so the kicks add up.
	/// Aiming scales them to 30%: the defaults 0.3 and 0.5 become 0.09 and 0.15 degrees.
	/// </summary>
	protected void KickBack() {
		float sideways			= kickSideways;
		float upside			= kickUpside;

		if (IsAimModeOn()) {
			sideways			= kickSideways * 0.3f;
			upside				= kickUpside * 0.3f;
		}

		kickGO.localRotation	= Quaternion.Euler(kickGO.localRotation.eulerAngles - new Vector3(upside, sideways, 0.0f));
	}

	/// <summary>
	/// Finds the nearest ancestor named with "Enemy", then returns its first direct child whose
	/// name contains tag, or null.
	/// </summary>
	protected GameObject FindSibling(GameObject child, string tag) {
		GameObject	enemyFound	= FindParent(child, "Enemy");
		if (enemyFound == null)
			return null;
		foreach (Transform t in enemyFound.transform) {
			if (t.name.Contains(tag)) {
				return t.gameObject;
			}
		}
		return null;
	}

	/// <summary>
	/// The search starts with child itself and matches a substring of the name, not the Unity tag.
	/// It returns null after passing the root.
	/// </summary>
	private GameObject FindParent(GameObject child, string tag) {
		GameObject parent = child;
		while (parent != null) {
			if (parent.name.Contains(tag))
				break;
			Transform up	= parent.transform.parent;
			parent		= up != null ? up.gameObject : null;
		}

		return parent;
	}

	// when player gets hurted [actor=weaponmanager.gplayer]
	public void OnHurt() {
		PlayAdditiveAnim(m_animSuffixHurt);
	}

	// this method is called by weapon manager (when player dies)
	public void OnDeath() {
		PlayBottomAnim(m_animSuffixDeath);
	}

	/// <summary>
	/// Each time the timer expires it casts from the camera against enemies and level geometry, so
	/// walls hide enemies behind them. It then reports the enemy root, which may be null if none
	/// matched, or null on a miss to the weapon manager.
	/// </summary>
	private bool CheckEnemyInSight() {
		WeaponManager wManager		= EnemyGlobal.gWeaponManager;
		if (m_enemySightCheck == null)
			return false;
		if (m_enemySightCheck.Update()) {
			m_enemySightCheck.Reset();

			Vector3 bulletDirection	= weaponCamera.transform.forward;
			RaycastHit hit;
			Vector3 bulletSource	= weaponCamera.transform.position;
			int checkLayerMask		= (1 << LAYER_ENEMY) + (1 << LAYER_LEVEL);
			if (Physics.Raycast(bulletSource,
								bulletDirection,
								out hit,
								range,
								checkLayerMask)) {
				Transform objectHit		= hit.transform;

				if (objectHit.gameObject.layer == LAYER_ENEMY) {
					GameObject enemyObject	= FindParent(objectHit.parent.transform.gameObject, EnemyGlobal.gEnemyParent);
					if (wManager) {
						wManager.SetEnemyOnTarget(enemyObject);
					}

					return true;
				}
			}
			if (wManager) {
				wManager.SetEnemyOnTarget(null);
			}
		}
		return false;
	}

	virtual public void doExplosionDamage(Vector3 position) {
	}

	/// <summary>
	/// Plays the empty sound and the fire clip at double speed; UpdateAnimations restores
	/// m_fireAnimSpeed when that clip ends. Reload may then do nothing when the reserve is empty or
	/// the player is running.
	/// </summary>
	private void OutOfAmmo() {
		PlayAudio(soundEmpty, 1.0f);

		if (IsAimModeOn()) {
			m_weaponHeroModel.animation[weaponName + m_animSuffixAimFire].speed	= 2;
			PlayUpperAnim(m_animSuffixAimFire);	//Playing Fire hero anim
		}
		else {
			m_weaponHeroModel.animation[weaponName + m_animSuffixFire].speed	= 2;
			PlayUpperAnim(m_animSuffixFire);	//Playing Fire hero anim
		}
		Reload();
	}

	/// <summary>
	/// Starts only with reserve left and a magazine that is not full. Aim is cleared, so
	/// firingLogic widens the FOV again on the following frames. Stop halts every clip on the hero
	/// model before the reload clip starts.
	/// </summary>
	private void Reload() {
		if (m_playerRigidController.IsRunning() ||
			IsRunAnimPlaying() ||
			isReloading) {
			return;
		}

		if (totalBullets >0 && bulletsLeft < bulletsPerMag) {
			m_aiming				= false;
			isAiming				= false;
			m_aiming				= false;
			m_crossHair.showCrossHair();
			m_weaponHeroModel.animation.Stop();
			isReloading				= true;
			isFiring				= false;

			if (currentMode == eFireMode.spray) {
				m_weaponHeroModel.animation[weaponName + m_animSuffixReloadIn].speed	= reloadAnimSpeed;
				PlayUpperAnim(m_animSuffixReloadIn);
				m_reloadAnimMode	= "IN";
				m_reloadLoopTimer = 0.0f;
			}
			else {
				if (null != m_cartridge) {
					m_cartridge.animation.Play(weaponName + "Cartridge");
					m_cartridge.animation[weaponName + "Cartridge"].speed = reloadAnimSpeed;
				}
				m_weaponHeroModel.animation[weaponName + m_animSuffixReload].speed	= reloadAnimSpeed;
				// With no Reload clip started, UpdateAnimations sees nothing playing on the next
				// frame and ends the reload at once, moving the ammo immediately.
				if (weaponName != "Gatling") {
					PlayUpperAnim(m_animSuffixReload);
				}
				// Caps the refill by what the reserve holds. Example: bulletsLeft 8, bulletsPerMag
				// 10, totalBullets 1 gives min(9, 10) - 8 = 1.
				int reloadable		= Mathf.Min(totalBullets + bulletsLeft, bulletsPerMag) - bulletsLeft;
				m_incrementBulletsBy= reloadable;
				m_wasReloading = true;
			}
			PlayAudio(soundReload, 1.0f);
		}
	}

	/// <summary>
	/// Plays the reload clip and marks reloading without moving any ammo. The non-spray branch of
	/// UpdateAnimations ends it when the clip stops.
	/// </summary>
	public void ReloadLauncher() {
		isReloading = true;
		m_weaponHeroModel.animation.Stop();
		m_weaponHeroModel.animation[weaponName + m_animSuffixReload].speed =
			reloadAnimSpeed;
		PlayUpperAnim(m_animSuffixReload);
		PlayAudio(soundReload, 1.0f);
	}

	/// <summary>
	/// Returns m_aiming on every platform.
	/// </summary>
	public bool IsAimModeOn() {
		if (Application.platform == RuntimePlatform.IPhonePlayer ||
			Application.platform == RuntimePlatform.Android)
			return m_aiming;

		return m_aiming;
	}
	/// <summary>
	/// Ignored while reloading or when zoomSpeed is negative. On entering aim, triggerTime is set
	/// to the current baseInaccuracy, which is still the hip value. firingLogic then switches to
	/// the aim limits and spread decays from there.
	/// </summary>
	private void GunAim() {
		if (zoomSpeed < 0.0f || isReloading) {
			return;
		}

		m_aiming = !m_aiming;

		if (m_aiming)
		{
			m_crossHair.hideCrossHair();
			m_crossHair.resetCrosshair();
			triggerTime = baseInaccuracy;
		}
		else	m_crossHair.showCrossHair();
	}

	/// <summary>
	/// Uses the single AudioSource on this object, so each new clip cuts off the one before it. The
	/// volume is scaled by Globals.gSoundVol.
	/// </summary>
	private void PlayAudio(AudioClip sound, float vol = 1.0f) {
		audio.volume=vol*Globals.gSoundVol;
		audio.clip	= sound;
		audio.Play();
	}

	virtual protected void PlayFireSound() {
		EnemyGlobal.gGameSoundManager.PlaySoundAtPoint(eGameSound.BerettaFire,
														 m_transform.position,
														 true);
	}
	
	/// <summary>
	/// The accessors store values as given, without clamping. For example, if SetBulletsLeft puts
	/// more rounds than bulletsPerMag in the magazine, Reload refuses to start.
	/// </summary>
	public void SetBulletsLeft(int bulletsleft) {
		bulletsLeft			= bulletsleft;
	}
	public int GetBulletsLeft() {
		return bulletsLeft;
	}
	
	public void SetBulletsPerMag(int bulletspermag) {
		bulletsPerMag		= bulletspermag;
	}
	public int GetBulletsPerMag() {
		return bulletsPerMag;
	}
	
	public void SetTotalBulletsLeft(int totalbullets) {
		totalBullets		= totalbullets;
	}
	public int GetTotalBulletsLeft() {
		return totalBullets;
	}
	
	public void SetFirstMode(eFireMode firstmode)	{
		firstMode= firstmode;
	}
	public eFireMode GetFirstMode() {
		return firstMode;
	}
	
	public void SetSecondMode(eFireMode secondmode){
		secondMode = secondmode;
	}
	public eFireMode GetSecondMode() {
		return secondMode;
	}
	
	public void SetRange(float r) {
		range = r;
	}
	public float GetRange() {
		return range;
	}

	public void SetForce(float f){
		force = f;
	}
	public float GetForce() {
		return force;
	}

	public void SetDamageHead(int damagehead) {
		damageHead = damagehead;
	}
	public int GetDamageHead() {
		return damageHead;
	}
	
	public void SetDamageTorso(int damagetorso) {
		damageTorso = damagetorso;
	}
	public int GetDamageTorso() {
		return damageTorso;
	}
	
	public void SetDamageLimbs(int damagelimbs) {
		damageLimbs = damagelimbs;
	}
	public int GetDamageLimbs() {
		return damageLimbs;
	}
	
	/// <summary>
	/// A new fire rate applies from the next frame, when firingLogic recomputes fireRate.
	/// </summary>
	public void SetFireRateFirstMode(float fireratefirstmode) {
		fireRateFirstMode = fireratefirstmode;
	}
	public float GetFireRateFirstMode() {
		return fireRateFirstMode;
	}
	
	public void SetFireRateSecondMode(float fireratesecondmode) {
		fireRateSecondMode	= fireratesecondmode;
	}

	public float GetFireRateSecondMode() {
		return fireRateSecondMode;
	}
	
	public void SetDrawTime(float drawtime){
		drawTime = drawtime;
	}
	public float GetDrawTime() {
		return drawTime;
	}
	
	public void SetReloadTime(float reloadtime) {
		reloadTime = reloadtime;
	}
	public float GetReloadTime() {
		return reloadTime;
	}
	public void SetReloadAnimSpeed(float reloadanimspeed) {
		reloadAnimSpeed = reloadanimspeed;
	}
	public float GetReloadAnimSpeed() {
		return reloadAnimSpeed;
	}
	
	public void SetShotsPerBurst(int shotsperburst){
		shotsPerBurst = shotsperburst;
	}
	public int GetShotsPerBurst() {
		return shotsPerBurst;
	}
	
	public void SetBurstTime(float bursttime){
		burstTime = bursttime;
	}
	public float GetBurstTime() {
		return burstTime;
	}
	
	public void SetPelletsPerSpray(int pelletsperspray){
		pelletsPerSpray = pelletsperspray;
	}
	public int GetPelletsPerSpray() {
		return pelletsPerSpray;
	}
	
	public void SetInaccuracyPerSpray(float inaccuracyperspray){
		inaccuracyPerSpray = inaccuracyperspray;
	}
	public float GetInaccuracyPerSpray() {
		return inaccuracyPerSpray;
	}
	
	public void SetBaseInaccuracyHip(float baseinaccuracyhip){
		baseInaccuracyHip = baseinaccuracyhip;
	}
	public float GetBaseInaccuracyHip() {
		return baseInaccuracyHip;
	}
	
	public void SetBaseInaccuracyAim(float baseinaccuracyaim){
		baseInaccuracyAim = baseinaccuracyaim;
	}
	public float GetBaseInaccuracyAim() {
		return baseInaccuracyAim;
	}
	
	public void SetInaccuracyIncreaseOverTime(float inaccuracyincreaseovertime) {
		inaccuracyIncreaseOverTime = inaccuracyincreaseovertime;
	}
	public float GetInaccuracyIncreaseOverTime() {
		return inaccuracyIncreaseOverTime;
	}
	
	public void SetInaccuracyDecreaseOverTime(float inaccuracydecreaseovertime) {
		inaccuracyDecreaseOverTime = inaccuracydecreaseovertime;
	}
	public float GetInaccuracyDecreaseOverTime() {
		return inaccuracyDecreaseOverTime;
	}
	
	public void SetMaxInaccuracyHip(float maxinaccuracyhip) {
		maxInaccuracyHip = maxinaccuracyhip;
	}
	public float GetMaxInaccuracyHip() {
		return maxInaccuracyHip;
	}
	
	public void SetMaxInaccuracyAim(float maxinaccuracyaim){
		maxInaccuracyAim = maxinaccuracyaim;
	}
	public float GetMaxInaccuracyAim() {
		return maxInaccuracyAim;
	}
	
	public void SetKickUpside(float kickupside){
		kickUpside = kickupside;
	}
	public float GetKickUpside() {
		return kickUpside;
	}
	
	public void SetKickSideways(float kicksideways){
		kickSideways = kicksideways;
	}
	public float GetKickSideways() {
		return kickSideways;
	}
	
	public void SetAimFOV(int aimfov) {
		aimFOV = aimfov;
	}
	public int GetAimFOV() {
		return aimFOV;
	}
	
	public void SetZoomSpeed(float zoomspeed) {
		zoomSpeed = zoomspeed;
	}
	public float GetZoomSpeed() {
		return zoomSpeed;
	}

	/// <summary>
	/// Stays true through every reload phase, including the spray IN, LOOP and OUT steps and
	/// ReloadLauncher.
	/// </summary>
	public bool IsReloading() {
		return isReloading;
	}
}
