/*
 * Loads the player's primary and secondary weapons, keeps one of them selected, and passes fire,
 * aim, reload and switch input to the selected weapon object. Start first sets each chosen
 * weapon's total ammo to its maximum in the shared Weapon data. InitWeaponManager then
 * instantiates the weapon prefabs, registers their hero animation clips, copies weapon stats into
 * each WeaponBase, hides every model and activates the selected one. Switching moves
 * weaponToSelect through weaponsInUse with wrap-around, tells the weapon being left to undraw, and
 * blocks further switching for switchWeaponTime seconds. dumpData writes each weapon's remaining
 * ammo back into the shared weapon data.
 */
using UnityEngine;

public class WeaponManager: MonoBehaviour
{
	/// <summary>
	/// Rebuilt by loadWeaponData to hold one or two entries taken from weaponsInGame, primary
	/// first; weaponToSelect indexes into this array.
	/// </summary>
	public      GameObject[]    weaponsInUse; //Current working weapons
	/// <summary>
	/// Indexed by weapon id; LoadWeaponsNeeded fills only the slots of the weapons it loads, so the
	/// array must be long enough for every id used, and the other slots stay null.
	/// </summary>
	public      GameObject[]	weaponsInGame; 
	/// <summary>
	/// Third-person models, indexed by the same weapon id as weaponsInGame; each one is reparented
	/// to the pivot with that index.
	/// </summary>
	public		GameObject[] 	m_weaponModels;
	public		Transform[] 	m_weaponPivots;
	public		GameObject		m_hand;
	public		GameObject		m_hero;
	public		Transform		m_kickGO;
	
	RaycastHit hit;
	public LayerMask layerMaskWeapon;
	public LayerMask layerMaskAmmo;
	
	public int activeWeaponIndex;
	public Transform dropPosition;
	
	public float distance = 2.0f;
	/// <summary>
	/// Seconds that Wait blocks switching before Invoke calls AllowSwitch.
	/// </summary>
	public float switchWeaponTime = 0.5f;	
	public bool canSwitch = true;
	/// <summary>
	/// Index into weaponsInUse, not a weapon id; loadWeaponData sets it from PlayerData's active
	/// weapon.
	/// </summary>
	public int weaponToSelect=1;
	/// <summary>
	/// Previous selection, kept so CallCurrentWeaponSwitchOut can message the weapon being put
	/// away.
	/// </summary>
	public int lastWeaponToSelect=1;

//##### Globals Code Accessiblity
	private eManagerStates 	m_state;
	private eManagerStates 	m_desiredState;
	/// <summary>
	/// Only records the request; Update applies it through SetDesiredState at the end of the frame,
	/// so GetState returns the old state until then.
	/// </summary>
	public  void              SetState(eManagerStates state){ m_desiredState = state;}
	public  eManagerStates    GetState(){ return m_state;}
	private void SetDesiredState()
	{
		if (m_desiredState == m_state) 
			return;
		m_state = m_desiredState;
	}
	private GameObject m_enemyOnTarget = null;
	public void SetEnemyOnTarget(GameObject go) { m_enemyOnTarget = go; }
	public GameObject GtEnemyOnTarget() { return m_enemyOnTarget; }
	//End Code
	
	bool showWepGui = false;
	bool showAmmoGui = false;
	bool equipped = false;
	public int i;
	
	public int setElement;
	public int weaponToDrop;
	public GUISkin mySkin;
	
	/// <summary>
	/// Copied to the crosshair and then reduced by the frame time in each Update, so it drops below
	/// zero unless something else sets it.
	/// </summary>
	public float m_enemyHurtTimer = 0.0f;

	protected GameObject m_player;	

    UIButton m_FireButton;
	[HideInInspector]
	public bool isFireButtonPressed = false;
	
	private CrossHairController m_crossHair;
		
	public GameState m_gameState;
	public int m_playerSpeed;
	
#region Data

