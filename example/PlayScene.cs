// The scene "3_Play" as the scene file holds it, and the prefab setups of the round's prefabs.
using UnityEngine;

public static class PlayScene
{
	public static void Build()
	{
	}

	public static void RegisterPrefabs()
	{
	}
}
