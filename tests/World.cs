// Test helper: a fresh engine, fresh game statics and the game's scene as the example builds it.
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

public static class World
{
	// Tests share the stand-in's static state: each starts from a reset engine and game.
	public static GameScene Start(RuntimePlatform platform = RuntimePlatform.Android)
	{
		foreach (Assembly a in new[] { typeof(SceneManager).Assembly, typeof(iTween).Assembly })
			foreach (Type t in a.GetTypes())
				if (t.Namespace != "UnityEngine" && !t.IsDefined(typeof(CompilerGeneratedAttribute), false) && !t.IsGenericTypeDefinition)
					ResetStatics(t);
		EngineHost.Platform = platform;
		EngineHost.PrefsPath = null;
		EngineHost.Log = System.IO.TextWriter.Null;
		EngineHost.Reset();
		GameScene scene = GameScene.Build();
		EngineHost.Frame();
		return scene;
	}

	static void ResetStatics(Type t)
	{
		foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
			if (!f.IsLiteral && !f.IsInitOnly) f.SetValue(null, null);
		if (t.TypeInitializer != null) t.TypeInitializer.Invoke(null, null);
	}

	public static GameObject Find(string name) { return EngineHost.FindAny(name); }
}