	/// <summary>
	/// Indexed by the weapon id passed to LoadWeaponsNeeded, so its order must match the weapon
	/// enum; each name is appended to the WeaponsPrefabs/ resource folder.
	/// </summary>
	private string[] g_weaponPrefab = {"BerettaPrefab"
                                      ,"DesertEaglePrefab"
                                      ,"FalconPrefab"
                                      ,"G36CPrefab"
                                      ,"GatlingPrefab"
                                      ,"KrissPrefab"
                                      ,"MP7Prefab"
                                      ,"RhinoPrefab"
                                      ,"Spas12Prefab"
                                      ,"ViperX2Prefab"
                                      ,"DesertEagleGoldPrefab"
                                      ,"FalconGoldPrefab"
                                      ,"G36CGoldPrefab"
                                      ,"GatlingGoldPrefab"
                                      ,"KrissGoldPrefab"
                                      ,"MP7GoldPrefab"
                                      ,"RhinoGoldPrefab"
                                      ,"Spas12GoldPrefab"
                                      ,"ViperX2GoldPrefab"};

	/// <summary>
	/// Suffixes appended to a weapon's name to build the hero animation clip names and resource
	/// paths in LoadWeaponsNeeded.
	/// </summary>
	private string[] g_weaponAnims = {"AimCrouchIdle"
	                                 ,"AimCrouchWalk"
	                                 ,"AimFire"
	                                 ,"AimIdle"
	                                 ,"AimWalk"
	                                 ,"Crouch"
	                                 ,"CrouchIdle"
	                                 ,"CrouchUp"
	                                 ,"CrouchWalk"
	                                 ,"Death"
	                                 ,"Fire"
	                                 ,"Hurt"
	                                 ,"Idle"
	                                 ,"Reload"
	                                 ,"ReloadIn"
	                                 ,"ReloadLoop"
	                                 ,"ReloadOut"
	                                 ,"Run"
	                                 ,"SwitchIn"
	                                 ,"SwitchOut"
	                                 ,"Walk"
	                                 ,"AimCrouchIdle"};
#endregion	
	// Use this for initialization
	void Start ()
	{
		// Looked up by object name, so these objects must exist in the scene or the GetComponent
		// calls fail.
		m_crossHair = GameObject.Find("Crosshair").GetComponent<CrossHairController> ();
		m_gameState = GameObject.Find("Startup").GetComponent<GameState>();

		Weapon weapon = Weapon.Instance;
		m_player = GameObject.Find("Player");		
		PlayerData playerData = PlayerData.Instance;
		if(playerData.GetPrimaryWeapon() != eWeapons.NONE)
		{
			// Resets the total to the weapon's maximum on every start; for example, a maximum of
			// 120 gives 120, which loadWeaponData then splits into a magazine and a reserve.
			int bullets 	= weapon.m_Weapons[(int)playerData.GetPrimaryWeapon()].GetMaxBulletsAvailiable() ;
			weapon.m_Weapons[(int)playerData.GetPrimaryWeapon()].SetTotalBulletsAvailable(bullets);
			Globals.DEBUG_LOG(" NEXT initial Pri Bullets " + bullets );
		}

		if(playerData.GetSecondaryWeapon() != eWeapons.NONE)
		{
			int bullets 	= weapon.m_Weapons[(int)playerData.GetSecondaryWeapon()].GetMaxBulletsAvailiable() ;
			weapon.m_Weapons[(int)playerData.GetSecondaryWeapon()].SetTotalBulletsAvailable(bullets);
			Globals.DEBUG_LOG(" NEXT initial SEC Bullets " + bullets );
		}
		
	    // Found through the InGameMenu tag, then Hud, then FireButton; Update polls its state
	    // every frame.
	    m_FireButton = GameObject.FindGameObjectWithTag("InGameMenu").transform.FindChild("Hud").FindChild("FireButton").GetComponent<UIButton>();
		Globals.DEBUG_LOG ("WeaponManager START()");            
		// Runs last because it needs m_crossHair and the refilled ammo counts.
		InitWeaponManager ();            
	}
		
	public void InitWeaponManager()
	{
		// Weapons must be instantiated and weaponsInUse built before models are hidden and one
		// weapon is selected.
		loadWeaponData ();
		DisableAllWeaponModels ();
		// Deactivates every model and loaded weapon so SelectWeapon can enable just the current
		// one.
		DeselectWeapon ();

		SelectWeapon();
		
		m_crossHair.activate();
		m_crossHair.showCrossHair ();
	}
	
