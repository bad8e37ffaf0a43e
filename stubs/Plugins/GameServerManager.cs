// Stand-in for the game server bridge (GameServerManager): daily active users are counted here and logged.
using UnityEngine;

public class GameServerManager {
	static GameServerManager s_Instance;

	public int DAUCount;

	public static GameServerManager Instance {
		get {
			if(s_Instance == null)
				s_Instance = new GameServerManager();
			return s_Instance;
		}
	}

	public void CountDAU() {
		DAUCount++;
		Debug.Log("GameServerManager.CountDAU " + DAUCount);
	}
}
