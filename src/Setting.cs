/*
 * Stores player settings as static properties that read and write PlayerPrefs on every access.
 * Music, effects and controller default to 1, and language defaults to 0. OnEffectAudio is a plain
 * static field that is not saved and starts false. Mng_BGM plays music only when BGMState is 1.
 */
using UnityEngine;

public class Setting : MonoBehaviour 
{
    public static bool OnEffectAudio;

    public static int BGMState
    {
        get
        {
			return PlayerPrefs.GetInt("BGMState", 1);
        }
        set
        {
			PlayerPrefs.SetInt("BGMState", value);
        }
    }

    public static int EffectAudioState
    {
        get
        {
			return PlayerPrefs.GetInt("EffectAudioState", 1);
        }
        set
        {
			PlayerPrefs.SetInt("EffectAudioState", value);
        }
    }

    public static int Controller
    {
        get
        {
			return PlayerPrefs.GetInt("Controller", 1);
        }
        set
        {
			PlayerPrefs.SetInt("Controller", value);
        }
    }

	public static int LanguageState
    {
        get
        {
			return PlayerPrefs.GetInt("LanguageState", 0);
        }
        set
        {
			PlayerPrefs.SetInt("LanguageState", value);
        }
    }

}
