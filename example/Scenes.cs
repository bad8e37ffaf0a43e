// The host's scenes: what the engine would load from the scene files, built with the game's own scripts
// and linked as the scenes hold them. The tests load scenes through these same builders.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public static class Scenes
{
	public static void Register()
	{
		Host.RegisterScene("1_Preloading", BuildPreloading);
		Host.RegisterScene("2_MainMenu", MainMenuScene.Build);
		Host.RegisterScene("3_Play", PlayScene.Build);
		RankServer.Register();
		MainMenuScene.RegisterPrefabs();
		PlayScene.RegisterPrefabs();
	}

	/// <summary>
	/// A new launch of the game with its data kept in the given folder: the first scene is loaded.
	/// </summary>
	public static void Launch(string DataPath)
	{
		Host.Reset(DataPath);
		ResetStatics();
		Register();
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
