// Stand-in for the iTween tweening library (not the real library): only the members the game's
// scripts call, written from those calls. MoveTo tweens transform.position (world) and ScaleTo
// tweens transform.localScale. Each call adds one iTween component to its target; the component
// waits its delay, takes the named axes' values at that moment as the start, eases them to the
// target over its time, sets the exact target, sends oncomplete and destroys itself.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType
	{
		easeOutBack,
		easeInBack,
		linear,
		easeOutExpo
	}

	public enum LoopType
	{
		none,
		loop,
		pingPong
	}

	private enum Kind
	{
		Move,
		Scale
	}

	private Kind kind;
	private bool hasX, hasY, hasZ;
	private float toX, toY, toZ;
	private float fromX, fromY, fromZ;
	private float duration = 1f;
	private float delay;
	private EaseType easeType = EaseType.easeOutExpo;
	private string onComplete;
	private GameObject onCompleteTarget;

	private float elapsed;
	private bool launched;
	private bool finished;

	/// <summary>Builds a Hashtable from alternating keys and values.</summary>
	public static Hashtable Hash (params object[] args)
	{
		Hashtable table = new Hashtable ();
		if (args == null) {
			return table;
		}
		if (args.Length % 2 != 0) {
			Debug.LogError ("iTween.Hash: an odd number of arguments; the last one is ignored");
		}
		for (int i = 0; i + 1 < args.Length; i += 2) {
			table [args [i]] = args [i + 1];
		}
		return table;
	}

	/// <summary>Tweens the target's world position to the given "x", "y" and "z".</summary>
	public static void MoveTo (GameObject target, Hashtable args)
	{
		Launch (target, args, Kind.Move);
	}

	/// <summary>Tweens the target's local scale to the given "x", "y" and "z".</summary>
	public static void ScaleTo (GameObject target, Hashtable args)
	{
		Launch (target, args, Kind.Scale);
	}

	private static void Launch (GameObject target, Hashtable args, Kind kind)
	{
		if (target == null) {
			Debug.LogError ("iTween: the target is null");
			return;
		}
		if (args == null) {
			args = new Hashtable ();
		}
		iTween tween = target.AddComponent<iTween> ();
		tween.Configure (target, args, kind);
	}

	private void Configure (GameObject target, Hashtable args, Kind tweenKind)
	{
		kind = tweenKind;
		object value;
		if (TryGet (args, "x", out value)) {
			hasX = true;
			toX = System.Convert.ToSingle (value);
		}
		if (TryGet (args, "y", out value)) {
			hasY = true;
			toY = System.Convert.ToSingle (value);
		}
		if (TryGet (args, "z", out value)) {
			hasZ = true;
			toZ = System.Convert.ToSingle (value);
		}
		if (TryGet (args, "time", out value)) {
			duration = System.Convert.ToSingle (value);
		}
		if (TryGet (args, "delay", out value)) {
			delay = System.Convert.ToSingle (value);
		}
		if (TryGet (args, "easeType", out value)) {
			if (value is EaseType) {
				easeType = (EaseType)value;
			} else {
				EaseType parsed;
				if (System.Enum.TryParse<EaseType> (System.Convert.ToString (value), true, out parsed)) {
					easeType = parsed;
				} else {
					Debug.LogError ("iTween: unsupported easeType " + value + "; easeOutExpo is used");
				}
			}
		}
		if (TryGet (args, "loopType", out value)) {
			bool none = value is LoopType ? (LoopType)value == LoopType.none
				: string.Equals (System.Convert.ToString (value), "none", System.StringComparison.OrdinalIgnoreCase);
			if (!none) {
				Debug.Log ("iTween stand-in: only loopType none is supported; the tween runs once");
			}
		}
		if (TryGet (args, "oncomplete", out value) && value != null) {
			onComplete = System.Convert.ToString (value);
		}
		onCompleteTarget = target;
		if (TryGet (args, "oncompletetarget", out value) && value is GameObject) {
			onCompleteTarget = (GameObject)value;
		}
	}

	// Keys are matched without regard to case.
	private static bool TryGet (Hashtable args, string key, out object value)
	{
		foreach (DictionaryEntry entry in args) {
			string name = entry.Key as string;
			if (name != null && string.Equals (name, key, System.StringComparison.OrdinalIgnoreCase)) {
				value = entry.Value;
				return true;
			}
		}
		value = null;
		return false;
	}

	void Update ()
	{
		if (finished) {
			return;
		}
		elapsed += Time.deltaTime;
		if (elapsed < delay) {
			return;
		}
		Vector3 current = Read ();
		if (!launched) {
			launched = true;
			fromX = current.x;
			fromY = current.y;
			fromZ = current.z;
		}
		float t = duration > 0f ? (elapsed - delay) / duration : 1f;
		if (t >= 1f) {
			Finish (current);
			return;
		}
		if (t < 0f) {
			t = 0f;
		}
		if (hasX) {
			current.x = Ease (fromX, toX, t);
		}
		if (hasY) {
			current.y = Ease (fromY, toY, t);
		}
		if (hasZ) {
			current.z = Ease (fromZ, toZ, t);
		}
		Write (current);
	}

	private void Finish (Vector3 current)
	{
		finished = true;
		if (hasX) {
			current.x = toX;
		}
		if (hasY) {
			current.y = toY;
		}
		if (hasZ) {
			current.z = toZ;
		}
		Write (current);
		if (!string.IsNullOrEmpty (onComplete) && onCompleteTarget != null) {
			onCompleteTarget.SendMessage (onComplete);
		}
		Destroy (this);
	}

	private Vector3 Read ()
	{
		return kind == Kind.Move ? transform.position : transform.localScale;
	}

	private void Write (Vector3 value)
	{
		if (kind == Kind.Move) {
			transform.position = value;
		} else {
			transform.localScale = value;
		}
	}

	private float Ease (float start, float end, float t)
	{
		float change = end - start;
		const float s = 1.70158f;
		switch (easeType) {
		case EaseType.linear:
			return start + change * t;
		case EaseType.easeInBack:
			return start + change * t * t * ((s + 1f) * t - s);
		case EaseType.easeOutBack:
			{
				float u = t - 1f;
				return start + change * (u * u * ((s + 1f) * u + s) + 1f);
			}
		default: // easeOutExpo
			return start + change * (1f - (float)System.Math.Pow (2.0, -10.0 * t));
		}
	}
}
