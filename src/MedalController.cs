/*
 * Builds the medal objects for one level from scene placeholders and that level's medal group. It
 * turns on the medals a finished level earns and shows their textures in an immediate-mode GUI
 * window. AddMedalsForLevels must run first: it fills the medals list that CheckAndShowMedals
 * indexes by medal number and medal_windowFunction draws from. CheckAndShowMedals turns a score
 * into a star count and maps each star to a medal number through GetMedalNumer. It also raises the
 * static medalsCount, which bounds the drawing. The bootstrapper and stopUpdate fields are shared
 * between that call and the OnGUI path, which advances bootstrapper once per window pass.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class MedalController : MonoBehaviour{
	
	static public bool firstTIme = true;
	static public bool fromMainMenuItself = false;
	bool showMedal = false;
	
	/// <summary>
	/// Static, so every instance shares one count; OnEnable zeroes it and CheckAndShowMedals adds
	/// one per medal it activates.
	/// </summary>
	public static int  medalsCount = 0;
	
	/// <summary>
	/// Positions 0-9 hold copies of placeholders md_1 to md_10, with null where a placeholder is
	/// missing. Later positions hold copies of the level group's children, so medal number n lives
	/// at position n-1.
	/// </summary>
	private List<GameObject> medals = new List<GameObject>();
	/// <summary>
	/// 1-based cursor into medals for the GUI window; CheckAndShowMedals resets it to 1 and each
	/// window pass advances it.
	/// </summary>
	private int bootstrapper = 1; 
	private bool stopUpdate = false;
	
	/// <summary>
	/// Keys are medal positions already counted into Utility.MedalCount, so activating the same
	/// medal again does not count it twice while this component lives.
	/// </summary>
	private Hashtable medalTakenHash = new Hashtable();
	private GameObject obj_DragonCam=null;	
	void Start () {
		
	}
	
	void OnGUI()
	{
		medal_popup();
	}
	void OnEnable(){
		medalsCount = 0;
	}
	/// <summary>
	/// Looks the camera up only while the cached reference is null, then reparents every entry of
	/// medals under it; once found, later calls do nothing.
	/// </summary>
	public void findDragonCam(){
		if(obj_DragonCam==null){
			obj_DragonCam = GameObject.Find("Dragon_Time_Cam");
			foreach(GameObject openMedal in medals){				
				openMedal.transform.parent = obj_DragonCam.transform;
			}	
		}
	}
	public void AddMedalsForLevels(int levelNumber){
		// Destroys the previous level's medal copies before rebuilding, so the list never mixes
		// two levels.
		foreach(GameObject closemedal in medals){
			GameObject.Destroy(closemedal);
		}
		medals.Clear();
		
		string medalsTobeCreated="";
		
		// Levels 0 to 8 each name one medal group; any other value maps to no group name.
		switch(levelNumber){
		case 0:
			medalsTobeCreated = "Medals_1";
			break;
		case 1:
			medalsTobeCreated = "Medals_1_1 Variant";
			break;
		case 2:
			medalsTobeCreated = "Medals_2";
			break;
		case 3:
			medalsTobeCreated = "Medals_3";
			break;
		case 4:
			medalsTobeCreated = "Medals_4";
			break;
		case 5:
			medalsTobeCreated = "Medals_5";
			break;
		case 6:
			medalsTobeCreated = "Medals_6";
			break;
		case 7:
			medalsTobeCreated = "Medals_7";
			break;
		case 8:
			medalsTobeCreated = "Medals_8";
			break;
		}
		GameObject medalObj = GameObject.Find(medalsTobeCreated);		
		if(medalObj != null){
			int i=0;
			while(i<10){	
				GameObject tempMedalPlacehodler = GameObject.Find("md_"+(i+1));
				// A null entry is added for a missing placeholder so that position i still matches
				// md_(i+1).
				if(tempMedalPlacehodler == null){
					medals.Add(null);
					i++;
					continue;
				}
				GameObject tgo_OpenMedal = new GameObject("Open_md_"+(i+1));					
				tgo_OpenMedal.transform.position = tempMedalPlacehodler.transform.position;
				// Copies get a fixed 90-degree X rotation instead of the placeholder's own
				// rotation.
				tgo_OpenMedal.transform.rotation = Quaternion.Euler(new Vector3(90,0,0));				
				tgo_OpenMedal.transform.localScale = tempMedalPlacehodler.transform.localScale;
				tgo_OpenMedal.transform.parent = tempMedalPlacehodler.transform.parent;				
				
				MeshFilter opMf = tgo_OpenMedal.AddComponent(typeof(MeshFilter)) as MeshFilter ;
				MeshFilter closemf =GameObject.Find("md_"+(i+1)).GetComponent<MeshFilter>();
				opMf.mesh = closemf.mesh;
				
				MeshRenderer opMr = tgo_OpenMedal.AddComponent(typeof(MeshRenderer)) as MeshRenderer;
				MeshRenderer closemr= GameObject.Find("md_"+(i+1)).GetComponent<MeshRenderer>();
				opMr.material = closemr.material;
				
				if(Utility.initial_config.AntiAliasingEnabled){
					opMr.material = closemr.material;
				}
				
				// Built inactive; CheckAndShowMedals turns on only the earned ones.
				tgo_OpenMedal.SetActiveRecursively(false);
				medals.Add(tgo_OpenMedal);	
				
				if(tempMedalPlacehodler != null){
					GameObject.Destroy(tempMedalPlacehodler.gameObject);
				}
				i++;
			}	
			i=-1;
			// Group children are appended after the ten placeholder slots, e.g. the first child
			// lands at position 10, medal number 11.
			foreach(Transform child in medalObj.transform)
			{
				GameObject goMedal = new GameObject(child.name);
				
				goMedal.transform.position = child.position;
				goMedal.transform.rotation = child.rotation;				
				goMedal.transform.localScale = child.localScale;
				goMedal.transform.parent = child.parent;
				goMedal.layer = child.gameObject.layer;
				MeshFilter mf = goMedal.AddComponent(typeof(MeshFilter)) as MeshFilter ;
				MeshFilter childmf = child.GetComponent<MeshFilter>();
				mf.mesh = childmf.mesh;
				
				MeshRenderer mr = goMedal.AddComponent(typeof(MeshRenderer)) as MeshRenderer;
				MeshRenderer childmr =child.GetComponent<MeshRenderer>();
				mr.material = childmr.material;	
				
				
				
				
				goMedal.SetActiveRecursively(false);
				medals.Add(goMedal);
				i++;
			}
			
			
			
		}
		
	}
	
	   
	int countmedal=0;
	int counttimeout=0;
	private int maxscoretointeger(Globals.MAX_MEDAL_SCORE scoretype){
		int maxvalue = 0;
		switch (scoretype){
			case Globals.MAX_MEDAL_SCORE.THREE_STAR_SCORE:
				maxvalue =  90;
				break;
			case Globals.MAX_MEDAL_SCORE.TWO_STAR_SCORE:
				maxvalue =  65;
				break;
			case Globals.MAX_MEDAL_SCORE.ONE_STAR_SCORE:
				maxvalue =  30;
				break;
		}
		return maxvalue;
	}
	/// <summary>
	/// Example: a score in the two-star band gives counter 2, so the medals for star 1 and star 2
	/// are looked up and activated where their slot is not null.
	/// </summary>
	public void CheckAndShowMedals(int iLeveNumber,int score,int time){
		int counter = GetStarNumbers(score);
		
		for(int i=0;i<counter;i++){
			int medalNumber = GetMedalNumer(iLeveNumber,i+1,time);	
			if(medals[medalNumber-1] != null)
            {
				medals[medalNumber-1].SetActiveRecursively(true);
				medalsCount++;
				// Counting into Utility.MedalCount happens only while stopUpdate is false. A
				// window pass with bootstrapper at 1 or below sets it, and the end of this method
				// clears it.
				if(!stopUpdate){
					if(!medalTakenHash.ContainsKey((medalNumber-1))){
						Utility.MedalCount[Globals.gCurrentFantasyLevelNumber-1]++;	
						medalTakenHash.Add((medalNumber-1),(medalNumber-1));
					}					
				}
            }
		}
		bootstrapper =1;
		stopUpdate=false;
		// The body runs only when medalsCount is at least 1, so showMedal becomes true exactly
		// when some medal has been activated.
		for(int b = bootstrapper; b <= MedalController.medalsCount; b++){
			showMedal = true;
		}
	}
	
	/// <summary>
	/// Returns levelNumber*10 plus an offset chosen by star and by the level's time rating
	/// (ground_mission_time when time is 0 or less, else max_mission_time). Example: level 2, star
	/// 1, time 30, rating THREE_STAR_SCORE gives 2*10+4 = 24, read at position 23. Star 3 and
	/// unmatched cases give levelNumber*10+10.
	/// </summary>
	int GetMedalNumer(int levelNumber,int medalStarnumber,int time){		
		Globals.MAX_MEDAL_SCORE getStarforTimeScore;
		if(time <= 0){
			getStarforTimeScore =  Globals.ground_mission_time[levelNumber];
		}
		else{
			getStarforTimeScore =  Globals.max_mission_time[levelNumber];
		}
	
		int medalNumber =((levelNumber)*10)+ 10;
		
		if(medalStarnumber == 1){
			if(time <= 0){
				medalNumber = ((levelNumber)*10) + 5;
			}
			else{
				if(getStarforTimeScore == Globals.MAX_MEDAL_SCORE.ONE_STAR_SCORE){
					medalNumber = ((levelNumber)*10) + 10;
				}	
				else if(getStarforTimeScore == Globals.MAX_MEDAL_SCORE.TWO_STAR_SCORE){
					medalNumber = ((levelNumber)*10) + 10;
				}	
				else if(getStarforTimeScore == Globals.MAX_MEDAL_SCORE.THREE_STAR_SCORE){
					medalNumber = ((levelNumber)*10) + 4;
				}	
			}		
		}
		else if(medalStarnumber == 2){
			if(time <= 0){
				medalNumber = ((levelNumber)*10) + 10;
			}
			else{
				if(getStarforTimeScore == Globals.MAX_MEDAL_SCORE.TWO_STAR_SCORE){
					medalNumber = ((levelNumber)*10) + 8;
				}	
				else if(getStarforTimeScore == Globals.MAX_MEDAL_SCORE.THREE_STAR_SCORE){
					medalNumber = ((levelNumber)*10) + 1;
				}	
				
			}
			
		}
		else if(medalStarnumber ==3){
				medalNumber = ((levelNumber)*10) + 10;
		}
		return medalNumber;
	}
	
	/// <summary>
	/// The enum's underlying values act as thresholds: below ONE_STAR_SCORE gives 0, then 1, 2, or
	/// 3 at or above THREE_STAR_SCORE. The bands rely on those three values ascending.
	/// </summary>
	int GetStarNumbers(int val){
		if(val >= (int)Globals.MAX_MEDAL_SCORE.ONE_STAR_SCORE){
			if(val <  (int)Globals.MAX_MEDAL_SCORE.TWO_STAR_SCORE){
				return 1;
				
			}
			else if(val <  (int)Globals.MAX_MEDAL_SCORE.THREE_STAR_SCORE){
				return 2;				
			}
		    else{
				return 3;
			}			
		}
		
		return 0;
	}
	
	Rect medalGuiWindow = new Rect(110.0f, 10f, 120.0f, 144.0f);
	private void medal_popup () 
    {
		// Skips drawing once a pass has set stopUpdate while the cursor is still at the first
		// medal.
		if(stopUpdate && bootstrapper  <= 1){
			return;
		}		
			GUI.depth = 0;		
			GUI.skin = Resources.Load("MenuSkins/HelpScreenSkin",typeof(GUISkin)) as GUISkin;
			// GUI.Window returns the window rect after any drag, so it is stored back for the next
			// pass.
			medalGuiWindow = GUI.Window(1,medalGuiWindow,medal_windowFunction,"");		
    }
	
	void medal_windowFunction(int windowID){
		
		if(bootstrapper <= 1){
			stopUpdate=true;
		}
		// Past the last activated medal nothing is drawn and the cursor stays put.
		if(bootstrapper > MedalController.medalsCount){
			
			GUI.Window(1,medalGuiWindow,medal_windowFunction,"");
			return;
		}
		// Draws the _Base texture of the entry at the cursor, then advances the cursor so the next
		// pass draws the following entry.
		GUI.DrawTexture(new Rect(0,0,100,100),medals[bootstrapper-1].renderer.material.GetTexture ("_Base"));
		bootstrapper++;
	}
	
	
}
