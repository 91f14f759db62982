// The host's input and inspection commands, shared by the example and the tests: touches that
// land on a named object through the camera that sees it, keys, waiting, placing objects,
// engine messages and a look at an object's state.
using System;
using System.Collections;
using System.Globalization;
using System.Reflection;
using System.Text;
using UnityEngine;

/// <summary>
/// Every command steps the engine before it answers, through EngineHost.Frame or EngineHost.Run for
/// Wait, so the one-line answer reports the state after the game has seen the input.
/// </summary>
public static class Driver
{
	/// <summary>
	/// An unknown name throws ArgumentException; Program's loop catches it and prints its message,
	/// so a mistyped name ends one command and not the host.
	/// </summary>
	static GameObject Find(string name)
	{
		GameObject g = EngineHost.FindAny(name);
		if (g == null) throw new ArgumentException("no object named " + name);
		return g;
	}

	/// <summary>
	/// The frame between press and release lets the game see the touch held. If Press fails,
	/// Release still runs, giving for example "pressed Play; released".
	/// </summary>
	public static string Tap(string name)
	{
		string answer = Press(name);
		EngineHost.Frame();
		return answer + "; " + Release();
	}

	// A touch (on phones) or a mouse press (in the editor) that stays down until Release.
	public static string Press(string name)
	{
		GameObject g = Find(name);
		// An inactive object gets no point, so it is reported as not under any camera, the same as
		// one that no camera sees.
		Vector2? point = g.activeInHierarchy ? EngineHost.ScreenPoint(g) : null;
		if (point == null) return name + " is not under any camera";
		// Only the WindowsEditor platform drives the mouse; every other platform, Android by
		// default, gets a touch.
		if (EngineHost.Platform == RuntimePlatform.WindowsEditor) EngineHost.SetMouse(point.Value, true);
		else EngineHost.Press(point.Value);
		EngineHost.Frame();
		return "pressed " + name;
	}

	public static string Release()
	{
		// Lifts the mouse at its current position and any touch, so it works after either kind of
		// press or with nothing pressed.
		EngineHost.SetMouse(Input.mousePosition, false);
		EngineHost.Release();
		EngineHost.Frame();
		return "released";
	}

	public static string Key(string key)
	{
		EngineHost.KeyDown(key);
		EngineHost.Frame();
		return "key " + key;
	}

	public static string Wait(float seconds)
	{
		EngineHost.Run(seconds);
		// Invariant culture keeps the decimal point a dot, as in "waited 0.5 s", whatever the
		// machine's locale.
		return "waited " + seconds.ToString(CultureInfo.InvariantCulture) + " s";
	}

	public static string Move(string name, float x, float y, float z)
	{
		GameObject g = Find(name);
		g.transform.position = new Vector3(x, y, z);
		EngineHost.Frame();
		// The position is read after the frame, so the answer shows any change the frame made.
		return name + " at " + g.transform.position;
	}

	public static string Send(string name, string method)
	{
		Find(name).SendMessage(method);
		EngineHost.Frame();
		return "sent " + method + " to " + name;
	}

	public static string Show(string name)
	{
		GameObject g = Find(name);
		StringBuilder s = new StringBuilder();
		s.Append(name).Append(g.activeInHierarchy ? " active" : " inactive").Append(" at ").Append(g.transform.position).Append(" tag ").Append(g.tag);
		foreach (Component c in g.GetComponents<Component>())
		{
			// The position is already in the heading line.
			if (c is Transform) continue;
			s.Append("\n  ").Append(c.GetType().Name).Append(':');
			if (c is Behaviour b) s.Append(" enabled=").Append(b.enabled);
			// Only public instance fields are listed; properties and non-public fields do not
			// appear.
			foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
				s.Append(' ').Append(f.Name).Append('=').Append(Describe(f.GetValue(c)));
		}
		return s.ToString();
	}

	static string Describe(object v)
	{
		// Unity objects are tested first: a destroyed one is still referenced but converts to
		// false, so it prints "null" instead of its old name.
		if (v is UnityEngine.Object o) return o ? o.name : "null";
		if (v == null) return "null";
		// Strings are IEnumerable too, so they must be handled before the list case to print
		// quoted rather than as characters.
		if (v is string str) return "\"" + str + "\"";
		if (v is IEnumerable e)
		{
			StringBuilder s = new StringBuilder("[");
			// The length is 1 only right after "[", so a comma goes before every item but the
			// first, as in [1, 2]; nested lists recurse.
			foreach (object item in e) s.Append(s.Length > 1 ? ", " : "").Append(Describe(item));
			return s.Append(']').ToString();
		}
		return Convert.ToString(v, CultureInfo.InvariantCulture);
	}
}