	public void OnDeath()
	{
		SetState(eManagerStates.MS_DEAD);
		// Only the selected weapon is told; the dead state itself takes effect in the next Update.
		weaponsInUse[weaponToSelect].GetComponent<WeaponBase>().OnDeath();
	}
	public void OnHurt()
	{		
		weaponsInUse[weaponToSelect].GetComponent<WeaponBase>().OnHurt();
	}
		
	void DecreamentWeapon()
	{
		// While the weapon is reloading, a switch request only flags the reload to stop and leaves
		// the selection unchanged; the callers still run Wait, which starts the cooldown.
		if(weaponsInUse[weaponToSelect].GetComponent<WeaponBase>().IsReloading() == true)
		{
			weaponsInUse[weaponToSelect].GetComponent<WeaponBase>().m_StopReloading = true;
			return;
		}
		
		lastWeaponToSelect = weaponToSelect;
		weaponToSelect--;
		// Wraps to the end: with two weapons, 0 becomes -1 and then 1.
		if(weaponToSelect < 0)
			weaponToSelect = weaponsInUse.Length-1;
	}
	
	void IncreamentWeapon()
	{
		if(weaponsInUse[weaponToSelect].GetComponent<WeaponBase>().IsReloading() == true)
		{
			weaponsInUse[weaponToSelect].GetComponent<WeaponBase>().m_StopReloading = true;
			return;
		}

		lastWeaponToSelect = weaponToSelect;
		weaponToSelect++;
		// With two weapons, 1 becomes 2 and wraps to 0; with one weapon the index stays 0.
		if(weaponToSelect > weaponsInUse.Length-1)
			weaponToSelect = 0;
	}
	
	public void DisableAllWeaponModels()
	{

		foreach(GameObject m_model in m_weaponModels)
		{
			// Skips null slots, which belong to weapon ids that were not loaded.
			if(m_model != null)
				m_model.SetActiveRecursively(false);
		}
	}
	void ChangeWeapon()
	{ 
	}
	
	void Update()
	{
		// The crosshair receives the value before this frame's countdown.
		m_crossHair.m_enemyHurtTimer = m_enemyHurtTimer;
		//Inform that Enemy has been hurt from player's touch to enemy
		m_enemyHurtTimer -= Time.deltaTime;
		
        // While the on-screen fire button is held, gunFire_Auto is sent to the selected weapon
        // every frame, and the flag mirrors the held state for other readers.
        if (m_FireButton.controlState == UIButton.CONTROL_STATE.ACTIVE) {
			weaponsInUse[weaponToSelect].gameObject.SendMessage ("gunFire_Auto");
			isFireButtonPressed = true;
		}
		else
			isFireButtonPressed = false;
		
		//Aiming
		if(Application.platform != RuntimePlatform.Android && Application.platform != RuntimePlatform.IPhonePlayer)
		{
			// Desktop only: GunAim is sent when Fire2 is released, not when it is pressed.
			if(Input.GetButtonUp ("Fire2"))
			{					
				weaponsInUse[weaponToSelect].gameObject.SendMessage ("GunAim");
			}
		}
		if(Input.GetButtonDown ("Fire"))
		{
		}
		
		//check if ANDROID PLATFORM for PC mouse input to work properly
		if(Application.platform != RuntimePlatform.Android && Application.platform != RuntimePlatform.IPhonePlayer)
		{
			// Scrolling up selects the next weapon and scrolling down the previous one, each only
			// while canSwitch is true, so one switch happens per switchWeaponTime window.
			if(Input.GetAxis("Mouse ScrollWheel") > 0f && canSwitch == true)
			{
				IncreamentWeapon();
				Wait();
			}
			if(Input.GetAxis("Mouse ScrollWheel") < 0f && canSwitch == true)
			{
				DecreamentWeapon();
				Wait();
			}
		}
		// Runs last, so a state requested earlier in this frame takes effect now.
		SetDesiredState();
	}
	
	//****** Deslects Weapon *****
	public void DeselectWeapon()
	{
		foreach(GameObject m_model in m_weaponModels)
		{
			if(m_model != null)
				m_model.SetActiveRecursively(false);
		}
		foreach(GameObject m_model in weaponsInGame)
		{
			if(m_model != null)
				m_model.SetActiveRecursively(false);
		}			
	}
	
