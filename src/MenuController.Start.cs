/*
 * Builds the main menu when the scene starts. Start caches the game's singletons and loads a
 * background prefab chosen by ResolutionProcessor.resolution_suffix. It also loads an animated
 * background for that suffix and keeps it hidden, looks up every menu panel and button by name,
 * and rescales and repositions headers and store lists for a few suffixes. It then defers Init and
 * restores the unlocked-level count from PlayerPrefs. The rest of the class is PlayHaven wiring:
 * InitPlayHaven subscribes to the manager's events, and OnDestroy unsubscribes from them. A
 * presented purchase is stored in CurrentPurchaseData and sent to Android billing, and CompleteVGP
 * later reports the outcome using that stored purchase.
 */
using UnityEngine;
using System;

public partial class MenuController : MonoBehaviour
{
	// Use this for initialization
	void Start () 
	{			
		// The info screen always starts on its About page whenever the menu is loaded.
		m_InfoScreenIndex = eInfoScreen.INFO_ABOUT;
		
        // The singletons are cached in fields so the other parts of the class can reach them
        // without repeated Instance lookups.
        obj_weapon   = Weapon.Instance;
        obj_bank     = Bank.Instance;
        obj_items    = Items.Instance;
        obj_playerData = PlayerData.Instance;
        obj_packs     = Packs.Instance;
        obj_sbd=      storyboardData.Instance;
	
		{
			// The background prefab name is the suffix appended to a fixed prefix, so a suffix of
			// "960_640" gives "menubg_960_640". A prefab must exist for each suffix the resolution
			// processor can produce.
			string resourceFile = "menubg_"+ResolutionProcessor.resolution_suffix;
			
		   menuHud=GameObject.Find("main_hud_bg");
		   
		   // The prefab is loaded from the abMenuPrefabs asset bundle under the Menubg path, then
		   // instantiated. The cast to GameObject assumes the loaded resource is a GameObject
		   // prefab.
		   GameObject m_menuAnimationPtr=(GameObject)Instantiate(Utility.LoadResource(Menubg +"menubg/"+ resourceFile ,LoadAssetBundles.abMenuPrefabs));
		   m_menuAnimationPtr.SetActiveRecursively(true);
				
		   // Parenting the background to the menu object means it moves and is destroyed together
		   // with the menu.
		   m_menuAnimationPtr.transform.parent =this.gameObject.transform;	
			
			
			//animated menubg 
			if(Globals.isHDScreen==false)
				{
					// Non-HD screens always use the 480x320 animation, whatever the suffix is.
					// Each animated background is parented and then deactivated, so it stays
					// hidden until other code shows it.
					animatedMenu_ptr = (GameObject)Instantiate(Utility.LoadResource(Menubg+ "menubg/Animated_480x320",LoadAssetBundles.abMenuPrefabs));
					animatedMenu_ptr.transform.parent = this.gameObject.transform;
					animatedMenu_ptr.SetActiveRecursively(false);
		  
				}
		 		else  if(ResolutionProcessor.resolution_suffix.Equals("854_480")==true)
					{   		
						// For 854_480 the animation prefab is loaded, and the static background is
						// scaled as well.
						animatedMenu_ptr = (GameObject)Instantiate(Utility.LoadResource(Menubg+ "menubg/Animated_854x480",LoadAssetBundles.abMenuPrefabs));
			          
						
				          // The scale factors compare the screen against a 960x640 reference. For
				          // an 854x480 screen, scale_x is 854/960 ≈ 0.89 and scale_y is 480/640 =
				          // 0.75.
				          float scale_x = Screen.width/(float)960;
				          float scale_y = Screen.height/(float)640;
				
				          float particle_scale_factor =1;
				
				          // The smaller factor is taken so the background fits both axes. In the
				          // 854x480 example this is 0.75.
				          if (scale_x < scale_y)
				          {
				              particle_scale_factor = scale_x;
				          }
				          else
				          {
				              particle_scale_factor = scale_y;
				         }
						print( "scalefactor : "+particle_scale_factor +" Screen.width : "+Screen.width+" Screen.height : "+ Screen.height );
						// This scales the static background, not the animated one, uniformly in x
						// and y and leaves z at 1.
						m_menuAnimationPtr.transform.localScale = new Vector3(particle_scale_factor,particle_scale_factor,1);
						animatedMenu_ptr.transform.parent = this.gameObject.transform;
						animatedMenu_ptr.SetActiveRecursively(false);
						
					}
					else if(ResolutionProcessor.resolution_suffix.Equals("960_640")==true)
					{		
						animatedMenu_ptr = (GameObject)Instantiate(Utility.LoadResource(Menubg+ "menubg/Animated_960x640",LoadAssetBundles.abMenuPrefabs));
						animatedMenu_ptr.transform.parent = this.gameObject.transform;
						animatedMenu_ptr.SetActiveRecursively(false); 
						 
					}
					else if(ResolutionProcessor.resolution_suffix.Equals("1024_768")==true)
					{		
						
						animatedMenu_ptr = (GameObject)Instantiate(Utility.LoadResource(Menubg+"menubg/Animated_1024x768",LoadAssetBundles.abMenuPrefabs));
						animatedMenu_ptr.transform.parent = this.gameObject.transform;
						animatedMenu_ptr.SetActiveRecursively(false);
						
					}
					else if(ResolutionProcessor.resolution_suffix.Equals("1136_640")==true)
					{		
						
						animatedMenu_ptr = (GameObject)Instantiate(Utility.LoadResource(Menubg+"menubg/Animated_1136x640",LoadAssetBundles.abMenuPrefabs));
						animatedMenu_ptr.transform.parent = this.gameObject.transform;
						animatedMenu_ptr.SetActiveRecursively(false);
						
					}
					else if(ResolutionProcessor.resolution_suffix.Equals("1024_600")==true)
					{		
						
						animatedMenu_ptr = (GameObject)Instantiate(Utility.LoadResource(Menubg+"menubg/Animated_1024x600",LoadAssetBundles.abMenuPrefabs));
						animatedMenu_ptr.transform.parent = this.gameObject.transform;
						animatedMenu_ptr.SetActiveRecursively(false);
						
					}
					else if(ResolutionProcessor.resolution_suffix.Equals("1184_720")==true)
					{		
						
						animatedMenu_ptr = (GameObject)Instantiate(Utility.LoadResource(Menubg+"menubg/Animated_1184x720",LoadAssetBundles.abMenuPrefabs));
						animatedMenu_ptr.transform.parent = this.gameObject.transform;
						animatedMenu_ptr.SetActiveRecursively(false);
					}
					else if(ResolutionProcessor.resolution_suffix.Equals("1280_752")==true)
					{		
						
						animatedMenu_ptr = (GameObject)Instantiate(Utility.LoadResource(Menubg+ "menubg/Animated_1280x752",LoadAssetBundles.abMenuPrefabs));
						animatedMenu_ptr.transform.parent = this.gameObject.transform;
						animatedMenu_ptr.SetActiveRecursively(false);
					}
				
				// This test sits outside the else-if chain above, so it runs whatever
				// Globals.isHDScreen is. If no branch matches, animatedMenu_ptr is left as it was
				// before Start.
				if(ResolutionProcessor.resolution_suffix.Equals("1280_800")==true)
					{		
						
						animatedMenu_ptr = (GameObject)Instantiate(Utility.LoadResource(Menubg+ "menubg/Animated_1280x800",LoadAssetBundles.abMenuPrefabs));
						animatedMenu_ptr.transform.parent = this.gameObject.transform;
						animatedMenu_ptr.SetActiveRecursively(false);
						
					}
		}
		 
		/// Buttons			
		hNext_bt				=	this.transform.FindChild("Next_bt");
		// The buttons are looked up by exact child name under this object. A renamed child makes
		// the field null, and the later code that uses it fails.
		hBack_bt				=	this.transform.FindChild("Back_bt");
		hStartMission_bt		=	this.transform.FindChild("StartMission_bt");
		fadePanel				=	Utility.FindTransform(this.gameObject.transform, "FadePanel",false).gameObject;
		// The fade panel and the loading overlay are found first and then hidden, so the menu
		// opens without them.
		fadePanel.SetActiveRecursively(false);
		loading					=	Utility.FindTransform(this.gameObject.transform, "MainGameLoading",false).gameObject;
		loading.SetActiveRecursively(false);
	
		/// Main menu
		hMainMenu				= this.transform.FindChild( "MainMenu").GetComponent<UIPanel>();
		
		/// Store screen
		hStorePopUpName 			= 	this.transform.FindChild("StorePopUp");
		// The store popup's left side holds four tabs. Their UIScrollList components are fetched
		// further down, and the resolution code adjusts each tab separately.
		hStorePopUpLeftName			=	hStorePopUpName.transform.FindChild("store_popup_left");
		hStorePopUpLeftName_tab1	=	hStorePopUpLeftName.transform.FindChild("tab_list1");
		hStorePopUpLeftName_tab2	=	hStorePopUpLeftName.transform.FindChild("tab_list2");
		hStorePopUpLeftName_tab3	=	hStorePopUpLeftName.transform.FindChild("tab_list3");
		hStorePopUpLeftName_tab4	=	hStorePopUpLeftName.transform.FindChild("tab_list4");
		hStorePopUpRightName		=	hStorePopUpName.transform.FindChild("store_popup_right");
		hLanguagePopUpName			=   this.transform.FindChild("LanguagePopUp").GetComponent<UIPanel>();
		
		/// Level selection
		hLevelSelcetionScreenName 	= 	this.transform.FindChild("LevelSelcetionscreen");
		hLevelSelcetion_popup_right	=	hLevelSelcetionScreenName.transform.FindChild("levelselction_popup_right");
		hlevelselction_popup_left	=	hLevelSelcetionScreenName.transform.FindChild("levelselction_popup_left");
		hLevelselection_tab1		=	hlevelselction_popup_left.transform.FindChild("fantancy_list1");
		hLevelselection_tab2		=	hlevelselction_popup_left.transform.FindChild("fantancy_list2");
		/// settings screen
		hSettingsscreen				=	this.transform.FindChild("Settingsscreen");
		
		hLoadingscreen				=	this.transform.FindChild("Loadingscreen");
		
		/// equip screen
		
		hEquipScreen				=	this.transform.FindChild("Equipscreen");
		hEquipScreenLeft			=	hEquipScreen.transform.FindChild("equipscreen_left");
		notificationPopup           =   this.transform.FindChild("NotificationPopUp").gameObject;        
		
		
		/// Information screen
		
		hInfoScreen				=	this.transform.FindChild("InfoScreen");
		// Utility.FindTransform searches below the given screen. This lets both the info screen
		// and the help screen have a child named "InfoText" without the two lookups clashing.
		hInfoScreenHeaderText	=	Utility.FindTransform(hInfoScreen,"InfoText");
		hCreditScrollList		=	Utility.FindTransform(hInfoScreen,"CreditsScrollPanelList");
		hAboutScrollList		=	Utility.FindTransform(hInfoScreen,"AboutScrollPanelList");
		
		/// Help screen
		
		hHelpScreen				=	this.transform.FindChild("HelpScreen");
		hHelpScreenHeaderText	=	Utility.FindTransform(hHelpScreen,"InfoText");
		hControlScrollList		=	Utility.FindTransform(hHelpScreen,"ControlScrollPanelList");
		hRulesScrollList		=	Utility.FindTransform(hHelpScreen,"RulesScrollPanelList");
		hEquipmentScrollList	=	Utility.FindTransform(hHelpScreen,"EquipmentScrollPanelList");
		
		// LoadTutorial is called once the help screen's scroll lists have been located.
		LoadTutorial();
		
		
		///Statistics Screen
		
		hStatisticsScreen				=	this.transform.FindChild("StatisticsScreen");
		
		
		///Game Center Screen
		
		hGameCenterScreen				=	this.transform.FindChild("GameCenterScreen");
		
		
		/// DVD launch
		
		hDVDLaunch		= GameObject.Find("DVDLaunch").transform;
		// The DVD launch button is hidden at start. hDVDLaunch itself is found with a scene-wide
		// GameObject.Find.
		hDVDLaunchBtn	= Utility.FindTransform(hMainMenu.transform, "dvdlaunchBtn");
		hDVDLaunchBtn.gameObject.SetActiveRecursively(false);
		
		
		/// make the child panels
		
		scrollListWeapons	= hStorePopUpLeftName_tab1.transform.GetComponent<UIScrollList>();
		// Each store tab is expected to carry a UIScrollList. These four lists are the ones
		// resized by the resolution branches below.
		scrollListItems		= hStorePopUpLeftName_tab2.transform.GetComponent<UIScrollList>();
		scrollListPackage	= hStorePopUpLeftName_tab3.transform.GetComponent<UIScrollList>();
		scrollListBank		= hStorePopUpLeftName_tab4.transform.GetComponent<UIScrollList>();
		
		
		
		/// cache
		hUIcamera			        = GameObject.Find("MainMenuCamera").camera;
		hNotificationIcon           = Utility.FindTransform(hMainMenu.transform, "notificationIcon");
		
		// When PlayHaven is enabled, the badge count is cleared each time the menu starts. The
		// value is logged before and after so the reset can be seen.
		if(Globals.gPlayheaven==true)
		{
				Globals.DEBUG_LOG("MenuController Start() PlayHavenManager.instance.Badge:"+PlayHavenManager.instance.Badge) ;
				PlayHavenManager.instance.ClearBadge();
				Globals.DEBUG_LOG("MenuController Start() PlayHavenManager.instance.Badge:"+PlayHavenManager.instance.Badge) ;
		}
		
		//-*******************
		// Screen resolution transformation
        //-********************
		
		if(ResolutionProcessor.resolution_suffix.Equals("1024_600")==true)
		{
			
		// The 1024_600 layout squashes the HUD and the screen headers vertically to 80%. Each
		// element then has its screenPos.y scaled by the same 0.8, and PositionOnScreenRecursively
		// is called so the new position takes effect.
		menuHud.transform.localScale = new Vector3(1,0.8f,1);
			
		EZScreenPlacement placement = null;
		placement= Utility.FindTransform(menuHud.transform,"gold_bar_bg",false).GetComponent<EZScreenPlacement>();
		// A screenPos.y of 100 becomes 80, and PositionOnScreenRecursively applies the change to
		// the element and its children.
		placement.screenPos.y *=0.8f;
		placement.PositionOnScreenRecursively();
		 
		placement= Utility.FindTransform(menuHud.transform,"gold_coin_bg",false).GetComponent<EZScreenPlacement>();
		placement.screenPos.y *=0.8f;
		placement.PositionOnScreenRecursively();
		 
		placement= Utility.FindTransform(menuHud.transform,"more_coins_btn",false).GetComponent<EZScreenPlacement>();
		placement.screenPos.y *=0.8f;
		// The coin button gets an extra 2-unit shift after scaling. Because of the order, a y of
		// 100 becomes 80 and then 78.
		placement.screenPos.y  -= 2;
		placement.PositionOnScreenRecursively(); 
		 
		Transform levelHeader_ptr	=	Utility.FindTransform(hLevelSelcetionScreenName,"levelpopup_header_btn",false);
		levelHeader_ptr.localScale = new Vector3(1,0.8f,1);
		placement= levelHeader_ptr.GetComponent<EZScreenPlacement>();
		placement.screenPos.y *=0.8f;
		placement.PositionOnScreenRecursively(); 
		 
		  
		Transform storeHeader_ptr	= Utility.FindTransform(hStorePopUpName,"store_header_btn",false);
		storeHeader_ptr.localScale = new Vector3(1,0.8f,1);
		placement= storeHeader_ptr.GetComponent<EZScreenPlacement>();
		placement.screenPos.y *= 0.8f;
		placement.PositionOnScreenRecursively(); 
		 
		// The header is found twice, once to scale it and once to get its EZScreenPlacement. Both
		// lookups must resolve to the same child.
		Utility.FindTransform(hHelpScreen,"help_header_btn",false).localScale = new Vector3(1,0.8f,1);
		placement = Utility.FindTransform(hHelpScreen,"help_header_btn",false).GetComponent<EZScreenPlacement>();
		placement.screenPos.y *= 0.8f;
		placement.PositionOnScreenRecursively(); 
		 
		Utility.FindTransform(hInfoScreen,"Info_header_btn",false).localScale = new Vector3(1,0.8f,1);
		placement = Utility.FindTransform(hInfoScreen,"Info_header_btn",false).GetComponent<EZScreenPlacement>();
		placement.screenPos.y *= 0.8f;
		placement.PositionOnScreenRecursively(); 
		
		
		 
		Utility.FindTransform(hStatisticsScreen,"StatisticsHeader",false).localScale = new Vector3(1,0.8f,1);
		placement = Utility.FindTransform(hStatisticsScreen,"StatisticsHeader",false).GetComponent<EZScreenPlacement>();
		placement.screenPos.y *= 0.8f;
		placement.PositionOnScreenRecursively(); 
		 
		 
		Utility.FindTransform(hSettingsscreen,"setting_header_btn",false).localScale = new Vector3(1,0.8f,1);
		placement = Utility.FindTransform(hSettingsscreen,"setting_header_btn",false).GetComponent<EZScreenPlacement>();
		placement.screenPos.y *= 0.8f;
		placement.PositionOnScreenRecursively();
		  
		Utility.FindTransform(hEquipScreen,"equipscreen_header_btn",false).localScale = new Vector3(1,0.8f,1); 
		 
		placement = Utility.FindTransform(hEquipScreen,"equipscreen_header_btn",false).GetComponent<EZScreenPlacement>();
		placement.screenPos.y *= 0.8f;
		placement.PositionOnScreenRecursively();

		// Start Mission, Next and Back shrink to 80% in x and y. Next is nudged 1 unit left and
		// Back 1 unit right. Only Start Mission also has its y position scaled.
		hStartMission_bt.transform.localScale = new Vector3(0.8f,0.8f,1);
		placement = hStartMission_bt.GetComponent<EZScreenPlacement>();
		placement.screenPos.x -= 1.0f;
		placement.screenPos.y *= 0.8f;
		placement.PositionOnScreenRecursively();
		
		Transform startmission_transform = Utility.FindTransform(hStartMission_bt,"start_mission_button_text",false);
		startmission_transform.localScale = new Vector3(1,0.8f,1);
		placement = startmission_transform.GetComponent<EZScreenPlacement>();
		placement.screenPos.y *= 0.8f;
		placement.PositionOnScreenRecursively();
		 
		hNext_bt.transform.localScale = new Vector3(0.8f,0.8f,1);
		placement = hNext_bt.GetComponent<EZScreenPlacement>();
		placement.screenPos.x -= 1f;
		placement.PositionOnScreenRecursively();
		 
		hBack_bt.transform.localScale = new Vector3(0.8f,0.8f,1);
		placement = hBack_bt.GetComponent<EZScreenPlacement>();
		placement.screenPos.x += 1f;
		placement.PositionOnScreenRecursively();
		
		// For each store tab, the slider bar narrows to 85% width and its y position is scaled by
		// 0.75. Each tab panel's y is scaled by 0.95.
		Transform StorePopUpLeftslider_ptr = Utility.FindTransform(hStorePopUpLeftName_tab2, "slider_bar",false);
		StorePopUpLeftslider_ptr.localScale = new Vector3 (0.85f, 1.0f, 1);
		placement = StorePopUpLeftslider_ptr.GetComponent<EZScreenPlacement>();
		placement.screenPos.y *= 0.75f;
		placement.PositionOnScreenRecursively();
				  
		scrollListItems.renderCamera        = hUIcamera;
		// Each scroll list's viewable height is cut to 85% to match the squashed layout, for
		// example 200 becomes 170. Each list is also given the cached UI camera.
		scrollListItems.viewableArea.y =  scrollListItems.viewableArea.y*0.85f;
		placement = hStorePopUpLeftName_tab2.GetComponent<EZScreenPlacement>();
		placement.screenPos.y *= 0.95f;
		placement.PositionOnScreenRecursively();
				  
		scrollListWeapons.renderCamera        = hUIcamera;
		scrollListWeapons.viewableArea.y =  scrollListWeapons.viewableArea.y*0.85f;
		placement = hStorePopUpLeftName_tab1.GetComponent<EZScreenPlacement>();
		placement.screenPos.y *= 0.95f;
		placement.PositionOnScreenRecursively();
		   
		StorePopUpLeftslider_ptr = Utility.FindTransform(hStorePopUpLeftName_tab1,"slider_bar",false);
		StorePopUpLeftslider_ptr.localScale = new Vector3 (0.85f, 1.0f, 1);
		placement = StorePopUpLeftslider_ptr.GetComponent<EZScreenPlacement>();
		placement.screenPos.y *= 0.75f;
		placement.PositionOnScreenRecursively();
		 
		scrollListPackage.renderCamera       = hUIcamera;
		scrollListPackage.viewableArea.y =  scrollListPackage.viewableArea.y*0.85f;
		placement = hStorePopUpLeftName_tab3.GetComponent<EZScreenPlacement>();
		placement.screenPos.y *= 0.95f;
		placement.PositionOnScreenRecursively();
				  
		StorePopUpLeftslider_ptr = Utility.FindTransform(hStorePopUpLeftName_tab3,"slider_bar",false);
		StorePopUpLeftslider_ptr.localScale = new Vector3 (0.85f, 1.0f, 1);
		placement = StorePopUpLeftslider_ptr.GetComponent<EZScreenPlacement>();
		placement.screenPos.y *= 0.75f;
		placement.PositionOnScreenRecursively();
				  
		scrollListBank.renderCamera        = hUIcamera;
		scrollListBank.viewableArea.y =  scrollListBank.viewableArea.y*0.85f;
		placement = hStorePopUpLeftName_tab4.GetComponent<EZScreenPlacement>();
		placement.screenPos.y *= 0.95f;
		placement.PositionOnScreenRecursively();
		   
		StorePopUpLeftslider_ptr = Utility.FindTransform(hStorePopUpLeftName_tab4,"slider_bar",false);
		StorePopUpLeftslider_ptr.localScale = new Vector3 (0.85f, 1.0f, 1);
		placement = StorePopUpLeftslider_ptr.GetComponent<EZScreenPlacement>();
		placement.screenPos.y *= 0.75f;
		placement.PositionOnScreenRecursively();		
		}
		else if(ResolutionProcessor.resolution_suffix.Equals("1184_720")==true || ResolutionProcessor.resolution_suffix.Equals("1280_752")==true)
		{
		// In this branch the name placement refers to a Transform and the EZScreenPlacement is
		// held in placementScrip. Each branch's locals live only in its own block, so the names do
		// not clash.
		Transform placement;
		EZScreenPlacement placementScrip = null;
		Transform StorePopUpLeftslider_ptr = Utility.FindTransform(hStorePopUpLeftName_tab2, "slider_bar",false);
		// For 1184_720 and 1280_752, the sliders, tab panels and viewable heights are all
		// stretched by 1.12. For example, a height of 200 becomes 224.
		StorePopUpLeftslider_ptr.localScale = new Vector3 (1.12f, 1.0f, 1);
		placementScrip = StorePopUpLeftslider_ptr.GetComponent<EZScreenPlacement>();
		placementScrip.screenPos.y *= 1.12f;
		placementScrip.PositionOnScreenRecursively();
				  
		scrollListItems.renderCamera        = hUIcamera;
		scrollListItems.viewableArea.y =  scrollListItems.viewableArea.y*1.12f;
		placementScrip = hStorePopUpLeftName_tab2.transform.GetComponent<EZScreenPlacement>();
		placementScrip.screenPos.y *= 1.12f;
		placementScrip.PositionOnScreenRecursively();
				  
		scrollListWeapons.renderCamera        = hUIcamera;
		scrollListWeapons.viewableArea.y =  scrollListWeapons.viewableArea.y*1.12f;
		placementScrip = hStorePopUpLeftName_tab1.GetComponent<EZScreenPlacement>();
		placementScrip.screenPos.y *= 1.12f;
		placementScrip.PositionOnScreenRecursively();
							
		placement = Utility.FindTransform(hStorePopUpLeftName_tab1,"slider_bar",false);
		placement.localScale = new Vector3 (1.12f, 1.0f, 1);
		placementScrip = placement.GetComponent<EZScreenPlacement>();
		placementScrip.screenPos.y *= 1.12f;
		placementScrip.PositionOnScreenRecursively();
			
		scrollListPackage.renderCamera       = hUIcamera;
		scrollListPackage.viewableArea.y =  scrollListPackage.viewableArea.y*1.12f;
		placementScrip = hStorePopUpLeftName_tab3.transform.GetComponent<EZScreenPlacement>();
		placementScrip.screenPos.y *= 1.12f;
		placementScrip.PositionOnScreenRecursively();
						
		placement = Utility.FindTransform(hStorePopUpLeftName_tab3,"slider_bar",false);
		placement.localScale = new Vector3 (1.12f, 1.0f, 1);
		placementScrip = placement.GetComponent<EZScreenPlacement>();
		placementScrip.screenPos.y *= 1.12f;
		placementScrip.PositionOnScreenRecursively();
		scrollListBank.renderCamera        = hUIcamera;
		scrollListBank.viewableArea.y =  scrollListBank.viewableArea.y*1.12f;
		placementScrip = hStorePopUpLeftName_tab4.GetComponent<EZScreenPlacement>();
		placementScrip.screenPos.y *= 1.12f;
		placementScrip.PositionOnScreenRecursively();
		  
		placement = Utility.FindTransform(hStorePopUpLeftName_tab4,"slider_bar",false);
		placement.localScale = new Vector3 (1.12f, 1.0f, 1);
		placementScrip = placement.GetComponent<EZScreenPlacement>();
		placementScrip.screenPos.y *= 1.12f;
		placementScrip.PositionOnScreenRecursively();
		// Only the bank list has its pixel dimensions reapplied after the stretch. The int casts
		// drop fractions, so a height of 224.6 becomes 224.
		scrollListBank.SetViewableAreaPixelDimensions(
		hUIcamera,(int)scrollListBank.viewableArea.x,(int)(scrollListBank.viewableArea.y));}
		else if(ResolutionProcessor.resolution_suffix.Equals("1280_800")==true)
		{
					// For 1280_800, the sliders and viewable heights grow by 1.25, while the tab
					// panels' y positions grow by only 1.2.
					EZScreenPlacement placement;
					Transform placementTransform;
					Transform StorePopUpLeftslider_ptr = Utility.FindTransform(hStorePopUpLeftName_tab2, "slider_bar",false);
					StorePopUpLeftslider_ptr.localScale = new Vector3 (1.25f, 1.0f, 1);
					placement = StorePopUpLeftslider_ptr.GetComponent<EZScreenPlacement>();
					placement.screenPos.y *= 1.25f;
					placement.PositionOnScreenRecursively();
				  
					scrollListItems.renderCamera        = hUIcamera;
					scrollListItems.viewableArea.y =  scrollListItems.viewableArea.y*1.25f;
					placement = hStorePopUpLeftName_tab2.GetComponent<EZScreenPlacement>();
					placement.screenPos.y *= 1.2f;
					placement.PositionOnScreenRecursively();
				  
					scrollListWeapons.renderCamera        = hUIcamera;
					scrollListWeapons.viewableArea.y =  scrollListWeapons.viewableArea.y*1.25f;
					placement = hStorePopUpLeftName_tab1.GetComponent<EZScreenPlacement>();
					placement.screenPos.y *= 1.2f;
					placement.PositionOnScreenRecursively();
							
					placementTransform= Utility.FindTransform(hStorePopUpLeftName_tab1,"slider_bar",false);
					placementTransform.localScale = new Vector3 (1.25f, 1.0f, 1);
					placement = placementTransform.GetComponent<EZScreenPlacement>();
					placement.screenPos.y *= 1.25f;
					placement.PositionOnScreenRecursively();
			
					scrollListPackage.renderCamera       = hUIcamera;
					scrollListPackage.viewableArea.y =  scrollListPackage.viewableArea.y*1.25f;
					placement = hStorePopUpLeftName_tab3.GetComponent<EZScreenPlacement>();
					placement.screenPos.y *= 1.2f;
					placement.PositionOnScreenRecursively();
						
					placementTransform = Utility.FindTransform(hStorePopUpLeftName_tab3,"slider_bar",false);
					placementTransform.localScale = new Vector3 (1.25f, 1.0f, 1);
					placement = placementTransform.GetComponent<EZScreenPlacement>();
					placement.screenPos.y *= 1.25f;
					placement.PositionOnScreenRecursively();
				 
					scrollListBank.renderCamera        = hUIcamera;
					scrollListBank.viewableArea.y =  scrollListBank.viewableArea.y*1.25f;
					placement = hStorePopUpLeftName_tab4.GetComponent<EZScreenPlacement>();
					placement.screenPos.y *= 1.2f;
					placement.PositionOnScreenRecursively();
					
					placementTransform = Utility.FindTransform(hStorePopUpLeftName_tab4,"slider_bar",false);
					placementTransform.localScale = new Vector3 (1.25f, 1.0f, 1);
					placement = placementTransform.GetComponent<EZScreenPlacement>();
					placement.screenPos.y *= 1.25f;
					placement.PositionOnScreenRecursively();
		}
		// Init is scheduled with Invoke rather than called directly, so it runs after Start
		// returns instead of inside it.
		Invoke("Init", 0.0f);
		
		GameObject soundgameobject = GameObject.Find("SoundManager");	
			
		// sm is assigned only when a SoundManager object exists in the scene. Otherwise the field
		// keeps its previous value.
		if(soundgameobject)
		{
			sm = (SoundManager) soundgameobject.GetComponent(typeof(SoundManager));
		}
		
				 // PlayerPrefs.GetInt returns 0 for a missing key, so on a first run level 1 is
				 // stored and marked unlocked. A stored 0 is treated the same way.
				 if(PlayerPrefs.GetInt("TR_LVL_UNLOCK")==0)
				 {
				 	PlayerPrefs.SetInt("TR_LVL_UNLOCK",1);
				 	Globals.gLevelsUnlocked = 1;		
				 }
				 else
				 	{
				 		Globals.gLevelsUnlocked = PlayerPrefs.GetInt("TR_LVL_UNLOCK");	
				 	} 
					
					Globals.DEBUG_LOG("MenuController : Start() : Globals.gLevelsUnlocked :" + Globals.gLevelsUnlocked);
				
				// Every weapon whose unlock mission is at or below the unlocked level count is
				// marked with -1. With 3 levels unlocked, a weapon tied to mission 2 becomes -1
				// and one tied to mission 5 is unchanged. Since -1 is always at or below the
				// count, later runs leave it at -1.
				for(int i=0;i<(int)eWeapons.COUNT;i++)
					{
						if(obj_weapon.m_Weapons[i].GetMissionUnlockNo()<=Globals.gLevelsUnlocked)
						obj_weapon.m_Weapons[i].SetMissionUnlockNo(-1);
					}
			
				// The time scale is reset to 1 so the menu runs at normal speed, whatever value it
				// was left at before.
				Time.timeScale=1;
	}
	void OnApplicationPause(bool bPause)
	{
		
		// Pausing and resuming only writes a log entry. No state is saved or restored here.
		Globals.DEBUG_LOG("Here in OnApplicationPause?..............! :"+bPause);
	}
	/// <summary>
	/// Start does not call this method. It subscribes the purchase handler whenever PlayHaven is
	/// enabled, and the badge handler only when Globals.gIsGMGAvailable is also set.
	/// </summary>
	public void InitPlayHaven()
	{
		if(Globals.gPlayheaven==true)
		{
			Globals.DEBUG_LOG("Here in main menu ads display!.");
			PlayHavenManager.instance.OnPurchasePresented += HandlePlayHavenManagerinstanceOnPurchasePresented;
			if(Globals.gIsGMGAvailable)
			{
				PlayHavenManager.instance.OnBadgeUpdate += HandleOnBadgeUpdate;
				// After a badge request is sent, the handler is run at once with the manager's
				// current Badge value. This updates the notification icon before any reply
				// arrives, and polling is started after that.
				int requestid =  PlayHavenManager.instance.BadgeRequest();
				HandleOnBadgeUpdate(requestid,PlayHavenManager.instance.Badge);
				PlayHavenManager.instance.PollForBadgeRequests();
			}
		}
	}
	// PlayHaven's manager outlives the menu: a menu that goes stops listening to it
	void OnDestroy()
	{
		// The removals are guarded by the same flag as the subscriptions. In C#, removing a
		// handler that was never added does nothing, so unsubscribing from OnBadgeUpdate is
		// harmless when GMG was unavailable.
		if(Globals.gPlayheaven==true)
		{
			PlayHavenManager.instance.OnPurchasePresented -= HandlePlayHavenManagerinstanceOnPurchasePresented;
			PlayHavenManager.instance.OnBadgeUpdate -= HandleOnBadgeUpdate;
		}
	}
	/// <summary>
	/// The presented purchase is kept in CurrentPurchaseData before buying starts, because
	/// CompleteVGP later reads it. A second purchase presented before completion replaces the
	/// first.
	/// </summary>
	void HandlePlayHavenManagerinstanceOnPurchasePresented (int requestId, PlayHaven.Purchase purchase)
	{
			Globals.DEBUG_LOG ("requestId :"+requestId);
			Globals.DEBUG_LOG ("MappingArray Length :"+MappingArray.Length);
			Globals.DEBUG_LOG ("purchase receipt : "+purchase.receipt);
			// IsDoingPlayphoneInApp is set before buyProduct, so it is already true when the
			// billing flow starts.
			IsDoingPlayphoneInApp = true;
			CurrentPurchaseData	= purchase;
			buyProduct (purchase.productIdentifier,purchase.quantity);
	}
	
