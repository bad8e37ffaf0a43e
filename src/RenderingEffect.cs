/*
 * Shared fade service that ramps the alpha of a PackedSprite or SpriteText over a duration in
 * coroutines it hosts. Only one instance is kept: Awake destroys the game object of any other one,
 * and the instance property finds and caches the survivor on first use. Each fade changes alpha a
 * little every frame, then snaps it to exactly 1 or 0 at the end. A fade stops early if its target
 * is destroyed.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class RenderingEffect : MonoBehaviour {

    static RenderingEffect s_Instance = null;
    public static RenderingEffect instance
    {
        get
        {
            // The lookup is cached, so a scene search happens only while no instance is stored.
            if (s_Instance == null)
            {
                s_Instance = FindObjectOfType(typeof(RenderingEffect)) as RenderingEffect;
            }

            return s_Instance;
        }
    }

    void Awake()
    {
        // The local name hides the static property inside this method, so this array is the result
        // of the scene search.
        RenderingEffect[] instance = FindObjectsOfType(typeof(RenderingEffect)) as RenderingEffect[];

        if (instance != null && instance.Length > 0)
        {
            for (int i = 0; i < instance.Length; i++)
            {
                if (instance[i] != this)
                {
                    Destroy(instance[i].gameObject);
                }
            }
        }

        DontDestroyOnLoad(this);
    }

    void OnApplicationQuit()
    {
        // Clears the cached reference so it is not reused after quit.
        s_Instance = null;
    }

    public void FadeIn(UnityEngine.Object value, float timeFade)
    {
        // Objects of any other type are ignored and start no coroutine.
        if (value is PackedSprite)
        {
            StartCoroutine(FadeInCoroutine((PackedSprite)value, timeFade));
        }
        else if (value is SpriteText)
        {
            StartCoroutine(FadeInCoroutine((SpriteText)value, timeFade));
        }
    }

    IEnumerator FadeInCoroutine(PackedSprite PS, float FadeTime)
    {
        float alphaInitial = PS.Color.a;
		float time = 0;
		
		Color TmpColor;
		while (time <= FadeTime && PS != null)
        {
			time += Time.deltaTime;
			// The fade is linear from the starting alpha. With a starting alpha of 0.4 and
			// FadeTime 2, after 1 second alpha is 0.4 + 0.6 × 0.5 = 0.7.
			float timePercent = time / FadeTime;
			
			TmpColor = PS.Color;
			TmpColor.a = alphaInitial + ((1f - alphaInitial) * timePercent);
			PS.Color = TmpColor;

			yield return null;
		}
		
		// The last frame may overshoot or stop short of 1, so alpha is set to exactly 1 here.
		if(PS != null)
		{
			TmpColor = PS.Color;
			TmpColor.a = 1f;
			PS.Color = TmpColor;
		}
    }

    IEnumerator FadeInCoroutine(SpriteText ST, float timeFade)
    {
        float alphaInitial = ST.Color.a;
        float time = 0;

        Color TmpColor;
		while (time <= timeFade && ST != null)
        {
			time += Time.deltaTime;
			float timePercent = time / timeFade;
			
			TmpColor = ST.Color;
			TmpColor.a = alphaInitial + ((1f - alphaInitial) * timePercent);
			ST.Color = TmpColor;
			
			yield return null;
		}

		if(ST != null)
		{
			TmpColor = ST.Color;
			TmpColor.a = 1f;
			ST.Color = TmpColor;
		}
    }

	/// <summary>
	/// Takes any object and, like FadeIn, ignores types other than the two sprite classes.
	/// </summary>
	public void FadeOut(object value, float timeFade)
    {
        if (value is PackedSprite)
        {
            StartCoroutine(FadeOutCoroutine((PackedSprite)value, timeFade));
        }
        else if (value is SpriteText)
        {
            StartCoroutine(FadeOutCoroutine((SpriteText)value, timeFade));
        }
	}

    IEnumerator FadeOutCoroutine(PackedSprite PS, float timeFade)
    {
        float alphaInitial = PS.Color.a;
        float time = 0;

        Color TmpColor;
		while (time <= timeFade && PS != null)
        {
			time += Time.deltaTime;
			float timePercent = time / timeFade;
			
			TmpColor = PS.Color;
			// Scales down from the starting alpha. From 0.8, halfway through gives 0.8 − 0.8 × 0.5
			// = 0.4.
			TmpColor.a = alphaInitial - (alphaInitial * timePercent);
			PS.Color = TmpColor;

			yield return null;
		}

		if(PS != null)
		{
			TmpColor = PS.Color;
			TmpColor.a = 0f;
			PS.Color = TmpColor;
		}
    }
	
	IEnumerator FadeOutCoroutine(SpriteText ST, float timeFade)
    {
        float alphaInitial = ST.Color.a;
        float time = 0;

        Color TmpColor;
		while (time <= timeFade && ST != null)
        {
			time += Time.deltaTime;
			float timePercent = time / timeFade;
			
			TmpColor = ST.Color;
			TmpColor.a = alphaInitial - (alphaInitial * timePercent);
			ST.Color = TmpColor;
			
			yield return null;
		}

		if(ST != null)
		{
			TmpColor = ST.Color;
			TmpColor.a = 0f;
			ST.Color = TmpColor;
		}
    }
}
