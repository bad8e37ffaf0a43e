/*
 * Shows a settings popup that slides in from the right with iTween and shows the user ID and three
 * on/off toggles, for music, effect audio and controller, stored in Setting. MovingAnim blocks any
 * show or close request while a slide is running. The iTween oncomplete callbacks CompleteShow and
 * Destroy clear it again. Closing slides the popup off to the right and then calls HidePopup.
 */
using UnityEngine;

public class Popup_Setting : PopupParent {
	public SpriteText Lbl_ID;
	public UIStateToggleBtn TBtn_BGM;
	public UIStateToggleBtn TBtn_Effect;
	public UIStateToggleBtn TBtn_Controller;
	
	bool MovingAnim = false;
	
	public override void Renew () {
		RenewUI();
		ShowPopup(transform, new Vector3(1f, 0.525f, 85));
	}
	void ShowPopup (Transform TmpTf, Vector3  DestPos)
	{
		if(MovingAnim == true)
			return;
		MovingAnim = true;
		Vector3[] Paths = new Vector3[2];
		Paths[0] = TmpTf.position;
		// The destination is screen-fraction based, so x 1 gives (1-0.5)*Screen.width, half a
		// screen width, and y 0.525 gives 0.025*Screen.height.
		Paths[1].x = (DestPos.x-0.5f)*Screen.width;
		Paths[1].y = (DestPos.y-0.5f)*Screen.height;
		Paths[1].z = DestPos.z;
		iTween.MoveTo(TmpTf.gameObject, iTween.Hash("path", Paths, "time", 0.5f, "easetype", iTween.EaseType.easeInOutCubic, "orienttopath", false, "oncomplete", "CompleteShow"));
	}
	void CompleteShow ()
	{
		MovingAnim = false;
	}
	
	public void ClosePopup ()
	{
		if(MovingAnim == true)
			return;
		
		MovingAnim = true;
		Vector3 MyDestPos = new Vector3(1.5f, 0.525f, 85);
		Vector3[] Paths = new Vector3[2];
		Paths[0] = transform.position;
		Paths[1].x = (MyDestPos.x-0.5f)*Screen.width;
		Paths[1].y = (MyDestPos.y-0.5f)*Screen.height;
		Paths[1].z = MyDestPos.z;
		// iTween finds the callback by its method name, so renaming Destroy or CompleteShow would
		// leave MovingAnim stuck true.
		iTween.MoveTo(this.gameObject, iTween.Hash("path", Paths, "time", 0.5f, "easetype", iTween.EaseType.easeInOutCubic, "orienttopath", false, "oncomplete", "Destroy"));
	}
	void Destroy ()
	{
		MovingAnim = false;
		HidePopup();
	}
	
	void RenewUI ()
	{
		Lbl_ID.Text = GameData.user.ID;	
		
		// A stored 1 maps to toggle state 0 labelled On, and any other value shows Off.
		if(Setting.BGMState == 1){
			TBtn_BGM.SetToggleState(0);
			TBtn_BGM.Text = "On";
		}else{
			TBtn_BGM.SetToggleState(1);
			TBtn_BGM.Text = "Off";
		}
		if(Setting.EffectAudioState == 1){
			TBtn_Effect.SetToggleState(0);
			TBtn_Effect.Text = "On";
		}else{
			TBtn_Effect.SetToggleState(1);
			TBtn_Effect.Text = "Off";
		}
		if(Setting.Controller == 1){
			TBtn_Controller.SetToggleState(0);
			TBtn_Controller.Text = "On";
		}else{
			TBtn_Controller.SetToggleState(1);
			TBtn_Controller.Text = "Off";
		}
	}
	
	void Click_BtnBGMOnOff ()
	{
		int OnOff = Setting.BGMState;
		if(OnOff == 0){
			OnOff = 1;
		}else{
			OnOff = 0;
		}
		
		// If no Mng_BGM exists, only the stored setting flips.
		Mng_BGM MngBGM = FindObjectOfType(typeof(Mng_BGM)) as Mng_BGM;
		if(MngBGM != null){
			if(OnOff == 1){
				MngBGM.BGMAudioSource.Play();
			}else{
				MngBGM.BGMAudioSource.Pause();
			}
		}
		Setting.BGMState = OnOff;
		RenewUI();
	}
	void Click_BtnEffectOnOff ()
	{
		int OnOff = Setting.EffectAudioState;
		if(OnOff == 0){
			OnOff = 1;
			// Turning effects on also calls Ambience, and turning them off stops the ambience
			// source only if it is playing.
			Setting.OnEffectAudio = true;
			
			Mng_BGM MngBGM = FindObjectOfType(typeof(Mng_BGM)) as Mng_BGM;
			if(MngBGM != null){
				MngBGM.Ambience();
			}
		}else{
			OnOff = 0;
			Setting.OnEffectAudio = false;
			
			Mng_BGM MngBGM = FindObjectOfType(typeof(Mng_BGM)) as Mng_BGM;
			if(MngBGM != null){
				if(MngBGM.AmbienceAudioSource.isPlaying == true)
					MngBGM.AmbienceAudioSource.Stop();
			}
		}
		Setting.EffectAudioState = OnOff;
		RenewUI();
	}
	void Click_BtnControllerOnOff ()
	{
		int OnOff = Setting.Controller;
		if(OnOff == 0){
			OnOff = 1;
		}else{
			OnOff = 0;
		}
		
		Setting.Controller = OnOff;
		RenewUI();
	}
	void Click_OnTutorial ()
	{
		PlayerPrefs.SetInt("Tutorial", 0);
	}
}
