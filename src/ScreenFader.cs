/*
 * Draws a full-screen black texture and a centred logo at one shared alpha. A FADE_OUT fader
 * starts opaque and, after 3 s, fades to clear at m_fadeSpeed per second, then destroys itself.
 * Any other type starts clear, fades in after 0.5 s and, 1 s after becoming opaque, calls EndLevel
 * on the InGameMenuController of the object tagged InGameMenu before destroying itself.
 * ms_FaderActive is true from Start until destruction.
 */
using UnityEngine;

public class ScreenFader : MonoBehaviour
	{
	public Texture m_blackTexture;
	public Texture m_logoTexture;
	public eFadeType m_fadeType = eFadeType.FADE_OUT;
	private float m_alpha = 1.0f;
	public float m_fadeSpeed = 1.0f;
	private Transform hInGameMenuController;
	private bool m_fadeEnabled;
	private bool m_fadeComplete;
	public static bool ms_FaderActive=false; 
	// Use this for initialization
	void Start ()
		{
		ms_FaderActive=true;
	   m_fadeEnabled = false;
		if(m_fadeType == eFadeType.FADE_OUT){
			m_alpha = 1.0f;
			Invoke("StartFade",3);
			
			}
		else{
			m_alpha = 0.0f;
			Invoke("StartFade",0.5f);
			}
		}
	
	void OnDestroy()
	{
		ms_FaderActive=false;
	}	
	private void StartFade()
		{
		// The tagged menu object must exist when the fade starts, because FadeInLevelEnd uses this
		// cached transform.
		hInGameMenuController = GameObject.FindGameObjectWithTag("InGameMenu").transform;
		m_fadeEnabled = true;
		}
	
	// Update is called once per frame
	void Update ()
		{
		if(!m_fadeEnabled) return;
		if(m_fadeType == eFadeType.FADE_OUT ){
			m_alpha -= Time.deltaTime * m_fadeSpeed;
			if(m_alpha <= 0.0f)
				{
				m_alpha = 0.0f;
				if(!m_fadeComplete){
					m_fadeComplete = true;
					Destroy(this.gameObject);
					}
				} 
			 
			}
		else
			{
			m_alpha += Time.deltaTime * m_fadeSpeed;
			if(m_alpha>=1.0f)
				{
				if(!m_fadeComplete){
					m_fadeComplete = true;
					Invoke("FadeInLevelEnd",1);
				}
				m_alpha =1.0f;
				}
			}
		}
	
	void FadeInLevelEnd()
		{
		m_fadeComplete = true;	
		hInGameMenuController.GetComponent<InGameMenuController>().EndLevel();
		Destroy(this.gameObject);
		}
	
	void OnGUI()
		{
		// The fade and its Invoke delays run on scaled time, so a lowered time scale would slow or
		// freeze them; it is raised back to 1 on every GUI pass.
		if(Time.timeScale<1)
		    Time.timeScale=1;
		GUI.color = new Color(1.0f,1.0f,1.0f,m_alpha);
		GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),m_blackTexture);
		
		Vector2 tTextSize = new Vector2(m_logoTexture.width,m_logoTexture.height);
		Vector2 tDrawOffset = tTextSize * 0.5f;
		Vector2 tScreenCenter = new Vector2(Screen.width * 0.5f,Screen.height * 0.5f);
		float tExtraXOffset=40;
		if(ResolutionProcessor.resolution_suffix.Contains("480_"))
			tExtraXOffset=20.5f;
		
		
		GUI.color = new Color(1.0f,1.0f,1.0f,m_alpha);
		GUI.DrawTexture( new Rect( tScreenCenter.x - tDrawOffset.x + tExtraXOffset, tScreenCenter.y - tDrawOffset.y , tTextSize.x , tTextSize.y ) , m_logoTexture);
		
		}
	}
