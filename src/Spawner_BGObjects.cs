/*
 * While Mng_Timer.OnTimer is set, adds up fixed-step time and, once it reaches a random 15 to 60
 * second interval, spawns background prefabs at a random background-edge position. Each spawn
 * draws a new interval.
 */
using UnityEngine;

public class Spawner_BGObjects : MonoBehaviour
{
	#region normal variables
	private float DeltaTime;
	private float SpawnTime;
	#endregion

	// Use this for initialization
	void Start ()
	{
		SpawnTime = GetIntervalTimeOfSpawnBGObject ();//BGObject가 처음 생성까지 걸리는 시간
	}

	void FixedUpdate ()
	{
		if (Mng_Timer.OnTimer == false)
		{
			return;
		}

		DeltaTime += Time.deltaTime;

		if (DeltaTime >= SpawnTime) 
		{
			// Reset to zero rather than reduced, so time past the interval is dropped.
			DeltaTime = 0f;

			int Count = 1;
			// About one timed spawn in ten places two objects.
			if (Random.Range (0.0f, 1.0f) < 0.1f) 
			{
				Count += 1;
			}

			for (int i = 0; i < Count; i++) 
			{
				SpawnBGObject ();
			}
		}
	}

	void SpawnBGObject ()
	{
		string PrefabPath = "Prefabs/Play/BGObjects/";

		// The integer Random.Range leaves out its upper bound, so only 0 or 1 come up, one for
		// each prefab.
		int RndType = Random.Range (0, 2);

		switch (RndType) 
		{
			case 0:
				PrefabPath += "BGObjects_Shark";
				break;

			case 1:
				PrefabPath += "BGObjects_Whale";
				break;
		}

		Instantiate(Resources.Load(PrefabPath), Mng_BG.GetRandomPosAtBackGroundEdge(1.4f), Quaternion.identity);

		SpawnTime = GetIntervalTimeOfSpawnBGObject ();
	}

	float GetIntervalTimeOfSpawnBGObject ()
	{
		return Random.Range (15f, 60f);
	}
}
