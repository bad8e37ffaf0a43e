/*
 * Loading-screen animation that survives scene loads. Start scales the background and the Piranha
 * sprite by screen height over BGSize.y, then slides the background linearly between two mirrored
 * x positions and shrinks the sprite to MinSizeOfPiranha.
 */
using UnityEngine;

public class AnimationInPreloading : MonoBehaviour {

	public GameObject BG;
	public Vector2 BGSize;
	public float AnimTimeOfBG;

	public GameObject Piranha;
	public float PiranhaHeight;
	public float MinSizeOfPiranha;
	public float AnimTimeOfPiranha;

	void Awake () {
		DontDestroyOnLoad(this);
	}

	void Start () {

		//match to screen rate
		float TmpRate = Screen.height / BGSize.y;
		BG.transform.localScale *= TmpRate; //resize
		Piranha.transform.localScale *= TmpRate; //resize
		MinSizeOfPiranha *= TmpRate;

		// Example: screen width 960 and a scaled background width 2000 give XPos = -480 + 1000 =
		// 520, and the path runs from 520 to -520.
		float XPos = (Screen.width * -0.5f) + (BGSize.x * TmpRate * 0.5f);

		Vector3[] PathNodes = new Vector3[2];
		PathNodes[0] = BG.transform.position;
		PathNodes[1] = BG.transform.position;
		PathNodes[0].x = XPos;
		PathNodes[1].x = -XPos;

		BG.transform.position = PathNodes[0];

		iTween.MoveTo(BG, iTween.Hash("path", PathNodes, "time", AnimTimeOfBG, "easetype", "linear", "orienttopath", false));
		iTween.ScaleTo (Piranha, iTween.Hash ("scale", Vector3.one * MinSizeOfPiranha, "time", AnimTimeOfPiranha, "easeType", "linear"));
	}
}