	/// <summary>
	/// The resolution request and the tracking request both use the purchase stored by the
	/// purchase-presented handler. If no purchase has arrived, CurrentPurchaseData holds whatever
	/// value it had before.
	/// </summary>
	void CompleteVGP (PlayHaven.PurchaseResolution resolution)
	{

			Globals.DEBUG_LOG ("======Sending the respone to the playhaven=========");
			Globals.DEBUG_LOG ("identifire : "+CurrentPurchaseData.productIdentifier+"reciept : "+CurrentPurchaseData.receipt);
			PlayHavenManager.instance.ProductPurchaseResolutionRequest (resolution);
			PlayHavenManager.instance.ProductPurchaseTrackingRequest (CurrentPurchaseData,resolution);
	}
	
	void HandleOnBadgeUpdate (int requestId, string badge)
	{
		Globals.DEBUG_LOG("HandleOnBadgeUpdate() ::::: PlayHavenManager.instance.Badge :"+PlayHavenManager.instance.Badge);
		Globals.DEBUG_LOG("HandleOnBadgeUpdate() ::::: badge :"+badge);
		// An empty badge string counts as 0. A non-numeric string makes Convert.ToInt32 throw a
		// FormatException, and a null string gives 0.
		int iBadgeNo=0;
		if(badge != string.Empty)
		iBadgeNo = Convert.ToInt32(badge);
		Globals.DEBUG_LOG ("iBadgeNo :"+iBadgeNo);
		// A positive count shows the icon with the count as its text, for example "3", but only
		// while CurrentPopUp is "MainMenu". On other screens a positive count leaves the icon
		// unchanged. A zero or negative count hides the icon on every screen.
		if(iBadgeNo>0)
		{
			if(CurrentPopUp == "MainMenu")
		 	{
			hNotificationIcon.gameObject.SetActiveRecursively(true);
			SpriteText spriteText = (SpriteText)hNotificationIcon.GetComponentInChildren(typeof(SpriteText));
			spriteText.Text = ""+iBadgeNo;
			Globals.DEBUG_LOG ("badgeNo.Text :"+spriteText.Text);
		 	}
		}
		else
		{
			Globals.DEBUG_LOG("hNotificationIcon :"+hNotificationIcon.gameObject );
			hNotificationIcon.gameObject.SetActiveRecursively(false);
		}
		
		
	}
	void buyProduct (string product_id,int quantity)
	{
		Globals.DEBUG_LOG("Here in buyProduct().......!");
		Globals.DEBUG_LOG ("productID is : = "+product_id);
		// The product id is lowercased before use, so "Gold_Pack" is stored as "gold_pack" in
		// Globals.AndriodpackName.
		string identifire = product_id.ToLower();
		Globals.AndriodpackName = identifire;
		Globals.DEBUG_LOG("**********************************ANDRIOD IN APP "+identifire);
		// A billing-availability check is started before doPurchaseAndriod is called.
		IABAndroid.startCheckBillingAvailableRequest();
		doPurchaseAndriod();
	}
}
