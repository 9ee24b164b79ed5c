using System;
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;

/// <summary>
/// Colour transitions in script.
/// </summary>
public class FunColors : MonoBehaviour
{
    /// <summary>
    /// First of two colours to transition between
    /// </summary>
    private Color startColor1;
    /// <summary>
    /// First of two colours to transition between
    /// </summary>
    private Color endColor1;
    
    /// <summary>
    /// Second of two colours to transition between
    /// </summary>
    private Color startColor2;
    /// <summary>
    /// Second of two colours to transition between
    /// </summary>
    private Color endColor2;
    
    /// <summary>
    /// List of colours and their order of transition
    /// </summary>
    public Color[] colors1;
    /// <summary>
    /// List of colours and their order of transition
    /// </summary>
    public Color[] colors2;
    
    /// <summary>
    /// Sets of renderers. Each renderer in a set, the same colour is set
    /// </summary>
    public Renderer[] renderers1;
    /// <summary>
    /// Sets of renderers. Each renderer in a set, the same colour is set
    /// </summary>
    public Renderer[] renderers2;
    
    /// <summary>
    /// How quickly a transition takes
    /// </summary>
    public float fadeTime;
    /// <summary>
    /// Minimum time between start of a transition
    /// </summary>
    public float baseTransitionTime;
    /// <summary>
    /// Maximum time between start of a transition
    /// The system randomises transition times by a value in the range:
    /// baseTransitionTime + (Random.value * transitionTimeVariance);
    /// </summary>
    public float transitionTimeVariance;
    
    /// <summary>
    /// Current transition being described.
    /// </summary>
    private int i;

    /// <summary>
    /// When should the next transition happen?
    /// </summary>
    private float nextTransition;
    
	
	// Use this for initialization
	void Start ()
	{
        // Each colour array needs at least two entries. colors2 needs at least as many as colors1,
        // because both are indexed by i, which wraps on colors1.Length.
        startColor1 = colors1[0];
        startColor2 = colors2[0];
        endColor1 = colors1[1];
        endColor2 = colors2[1];
        i = 1;

        nextTransition = Time.time + baseTransitionTime + (Random.value * transitionTimeVariance);
	}

    private void Update()
    {
        foreach (var rend1 in renderers1)
        {
            // Before nextTransition the factor is negative and Color.Lerp clamps it to the start
            // colour. After that it fades over fadeTime. Example: nextTransition 10, fadeTime 2,
            // time 11 gives a factor of 0.5.
            rend1.material.SetColor("_Color", Color.Lerp(startColor1, endColor1, ((Time.time - nextTransition) / fadeTime)));
        }

        foreach (var rend2 in renderers2)
        {
            rend2.material.SetColor("_Color", Color.Lerp(startColor2, endColor2, ((Time.time - nextTransition) / fadeTime)));
        }

        if (Time.time > nextTransition + fadeTime)
        {

            // The new start is the colour just faded to, so the next fade begins with no jump.
            startColor1 = colors1[i];
            startColor2 = colors2[i];

            i++;
            if (i >= colors1.Length)
            {
                // Wraps so the colours cycle from the last back to the first.
                i = 0;
            }

            endColor1 = colors1[i];
            endColor2 = colors2[i];

            nextTransition = Time.time + baseTransitionTime + (Random.value * transitionTimeVariance);
        }
    }
}