	//****** Waits while switching to next Weapon *****
	void Wait()
	{		
		// canSwitch stays false until Invoke calls AllowSwitch after switchWeaponTime; GunChange
		// goes through the same path.
		canSwitch = false;
		Invoke("AllowSwitch", switchWeaponTime);

		// lastWeaponToSelect was set by the increment or decrement before this call, so the weapon
		// being left receives UndrawWeapon.
		CallCurrentWeaponSwitchOut ();
	}

	void AllowSwitch()
	{
		canSwitch = true;
	}

	void CallCurrentWeaponSwitchOut()
	{
		//message for previous weapon
		weaponsInUse[lastWeaponToSelect].gameObject.SendMessage ("UndrawWeapon", SendMessageOptions.DontRequireReceiver);
	}
	//****** Select Weapon while switching & pickip ******
	public void SelectWeapon()
	{
		int t_weaponToSelect = weaponToSelect;
		Globals.DEBUG_LOG ("SelectWeapon : " + weaponToSelect);
		weaponsInUse[t_weaponToSelect].gameObject.SetActiveRecursively(true);
	    // Re-enables every MonoBehaviour under the weapon, including ones that were disabled
	    // elsewhere.
	    Component[] behaviours  = weaponsInUse[t_weaponToSelect].gameObject.GetComponentsInChildren<MonoBehaviour>();
		foreach(MonoBehaviour behaviour in behaviours)
		{
            // Unity's bool conversion is false for destroyed components, so those are skipped.
            if ((bool)behaviour)
				behaviour.enabled = true;
		}
		
	 	// Sent without DontRequireReceiver, so the weapon object needs a DrawWeapon handler.
	 	weaponsInUse[t_weaponToSelect].gameObject.SendMessage ("DrawWeapon");
		WeaponIndex index = weaponsInUse[t_weaponToSelect].gameObject.transform.GetComponent<WeaponIndex>();
		// Holds the weapon id from WeaponIndex, not a position in weaponsInUse.
		weaponToDrop = index.setWeapon;
	}
	
	public void GunFire()
	{		
	   // This local hides the field of the same name and converts the selection index into a
	   // weapon id.
	   int activeWeaponIndex = weaponsInUse[weaponToSelect].GetComponent<WeaponIndex>().setWeapon;

		//if not done here noammo fire gets never happens
		Weapon.Instance.m_Weapons[activeWeaponIndex].SetGunUsed(1);		
        // Single-shot path, while the held fire button in Update sends gunFire_Auto.
        weaponsInUse[weaponToSelect].gameObject.SendMessage ("gunFire_Semi");
	}
		
	public void GunReload()
	{
		weaponsInUse[weaponToSelect].gameObject.SendMessage ("Reload");
	}
	
	public void GunAim1()
	{	
		weaponsInUse[weaponToSelect].gameObject.SendMessage("GunAim");
	}
	
	public void GunChange()
	{
		IncreamentWeapon();
		Wait();
	}
						      	
