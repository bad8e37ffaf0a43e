// The scene "2_MainMenu" as the scene file holds it, and the prefab setups of the menu's prefabs.
using UnityEngine;

public static class MainMenuScene
{
	public static void Build()
	{
	}

	public static void RegisterPrefabs()
	{
	}
}
