/*
 * Survives scene changes and writes PlayerPrefs to disk when the application quits.
 */
using UnityEngine;

public class SaveCaller : MonoBehaviour
{
	void Start()
	{
		DontDestroyOnLoad(gameObject);
	}

	void OnApplicationQuit()
	{
		PlayerPrefs.Save();
	}
	
}