	void LoadWeaponsNeeded(int id)
	{		
		// -1 marks an empty weapon slot, the same value loadWeaponData checks.
		if(id == -1 )
			return;

		//Instantiate meshes
	    GameObject go= Instantiate (Utility.LoadResource ("WeaponsPrefabs/" + g_weaponPrefab[id],LoadAssetBundles.abResources), m_hand.transform.position, m_hand.transform.rotation) as GameObject;
		// The prefab root carries WeaponPrefab, which references the weapon logic object, the
		// third-person model, the shell and the cartridge.
		WeaponPrefab weaponPrefab = go.GetComponent<WeaponPrefab>();
	
		weaponsInGame[id] = weaponPrefab.m_weapon.gameObject;
		m_weaponModels[id] = weaponPrefab.m_model.gameObject;
		
		Vector3 pos = m_weaponModels[id].transform.position;
	
		// The weapon logic is parented to this manager and the model to its pivot, and the model
		// is then snapped to the pivot's position and rotation.
		weaponsInGame[id].transform.parent = transform;
		m_weaponModels[id].transform.parent = m_weaponPivots[id];
		
		
		m_weaponModels[id].transform.position = m_weaponPivots[id].transform.position;
		m_weaponModels[id].transform.rotation = m_weaponPivots[id].transform.rotation;
	
		WeaponBase weaponBase = weaponsInGame[id].GetComponent<WeaponBase> ();
		
		weaponBase.m_shell = weaponPrefab.m_shell;		
		weaponBase.m_cartridge = weaponPrefab.m_cartridge;		
		// The hero and the kick transform are shared by every loaded weapon.
		weaponBase.m_weaponHeroModel = m_hero;
		weaponBase.kickGO = m_kickGO;
		
		string prefix = weaponBase.weaponName;		
		Globals.DEBUG_LOG (">>>>> Loading animations <<<<<<<<<");		            
		for(int a=0; a<g_weaponAnims.Length; a++)
		{
			// For example, a weapon named X with the suffix Reload gives the clip XReload, loaded
			// from Hero/hero@XReload.
			string clipName = string.Format("{0}{1}",prefix,g_weaponAnims[a]); //push physical clips
			string path = string.Format("Hero/hero@{0}{1}",prefix,g_weaponAnims[a],clipName);//path
			
			AnimationClip ac = Utility.LoadResource (path,LoadAssetBundles.abResources,typeof(AnimationClip)) as AnimationClip;
			// A missing clip is logged and skipped, and loading continues with the next suffix.
			if(ac != null)
			{
				m_hero.animation.AddClip( ac, clipName);
			}
			else
			{
				Globals.DEBUG_LOG ("Animation Missing : " + path);
			}
		}
		// Called after the references and clips are in place.
		weaponBase.Initialize ();
		
		// Frees loaded assets that nothing references any more.
		Resources.UnloadUnusedAssets ();
	}
	
