/*
 * Persistent manager reached through a lazily found static instance. On Awake it survives scene
 * loads, compares the real screen with the configured TargetDevice resolution, sets the frame
 * rate, the screen-sleep flag and the effect-audio flag, then scans running processes. The process
 * scan runs again on every focus change and quits the application on any match. Each level load
 * resets Time.timeScale to 1.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text.RegularExpressions;

public class AManager : MonoBehaviour {
	
	private static AManager s_Instance = null;
	/// <summary>
	/// Searches the scene only while the cached reference is null; OnApplicationQuit clears it, so
	/// a later access searches again.
	/// </summary>
	public static AManager instance{get{
			if(s_Instance == null){
				s_Instance = FindObjectOfType(typeof(AManager)) as AManager;
			}
			return s_Instance;
		}}

	void Awake () {
		DontDestroyOnLoad(gameObject);
		Init ();
		DetectCheatProcess();
	}

	void OnApplicationQuit(){
		s_Instance = null;
	}

	void OnLevelWasLoaded(int level){
		Time.timeScale = 1f;
	}
	
	/**
	 * 화면 대비 처리 부분 flag
	 * 0 : 원래 사이즈 그대로
	 * 1 : 세로 남음 (가로에 알맞게)
	 * 2 : 가로 남음 (세로에 알맞게)
	 * */
	public int ScreenType;
	/// <summary>
	/// Scale factor along the axis fitted to the screen, with OppositeScreenRate along the other
	/// axis; both are 1 when the screen size equals TargetDevice exactly.
	/// </summary>
	public float ScreenRate;
	public float OppositeScreenRate;
	public Vector2 TargetDevice;

	void Init () {
		// Both ratios are height over width. A screen relatively wider than the target has the
		// smaller ratio and gets type 1; any other size that differs from the target, including
		// one with an equal ratio, gets type 2.
		float TmpTargetScreenRate = TargetDevice.y / TargetDevice.x;
		float TmpCurrentScreenRate = (float)Screen.height / (float)Screen.width;
		
		if(Screen.height != TargetDevice.y || Screen.width != TargetDevice.x){//기종 다름
			if(TmpCurrentScreenRate < TmpTargetScreenRate){ //세로가 남음
				ScreenType = 1;
			}else{ //가로가 남음
				ScreenType = 2;
			}
		}else{ //같으면 그냥 놔둔다
			ScreenType = 0;
		}

		//변경된 비율에 맞게 늘려준다
		if(ScreenType != 0){ //가로 or 세로
			if(ScreenType == 1){ //세로가 남음
				// Example: a 640x960 target on a 768x1024 screen gives type 1, ScreenRate 1024/960
				// ≈ 1.07 and OppositeScreenRate 768/640 = 1.2.
				ScreenRate = Screen.height / TargetDevice.y;
				OppositeScreenRate = Screen.width / TargetDevice.x;
			}else{ 				//가로가 남음
				ScreenRate = Screen.width / TargetDevice.x;
				OppositeScreenRate = Screen.height / TargetDevice.y;
			}
		}else{ //같으면 기본값으로
			ScreenRate = 1f;
			OppositeScreenRate = 1f;
		}

		Application.targetFrameRate = 60; //60 fps
		iPhoneSettings.screenCanDarken = false; //don't let iOS go to sleep

		if(Setting.EffectAudioState == 1){ //effect audio setting
			Setting.OnEffectAudio = true;
		}else{
			Setting.OnEffectAudio = false;
		}
	}

	void OnApplicationFocus(bool focusStatus){
		DetectCheatProcess();
	}
	
	/// <summary>
	/// Each running process name is compared exactly against the list, then lower-cased and tested
	/// against the patterns as substrings. Any hit sets the result and quits. An exception while
	/// listing processes is swallowed, leaving the result false unless a hit came first.
	/// </summary>
	public bool DetectCheatProcess(){
		List<string> DetectProcess = new List<string>();
		DetectProcess.Add("cn.mc1.sq");
		DetectProcess.Add("net.gameguardian.plus");
		DetectProcess.Add("com.cih.game_cih");
		DetectProcess.Add("com.cih.gamecih2");
		DetectProcess.Add("com.cih.gamecih1");
		DetectProcess.Add("com.cih.gamecih");
		DetectProcess.Add("rmeodu.skdml.djflsdo");
		DetectProcess.Add("kakao.cafe.coffee");
		DetectProcess.Add("net.d2dynoaqua.gg");
		DetectProcess.Add("maozfhu9.aqug.gg");
		DetectProcess.Add("doll.coll.aoll");
		DetectProcess.Add("devv.codee.alll");
		DetectProcess.Add("app.zzang.verl3");
		DetectProcess.Add("appzzang.love.ver4");
		DetectProcess.Add("appzzang.andl.ver5");
		DetectProcess.Add("appz.zang.ver6");
		DetectProcess.Add("azg.new.eight");
		DetectProcess.Add("org.sbtools.gamehack");
		DetectProcess.Add("cn.mc.sq");
		DetectProcess.Add("cc.cz.madkite.freedom");
		DetectProcess.Add("cc.madkite.freedom");
		
		string[] patterns = new string[]{
				"gameguardian",
				"gamecih",
				"game_cih",
				"djflsdo",
				"d2dynoaqua",
				"maozfhu9",
				"appzzang",
				"gamehack",
				"freedom",
				"madkite"};
		
		bool Result = false;
		try{ //code check cheat process
			string currentValue = string.Empty;
			foreach(Process checkProcess in Process.GetProcesses()){
				currentValue = checkProcess.ProcessName;
				
				for(int i=0; i<DetectProcess.Count; i++){
					if(string.Equals(currentValue,DetectProcess[i].ToString())){
						Result = true;
						// This break only leaves the inner loop, so the scan still visits the
						// remaining processes after a match.
						break;
					}
				}
				
				currentValue = currentValue.ToLower();
				for(int i=0; i<patterns.Length; i++){
					if(Regex.IsMatch(currentValue, patterns[i])){
						Result = true;
						break;
					}
				}
			}
		}catch{
			//empty
		}
		DetectProcess.Clear();
		
		if(Result){
			Application.Quit();
		}

		return Result;
	}
}
