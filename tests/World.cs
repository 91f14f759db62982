// Test helper: a fresh engine, fresh game statics and the game's scene as the example builds it.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

public static class World
{
	static Dictionary<FieldInfo, object> initial;

	// Tests share the stand-in's static state: each starts from a reset engine and the game's
	// statics as they were before the first test.
	public static GameScene Start(RuntimePlatform platform = RuntimePlatform.Android)
	{
		if (initial == null)
		{
			initial = new Dictionary<FieldInfo, object>();
			foreach (Assembly a in new[] { typeof(SceneManager).Assembly, typeof(iTween).Assembly })
				foreach (Type t in a.GetTypes())
					if (t.Namespace != "UnityEngine" && !t.IsDefined(typeof(CompilerGeneratedAttribute), false) && !t.IsGenericTypeDefinition)
						foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
							if (!f.IsLiteral && !f.IsInitOnly) initial[f] = f.GetValue(null);
		}
		foreach (KeyValuePair<FieldInfo, object> kv in initial) kv.Key.SetValue(null, kv.Value);
		EngineHost.Platform = platform;
		EngineHost.PrefsPath = null;
		EngineHost.Log = System.IO.TextWriter.Null;
		EngineHost.Reset();
		GameScene scene = GameScene.Build();
		EngineHost.Frame();
		return scene;
	}

	// Level 1 started as a player starts it: Play, Select on the first vehicle, level 1.
	public static void PlayFirstLevel(RuntimePlatform platform = RuntimePlatform.Android)
	{
		Start(platform);
		Driver.Tap("Play");
		Driver.Tap("SelectButton");
		Driver.Tap("Level1Button");
		Driver.Wait(0.1f);
	}

	public static bool Shown(string name) { return Find(name).activeInHierarchy; }

	// An active object of that name, else the running game's copy.
	public static GameObject Find(string name) { return EngineHost.FindAny(name); }
}