	public void loadWeaponData()
	{
		//Load Player Level Upgrades
		int playerLevelUpgradeState = (int)PlayerData.Instance.GetPlayerLevelUpState();

		Globals.DEBUG_LOG ("LOAD WEAPON DATA!!!");		            

		

		
		PlayerData playerData = PlayerData.Instance;
		int a = (int)playerData.GetPrimaryWeapon();
		int b = (int)playerData.GetSecondaryWeapon();
		// Used as an index into the weaponsInUse array built below, which has one or two entries.
		weaponToSelect = playerData.GetActiveWeapon();
		lastWeaponToSelect = weaponToSelect;
		
		Globals.DEBUG_LOG (playerData.GetPrimaryWeapon() + "(" + a + ")" + " & " + playerData.GetSecondaryWeapon() + "(" + b + ")");//GetPrimaryWeapon
		
		// The primary is loaded first and lands at index 0 when both weapons exist.
		LoadWeaponsNeeded (a); //pass enum here index of the weapons
		LoadWeaponsNeeded (b);
		
		//Allocate memory and remove unused entries
		if (a != -1 && b != -1)
		{
			weaponsInUse = new GameObject[2];
			
			weaponsInUse[0] = weaponsInGame[a];
			weaponsInUse[1] = weaponsInGame[b];
		}
		else
		{
			// For example, a primary of 3 with no secondary gives a one-entry array holding
			// weaponsInGame[3].
			weaponsInUse = new GameObject[1];
			
			if (a == -1)
			{
				weaponsInUse[0] = weaponsInGame[b];
			}
			if (b == -1)
			{
				weaponsInUse[0] = weaponsInGame[a];
			}
		}
		
	    // For each weapon in use, fills the first magazine from the reserve and copies the
	    // weapon's stats into its WeaponBase.
	    foreach(GameObject m_model in weaponsInUse)
		{			
			WeaponBase weaponBase = m_model.GetComponent<WeaponBase> ();
			WeaponData weaponData = Weapon.Instance.m_Weapons[weaponBase.GetComponent<WeaponIndex>().setWeapon];
			
			int bulletsLeft  		= 0;
			int totalbulletsLeft   	= weaponData.GetTotalBulletsAvailable() ;
			int bulletsPerMag 		= weaponData.GetBulletsPerMagazine(); 
			
			// Example: a total of 100 with 30 per magazine gives t = 30 and leaves 70 in reserve;
			// a total of 10 gives t = 10 and leaves 0.
			int t = Mathf.Min(totalbulletsLeft+bulletsLeft, bulletsPerMag);
			
			totalbulletsLeft = totalbulletsLeft - (t-bulletsLeft);
			
			weaponBase.SetTotalBulletsLeft (totalbulletsLeft);
			// Adds the loaded rounds to whatever count the WeaponBase already holds.
			weaponBase.SetBulletsLeft (weaponBase.GetBulletsLeft() + t - bulletsLeft);
			
			weaponBase.SetBulletsPerMag(weaponData.GetBulletsPerMagazine());
			weaponBase.SetFirstMode(weaponData.GetWeaponFirstMode());
			weaponBase.SetSecondMode(weaponData.GetWeaponSecondMode());
			weaponBase.SetRange(weaponData.GetRange());
			
			weaponBase.SetForce(weaponData.GetForce());
			weaponBase.SetDamageHead(weaponData.GetWeaponHeadDamage());
			weaponBase.SetDamageTorso(weaponData.GetWeaponTorsoDamage());
			weaponBase.SetDamageLimbs(weaponData.GetWeaponLimbDamage());
			
			weaponBase.SetFireRateFirstMode(weaponData.GetFireRateFirstMode());
			weaponBase.SetFireRateSecondMode(weaponData.GetFireRateSecondMode());
			
			weaponBase.SetDrawTime(weaponData.GetDrawTime());
				weaponBase.SetReloadTime(weaponData.GetReloadTime());
				weaponBase.SetReloadAnimSpeed(weaponData.GetReloadAnimSpeed());

			weaponBase.SetShotsPerBurst(weaponData.GetShotsPerBurst());
			weaponBase.SetBurstTime(weaponData.GetBurstTime());
			weaponBase.SetPelletsPerSpray(weaponData.GetPelletsPerSpray());
			weaponBase.SetInaccuracyPerSpray(weaponData.GetInaccuracyPerSpray());
			weaponBase.SetBaseInaccuracyHip(weaponData.GetBaseInaccuracyHip());
			weaponBase.SetBaseInaccuracyAim(weaponData.GetBaseInaccuracyAim());
			weaponBase.SetInaccuracyIncreaseOverTime(weaponData.GetInaccuracyIncreaseOverTime());
			weaponBase.SetInaccuracyDecreaseOverTime(weaponData.GetInaccuracyDecreaseOverTime());
			weaponBase.SetMaxInaccuracyHip(weaponData.GetMaxInaccuracyHip());
			weaponBase.SetMaxInaccuracyAim(weaponData.GetMaxInaccuracyAim());
			weaponBase.SetKickUpside(weaponData.GetKickUpside());
			weaponBase.SetKickSideways(weaponData.GetKickSideways());
			weaponBase.SetAimFOV(weaponData.GetAimFOV());
			weaponBase.SetZoomSpeed(weaponData.GetZoomSpeed());
			// Runs after every stat has been copied.
			weaponBase.initializeWeapon();
			
			Globals.DEBUG_LOG ("Bullets Loaded : " + weaponBase.GetBulletsLeft() + "/" + weaponBase.GetTotalBulletsLeft() );
		}
	}
	public bool IsAimModeOn()
	{
		return weaponsInUse[weaponToSelect].GetComponent<WeaponBase>().IsAimModeOn();
	}
	/// <summary>
	/// Returns the selected weapon's head, torso and legs force values through the ref parameters.
	/// </summary>
	public void GetCurrentWeaponDamageFactor(ref float head, ref float torso, ref float legs)
	{
		WeaponBase weaponBase = weaponsInUse[weaponToSelect].GetComponent<WeaponBase>();
		head =  weaponBase.m_forceHeadShot;
		torso = weaponBase.m_forceTorsoShot;
		legs =  weaponBase.m_forceLegsShot;
	}

	public void dumpData()
	{
	    foreach(GameObject m_model in weaponsInUse)
		{			
			WeaponBase weaponBase = m_model.GetComponent<WeaponBase> ();
			WeaponData weaponData = Weapon.Instance.m_Weapons[weaponBase.GetComponent<WeaponIndex>().setWeapon];
			
			// Merges the magazine and the reserve into one total, which loadWeaponData splits
			// again later; for example, 12 in the magazine plus 48 in reserve saves 60.
			weaponData.SetTotalBulletsAvailable(weaponBase.GetBulletsLeft()+weaponBase.GetTotalBulletsLeft());

			Globals.DEBUG_LOG ("Bullets Saved : " + weaponBase.GetBulletsLeft() + "/" + weaponBase.GetTotalBulletsLeft() );
		}			
	}
}
