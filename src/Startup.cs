/*
 * Boots a level: picks a fader prefab from the asset bundle by resolution, applies cursor,
 * frame-rate and save-reset settings, then one second later additively loads GameMainScene. A
 * tenth of a second after that, PassInitMessage activates the listed objects and broadcasts
 * FirstInit, SecondInit and ThirdInit to every active GameObject in that order. It runs the
 * car-level setup between the last two messages and finally sets g_loaded.
 */
using UnityEngine;

public class Startup : MonoBehaviour {

	public		bool	m_lockCursor		=	false;
	public		bool	m_deleteSaveProgress=	false;
	public		bool	m_CheatEnabled		=	false;

	public		GameObject[] m_goToBeEnabled;
	public		GameObject[] m_goToBeEnabledRecusive;
	public		bool	m_IsCarLevel;
	public		int 	m_targetFPS			= 	60;

	public		bool 	m_showCursor 		= 	true;
	public		static bool	g_loaded=false;
	
	public float m_enemyHealthMultiplier = 1.0f;
	public float m_playerInaccuracyMultiplier = 1.0f;
	
	void Start () {
		Debug.LogWarning("Here in Startup start().......................!");
		if(!ResolutionProcessor.resolution_suffix.Contains("480_"))
			{
			Debug.LogWarning("Loading screen fader HD ......................!");
			GameObject goScreenFader= (GameObject)Instantiate(Utility.LoadResource("ScreenFader_Start", LoadAssetBundles.abResources));
			Debug.LogWarning("Loading screen fader HD ......goScreenFader............!"+goScreenFader.name);
			}
		else
			{
			Debug.LogWarning("Loading screen fader LD ......................!");
			
			Instantiate (Utility.LoadResource("ScreenFader_LD", LoadAssetBundles.abResources));
			}
		
		
		Time.timeScale = 1;
		g_loaded = false;
		if(Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WindowsEditor  )
		   {
			Screen.lockCursor = m_lockCursor;
			Screen.showCursor = m_showCursor;
		   }
		
		Application.targetFrameRate = m_targetFPS;	
		
		if(m_deleteSaveProgress) PlayerPrefs.DeleteAll();
		
		Invoke("LoadGameMainScene",1);  //Added delay for loading again
		Utility.GetMenuSettingData();
		
		
		}
	
	
	void LoadGameMainScene()
		{
		Time.timeScale = 1;
		Globals.DEBUG_LOG("loading Game Main Scene additive");
		// The additive load completes after this frame, so the new scene's objects only exist once
		// PassInitMessage runs 0.1 s later.
		Application.LoadLevelAdditive ("GameMainScene");
		Globals.DEBUG_LOG("Load Game main scene complete");
		Time.timeScale = 1;
		
		Invoke("PassInitMessage",0.1f);
		Time.timeScale = 1;
		}
	void PassInitMessage()
		{
		// Activation comes first because FindObjectsOfType returns only active objects, so
		// anything still inactive would miss every init message.
		foreach(GameObject x in m_goToBeEnabled){
			 x.active = true;
			}
		foreach(GameObject x in m_goToBeEnabledRecusive){
			x.SetActiveRecursively(true);
			}
		
		// Each message reaches every object before the next one is sent, so SecondInit handlers
		// can rely on all FirstInit work, and ThirdInit handlers on both.
		foreach (GameObject go in FindObjectsOfType(typeof(GameObject)))
			go.SendMessage("FirstInit", SendMessageOptions.DontRequireReceiver);
          
		foreach (GameObject go in FindObjectsOfType(typeof(GameObject)))
			go.SendMessage("SecondInit", SendMessageOptions.DontRequireReceiver);
		
		// Must follow SecondInit, because AdjustToCarLevel reads the tracer pools that
		// TracerManager builds in its SecondInit handler.
		if(m_IsCarLevel)
			AdjustToCarLevel();
		
		
		foreach (GameObject go in FindObjectsOfType(typeof(GameObject)))
			go.SendMessage("ThirdInit", SendMessageOptions.DontRequireReceiver);
		
		Time.timeScale = 1;
		g_loaded=true;
		}
	// Update is called once per frame
	void Update ()
		{
		if(Application.platform == RuntimePlatform.WindowsPlayer ||Application.platform == RuntimePlatform.WindowsEditor )
		   {
			Screen.lockCursor = m_lockCursor;
			Screen.showCursor = m_showCursor;
		   }
		
		if(m_CheatEnabled)
			{
			// While the cheat flag is on, holding Left Alt and R wipes PlayerPrefs on every frame
			// that both keys stay down.
			if(Input.GetKey(KeyCode.LeftAlt) && Input.GetKey("r") ) {
				Globals.DEBUG_LOG("RESETING ALL");
				PlayerPrefs.DeleteAll();
					}
			}
		}
	
	/// <summary>
	/// Turns the player into a car passenger: MouseLook is turned off and CarMouseLook on
	/// everywhere, and gravity is off. The player is parented to PlayerCar at the pose of its
	/// PlayerPosition child (the last one if several match). AI cars are spawned, pooled tracers
	/// are made faster and longer, and the weapon camera's far plane is pushed out.
	/// </summary>
	void AdjustToCarLevel()
		{
		MouseLook[] tAllMouseLooks = FindObjectsOfType(typeof(MouseLook)) as MouseLook[];
		Globals.DEBUG_LOG("mouse Look Found : "+tAllMouseLooks.Length);
		foreach(MouseLook tMouseLook in tAllMouseLooks)
		    {
		    tMouseLook.enabled=false;
			Globals.DEBUG_LOG("mouselookdiabled");
			}
		CarMouseLook[] tAllCarMouseLook = FindObjectsOfType(typeof(CarMouseLook)) as CarMouseLook[];
		foreach(CarMouseLook tMouseLook in tAllCarMouseLook)
		    {
		    tMouseLook.enabled=true;
			Globals.DEBUG_LOG("Carmouselookenabled");
			}
		
		
		
		GameObject goPlayer = GameObject.Find("Player");
		goPlayer.rigidbody.useGravity=false;
		PlayerRigidMover rbController= goPlayer.GetComponent<PlayerRigidMover>();
		CharDamage cDamage = goPlayer.GetComponent<CharDamage>();
		GameObject goPlayerCar = GameObject.Find("PlayerCar");
		
		goPlayer.transform.parent = goPlayerCar.transform;
		foreach(Transform x in goPlayerCar.transform) 
			{
			if(x.name=="PlayerPosition")
				{
				Globals.DEBUG_LOG("Found PlayerPosition");
				goPlayer.transform.localPosition  = x.localPosition;
				goPlayer.transform.localRotation  = x.localRotation;
				}
			}
		
		GameObject goAIManager = GameObject.Find("AICarManager");
		AICarManager carManager = goAIManager.GetComponent<AICarManager>();
		carManager.SpawnInitialCars();
		
		
		GameObject goTracerManager = GameObject.Find("TracerManager");
		var tTracers = goTracerManager.GetComponent<TracerManager>().m_tracerFree;
		// Only tracers in the free lists are changed; any already handed out keep their settings.
		foreach(var list in tTracers)
		   foreach(GameObject x in list)
			  { 
				 
				x.GetComponent<BulletTracer>().m_speed=300;
				Vector3 scale = x.transform.localScale;
				scale.y = 60;
				x.transform.localScale = scale;
			  } 
		Camera tWeaponCamera= GameObject.Find("Weapon Camera").GetComponent<Camera>();
		tWeaponCamera.farClipPlane=18000;
		}
	}
