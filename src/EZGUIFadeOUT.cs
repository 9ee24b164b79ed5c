/*
 * Fades the color of a SpriteText and/or UIButton on this object and then deactivates it. Update
 * moves factor each frame and writes it into RGB when bGlowColor is set and into alpha when
 * bGlowAlpha is set.
 */
using UnityEngine;

public class EZGUIFadeOUT : MonoBehaviour
{
	private SpriteText compSpriteTxt;
	private UIButton buttonComp;
	
	public bool EnableDeltaTime = true;
	public bool bGlowColor = true;
	public bool bGlowAlpha= false;
	
	bool enableFading = true;
	public float duration = 2.0f;
	
	float factor = 1.0f;
	float max_val = 1.0f;
	float min_val = 0.1f;
	
	// Use this for initialization
	void Start ()
	{
		compSpriteTxt = GetComponent<SpriteText>();
		if (compSpriteTxt != null)
		{
			max_val = 1.0f;
			min_val = 0.1f;
		}
		buttonComp = GetComponent<UIButton>();
		if (buttonComp != null)
		{
			max_val = 1.0f;
			min_val = 0.1f;
		}
	}
	
	
	Color c;
	void Update()
	{				
		// Since factor starts at max_val, the first rise ends this phase at once and factor only
		// falls after that. With duration 2 and the fixed 0.033 step, factor goes from 1.066 down
		// to 0.1 or below in 15 frames.
		if(enableFading == true)
		{
			if(EnableDeltaTime == true)
				factor += duration * Time.deltaTime;
			else
				factor += duration * 0.033f;
			
			if(factor >= max_val)
				enableFading = false;
		}
		else
		{
			if(EnableDeltaTime == true)
				factor -= duration * Time.deltaTime;
			else
				factor -= duration * 0.033f;
			
			if(factor <= min_val)
			{
				factor = 1.0f;
				enableFading = false;
				
				gameObject.SetActiveRecursively(false);
			}
		}
		
		if(compSpriteTxt != null)
		{
			c = compSpriteTxt.color;
			
			if(bGlowColor == true)
			{
				c.r = factor;
				c.g = factor;
				c.b = factor;
			}
			
			if(bGlowAlpha == true)
				c.a = factor;
			
			compSpriteTxt.SetColor(c);
		}
		
		if(buttonComp != null)
		{
			c = buttonComp.color;
			
			if(bGlowColor == true)
			{
				c.r = factor;
				c.g = factor;
				c.b = factor;
			}
			
			if(bGlowAlpha == true)
				c.a = factor;
			
			buttonComp.SetColor(c);
		}
	}
}
