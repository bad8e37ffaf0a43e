// The host's scenes: what the engine would load from the scene files, built with the game's own scripts
// and linked as the scenes hold them. The tests load scenes through these same builders.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public static class Scenes
{
	public static void Register(string RankFile)
	{
		Host.RegisterScene("1_Preloading", BuildPreloading);
		Host.RegisterScene("2_MainMenu", MainMenuScene.Build);
		Host.RegisterScene("3_Play", PlayScene.Build);
		RankServer.Register(RankFile);
		MainMenuScene.RegisterPrefabs();
		PlayScene.RegisterPrefabs();
		// The message boxes' buttons, each wired to the box's script.
		PrefabButtons("MessageBox/MessageBox_OK", "Click_BtnOK");
		PrefabButtons("MessageBox/MessageBox_OKCancel", "Click_BtnOK", "Click_BtnCancel");
		PrefabButtons("MessageBox/MessageBox_ConsumeMoney", "Click_BtnOK", "Click_BtnCancel");
		PrefabButtons("MessageBox/MessageBox_Escape", "Click_BtnOK", "Click_BtnCancel");
		PrefabButtons("MessageBox/MessageBox_InsertID", "Click_BtnOK");
		PrefabButtons("MessageBox/MessageBox_RankState", "Click_BtnOK");
		PrefabButtons("MessageBox/MessageBox_Pause", "Click_BtnResume");
	}

	/// <summary>
	/// A control on a new child of Parent (the target's object when none is given), wired as the
	/// scene wires it: a tap sends the method to the target. It is named by the method when no name
	/// is given.
	/// </summary>
	public static T Button<T>(MonoBehaviour Target, string Method, Transform Parent = null, string Name = null) where T : AutoSpriteControlBase
	{
		GameObject TmpGo = new GameObject(Name ?? Method);
		TmpGo.transform.SetParent(Parent ?? Target.transform, false);
		T TmpControl = TmpGo.AddComponent<T>();
		TmpControl.scriptWithMethodToInvoke = Target;
		TmpControl.methodToInvoke = Method;
		return TmpControl;
	}

	public static UIButton Button(MonoBehaviour Target, string Method, Transform Parent = null, string Name = null)
	{
		return Button<UIButton>(Target, Method, Parent, Name);
	}

	/// <summary>
	/// One button for each method of the target, on Parent (the target's object when null).
	/// </summary>
	public static void Buttons(MonoBehaviour Target, Transform Parent, params string[] Methods)
	{
		foreach(string Method in Methods)
			Button(Target, Method, Parent);
	}

	/// <summary>
	/// A box or popup's prefab whose buttons are wired to the methods of its script.
	/// </summary>
	public static void PrefabButtons(string Path, params string[] Methods)
	{
		Host.RegisterPrefab(Path, Go =>
		{
			Block(Go.transform);
			Buttons(Go.GetComponent<MonoBehaviour>(), null, Methods);
		});
	}

	/// <summary>
	/// The blocker behind a box or popup, so that a tap does not land on what lies behind it.
	/// </summary>
	public static void Block(Transform Box)
	{
		GameObject TmpGo = new GameObject("BtnBlock");
		TmpGo.transform.SetParent(Box, false);
		TmpGo.AddComponent<BtnBlock>();
	}

	/// <summary>
	/// A new launch of the game with its data kept in the given folder, the rank server's scores in
	/// the given file and random numbers from the seed: the first scene is loaded.
	/// </summary>
	public static void Launch(string DataPath, string RankFile, int Seed = 1)
	{
		Host.Reset(DataPath, Seed);
		ResetStatics();
		Register(RankFile);
		Host.LoadScene("1_Preloading");
	}

	/// <summary>
	/// The game's static fields as a new process has them, so launches in one process (the tests) do not
	/// share state: engine objects are dropped, other objects made anew, values and arrays taken back to
	/// what they were before the first launch.
	/// </summary>
	static void ResetStatics()
	{
		if(InitialStatics == null)
		{
			InitialStatics = new List<(FieldInfo, object)>();
			foreach(System.Type TmpType in typeof(GameStarter).Assembly.GetTypes())
			{
				if(TmpType.ContainsGenericParameters)
					continue;
				foreach(FieldInfo Field in TmpType.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if(!Field.IsLiteral && !Field.IsInitOnly)
						InitialStatics.Add((Field, Field.GetValue(null) is System.Array Array ? Array.Clone() : Field.GetValue(null)));
				}
			}
		}
		foreach((FieldInfo Field, object Value) in InitialStatics)
		{
			object NewValue = Value;
			if(Value is UnityEngine.Object)
				NewValue = null;
			else if(Value is System.Array Array)
				NewValue = Array.Clone();
			else if(Value != null && !(Value is string) && !(Value is System.Delegate) && !Value.GetType().IsValueType && Value.GetType().GetConstructor(System.Type.EmptyTypes) != null)
				NewValue = System.Activator.CreateInstance(Value.GetType());
			Field.SetValue(null, NewValue);
		}
	}

	static List<(FieldInfo, object)> InitialStatics;

	static void BuildPreloading()
	{
		AManager TmpAManager = new GameObject("AManager").AddComponent<AManager>();
		TmpAManager.TargetDevice = new Vector2(640, 960);
		new GameObject("Mng_MessageBox").AddComponent<Mng_MessageBox>();
		new GameObject("CNBillingManager").AddComponent<CNBillingManager>().platform = 1;
		RankManager TmpRankManager = new GameObject("RankManager").AddComponent<RankManager>();
		TmpRankManager.rank_filename = "RankList";
		TmpRankManager.basic_rank = (TextAsset)Resources.Load("Data/BasicRank", typeof(TextAsset));
		new GameObject("Mng_BGM").AddComponent<Mng_BGM>();
		new GameObject("SaveCaller").AddComponent<SaveCaller>();
		AnimationInPreloading TmpAnimation = new GameObject("AnimationInPreloading").AddComponent<AnimationInPreloading>();
		TmpAnimation.BGSize = new Vector2(1280, 960);
		TmpAnimation.AnimTimeOfBG = 3f;
		TmpAnimation.MinSizeOfPiranha = 0.5f;
		TmpAnimation.AnimTimeOfPiranha = 3f;
		new GameObject("GameStarter").AddComponent<GameStarter>();
	}
}
