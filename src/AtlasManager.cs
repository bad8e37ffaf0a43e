/*
 * Points each listed material's main texture at its Texture_HD when the screen is wider than 800
 * pixels, otherwise at its Texture_SD, once at startup.
 */
using UnityEngine;

public class AtlasManager : MonoBehaviour 
{
	public TextureHDSD[] textures;

	bool OnHD = false;

	void Start () 
	{
		// A width of exactly 800 still picks Texture_SD.
		if (Screen.width <= 800)
		{
			OnHD = false;
		} 
		else 
		{
			OnHD = true;
		}

		if (OnHD) 
		{
			for (int i = 0; i < textures.Length; i++) 
			{
				textures [i].Mt.mainTexture = textures [i].Texture_HD;
			}
		}

		else
		{
			for (int i = 0; i < textures.Length; i++) 
			{
				textures [i].Mt.mainTexture = textures [i].Texture_SD;
			}
		}
	}

}

[System.Serializable]
public class TextureHDSD
{
	public Material Mt;
	public Texture2D Texture_HD;
	public Texture2D Texture_SD;
}
