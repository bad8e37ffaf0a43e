/*
 * Plays the opening Ready/Start intro, then starts play. Start zooms the camera, hides all four
 * sprites at zero alpha and schedules the intro four seconds later. From there Update runs a state
 * machine: 1 shrinks Ready to scale 1, 2 squashes it flat, 3 shrinks Start, and 4 squashes Start
 * and destroys this object. State 0 idles while Invoke timers bring on the next step. When Start
 * reaches full size, the spawner, control, BGM and GameManager found earlier are started.
 */
using UnityEngine;

public class ReadyGo : MonoBehaviour 
{
	public PackedSprite PS_Ready;
	public PackedSprite PS_Start;
	public PackedSprite PS_ReadyBling;
	public PackedSprite PS_StartBling;

	public float RateOfStartingSize;		// 시작시 크기
	private float RateOfTargetSize;			// 목표 크기

	public float AnimSpeed;					// 움직임의 속도

	private int State;

	private Spawner_Enemies SpawnerEnemies;
	private Mng_Control MngControl;

	private Mng_BGM TmpBGM;

	void Start () 
	{
		if (CameraController.instance != null) 
		{
			CameraController.instance.ZoomIn (0.3f, 3.0f, 3.0f, true);
		}

		// Zero alpha, so the first FadeIn on each sprite starts from invisible.
		Color ColorZero = new Color (255, 255, 255, 0);

		// init
		PS_Ready.Color = ColorZero;
		PS_ReadyBling.Color = ColorZero;
		PS_Start.Color = ColorZero;
		PS_StartBling.Color = ColorZero;

		PS_Ready.Hide (true);
		PS_ReadyBling.Hide (true);
		PS_Start.Hide (true);
		PS_StartBling.Hide (true);

		Invoke ("StartAnim", 4f);
	}

	void StartAnim()
	{
		AppearReady ();
	}

	void AppearReady()
	{
		FrequentFunction.PlayOneShotAudio ("Audios/Play/Effects/Ready");

		PS_Ready.Hide (false);

		// With RateOfStartingSize 3 and a scaled AnimSpeed of 4, the shrink in Update takes (3 -
		// 1) / 4 = 0.5 seconds.
		RateOfTargetSize = RateOfStartingSize;
		PS_Ready.transform.localScale = Vector3.one * RateOfTargetSize;
		// This multiplication runs on every call, and the scaled speed is reused for the Start
		// word and both squash phases.
		AnimSpeed *= AManager.instance.ScreenRate;
		RenderingEffect.instance.FadeIn (PS_Ready, 1f);

		State = 1;
	}

	void DisappearReady()
	{
		RenderingEffect.instance.FadeOut (PS_Ready, 1f);

		State = 2;		

		// Looked up here so they are ready before state 3 ends; any that is not found stays null
		// and is skipped when play starts.
		SpawnerEnemies = FindObjectOfType (typeof(Spawner_Enemies)) as Spawner_Enemies;
		MngControl = FindObjectOfType (typeof(Mng_Control)) as Mng_Control;
		TmpBGM = FindObjectOfType (typeof(Mng_BGM)) as Mng_BGM;
	}

	void DisappearReadyBling()
	{
		RenderingEffect.instance.FadeOut (PS_ReadyBling, 0.3f);
	}

	void AppearStart ()
	{
		PS_Start.Hide (false);

		RateOfTargetSize = RateOfStartingSize;
		PS_Start.transform.localScale = Vector3.one * RateOfTargetSize;
		RenderingEffect.instance.FadeIn (PS_Start, 1f);

		State = 3;
	}

	void DisappearStart ()
	{
		// Parented to Start so the bling takes on Start's scale while it flattens.
		PS_StartBling.transform.parent = PS_Start.transform;
		RenderingEffect.instance.FadeOut (PS_StartBling, 0.3f);
		RenderingEffect.instance.FadeOut (PS_Start, 1f);

		State = 4;
	}

	// Update is called once per frame
	void Update () 
	{
		if (State == 0) 
		{
			return;
		}

		if (State == 1) 
		{
			RateOfTargetSize -= Time.deltaTime * AnimSpeed;

			// Clamped to 1 so the sprite ends at exactly its normal scale before the bling and the
			// timed exit.
			if (RateOfTargetSize <= 1)
			{
				RateOfTargetSize = 1;
				State = 0;

				PS_ReadyBling.Hide (false);
				RenderingEffect.instance.FadeIn (PS_ReadyBling, 0.3f);

				Invoke ("DisappearReadyBling", 0.4f);
				Invoke ("DisappearReady", 1f);
			}

			PS_Ready.transform.localScale = Vector3.one * RateOfTargetSize;
		}

		else if (State == 2)
		{
			Vector3 TmpSize = PS_Ready.transform.localScale;
			// X grows while Y shrinks at the same rate, so the word flattens out; AppearStart then
			// moves the state to 3, so it runs once.
			PS_Ready.transform.localScale = new Vector3 (TmpSize.x + Time.deltaTime * AnimSpeed, TmpSize.y - Time.deltaTime * AnimSpeed, 1);

			if (PS_Ready.transform.localScale.y <= 0.0f)
			{
				PS_Ready.Hide (true);
				PS_ReadyBling.Hide (true);

				AppearStart ();
			}
		}

		else if (State == 3)
		{
			RateOfTargetSize -= Time.deltaTime * AnimSpeed;

			if (RateOfTargetSize <= 1)
			{
				RateOfTargetSize = 1;
				State = 0;

				//선택한 스테이지 나타남
				if (SpawnerEnemies != null) 
				{
					SpawnerEnemies.StartSpawn ();
				}

				if (MngControl != null) 
				{
					MngControl.SetActive (true);
				}

				if (TmpBGM != null)
				{
					TmpBGM.TurnOnPlayBGM ();
				}

				GameManager gm = FindObjectOfType (typeof(GameManager)) as GameManager;
				if (gm != null) 
				{
					gm.StartGame ();
				}

				FrequentFunction.PlayOneShotAudio ("Audios/Play/Effects/Fight");

				PS_StartBling.Hide (false);
				RenderingEffect.instance.FadeIn (PS_StartBling, 0.3f);

				Invoke ("DisappearStart", 0.75f);
			}

			PS_Start.transform.localScale = Vector3.one * RateOfTargetSize;
		}

		else if (State == 4)
		{
			Vector3 TmpSize = PS_Start.transform.localScale;
			float TmpHeight = TmpSize.y - Time.deltaTime * AnimSpeed;

			// Y is held at 0 so the destroy check below fires on the frame it gets there.
			if (TmpHeight <= 0.0f) 
			{
				TmpHeight = 0.0f;
			}

			PS_Start.transform.localScale = new Vector3(TmpSize.x + Time.deltaTime * AnimSpeed, TmpHeight, 1);

			if (PS_Start.transform.localScale.y <= 0.0f)
			{
				Destroy (this.gameObject);
			}
		}

	}
}
