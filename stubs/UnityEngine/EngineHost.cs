// The host side of the engine stand-in, not Unity API: what Unity itself would do around the
// scripts. It holds the scene, says when a scene is loaded, runs frames (Start, FixedUpdate and
// contacts, mouse messages, Update, invokes and coroutines, animation, OnGUI, then pending
// destroys), feeds touches, mouse, keys and axes, and sends the application's quit and pause
// messages.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public static class EngineHost
	{
		public const float FrameStep = 1f / 60f;

		public static RuntimePlatform Platform = RuntimePlatform.Android;
		public static NetworkReachability Reachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		public static string PrefsPath;
		public static string ResourcesPath = Path.Combine(AppContext.BaseDirectory, "Resources");
		public static TextWriter Log = Console.Out;
		// Exceptions thrown by the scripts' messages: logged and kept, as Unity logs and goes on.
		public static readonly List<Exception> Errors = new List<Exception>();
		public static bool Loaded { get; private set; }
		public static bool HasQuit { get; private set; }

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Component> components = new List<Component>();
		internal static readonly List<Routine> coroutines = new List<Routine>();
		internal static readonly List<Routine> invokes = new List<Routine>();
		static readonly List<KeyValuePair<Object, float>> pendingDestroys = new List<KeyValuePair<Object, float>>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static readonly Dictionary<int, Pair> contacts = new Dictionary<int, Pair>();
		static readonly List<Touch> touches = new List<Touch>();
		static Vector3 mouse;
		static bool mouseHeld, mouseWasHeld;
		static readonly HashSet<string> keysNext = new HashSet<string>();
		static Collider pressed;

		internal sealed class Routine
		{
			internal MonoBehaviour owner;
			internal IEnumerator body;
			internal string method;
			internal float resumeAt;
		}

		sealed class Pair
		{
			internal BoxCollider a, b;
			internal bool seen;
		}

		// Empties the world: no objects, fresh time and input, prefs read again from PrefsPath.
		public static void Reset()
		{
			objects.Clear();
			components.Clear();
			coroutines.Clear();
			invokes.Clear();
			pendingDestroys.Clear();
			contacts.Clear();
			touches.Clear();
			keysNext.Clear();
			Errors.Clear();
			Input.current = new Touch[0];
			Input.keysHeld.Clear();
			Input.keysDown.Clear();
			Input.axes.Clear();
			Input.buttons.Clear();
			Input.mouseHeld = Input.mouseDown = Input.mouseUp = mouseHeld = mouseWasHeld = false;
			pressed = null;
			Loaded = HasQuit = false;
			Time.timeScale = 1f;
			Time.time = Time.timeSinceLevelLoad = 0;
			Time.frameCount = 0;
			Application.loadedLevelName = "";
			Application.targetFrameRate = -1;
			PlayerPrefs.Load();
		}

		public static void SetScreen(int width, int height)
		{
			Screen.width = width;
			Screen.height = height;
		}

		// The scene is built: Awake and OnEnable run for what is active, as when Unity loads it.
		public static void SceneLoaded()
		{
			Loaded = true;
			foreach (GameObject g in objects.ToArray())
				if (g.transform.parent == null) Refresh(g);
		}

		public static void Run(float seconds)
		{
			int frames = Mathf.Max(1, Mathf.RoundToInt(seconds / FrameStep));
			for (int i = 0; i < frames && !HasQuit; i++) Frame();
		}

		public static void Frame()
		{
			ReadInput();
			Time.time += Time.deltaTime;
			Time.timeSinceLevelLoad += Time.deltaTime;
			Time.frameCount++;
			foreach (MonoBehaviour b in Behaviours())
				if (!b.started && Running(b)) { b.started = true; Send(b, "Start", null); }
			if (Time.deltaTime > 0)
			{
				// FixedUpdate and contacts run once per frame when deltaTime is positive; Unity
				// runs them on its own fixed timestep, so zero or several times in a frame.
				Call("FixedUpdate");
				StepContacts();
			}
			MouseMessages();
			Call("Update");
			RunInvokes();
			RunCoroutines();
			foreach (Animation a in Live<Animation>())
				if (a.enabled) a.Advance(Time.deltaTime);
			Call("LateUpdate");
			Call("OnGUI");
			ApplyDestroys();
			AdvanceInput();
		}

		// Input fed by the host. A touch begins, stays stationary on the next frames until
		// moved or released, then moves or ends for one frame. On phones the mouse follows the
		// first touch.
		public static void Press(Vector2 position) { touches.Clear(); touches.Add(new Touch { fingerId = 0, position = position, phase = TouchPhase.Began }); }

		public static void MoveTouch(Vector2 position)
		{
			for (int i = 0; i < touches.Count; i++)
				touches[i] = new Touch { fingerId = touches[i].fingerId, position = position, phase = TouchPhase.Moved };
		}

		public static void Release()
		{
			for (int i = 0; i < touches.Count; i++)
			{
				Touch t = touches[i];
				t.phase = TouchPhase.Ended;
				touches[i] = t;
			}
		}

		public static void SetMouse(Vector3 position, bool held)
		{
			mouse = position;
			mouseHeld = held;
		}

		public static void KeyDown(string key) { keysNext.Add(Input.KeyName(key)); }
		public static void SetAxis(string axis, float value) { Input.axes[axis] = value; }

		public static void SetButton(string button, bool held)
		{
			if (held) Input.buttons.Add(button);
			else Input.buttons.Remove(button);
		}

		static bool Phone { get { return Platform == RuntimePlatform.Android || Platform == RuntimePlatform.IPhonePlayer; } }

		static void ReadInput()
		{
			Input.current = touches.ToArray();
			if (Phone)
			{
				bool any = touches.Count > 0;
				TouchPhase phase = any ? touches[0].phase : TouchPhase.Ended;
				if (any) Input.mouse = touches[0].position;
				Input.mouseDown = any && phase == TouchPhase.Began;
				Input.mouseUp = any && (phase == TouchPhase.Ended || phase == TouchPhase.Canceled);
				Input.mouseHeld = any && !Input.mouseUp;
			}
			else
			{
				Input.mouse = mouse;
				Input.mouseDown = mouseHeld && !mouseWasHeld;
				Input.mouseUp = !mouseHeld && mouseWasHeld;
				Input.mouseHeld = mouseHeld;
				mouseWasHeld = mouseHeld;
			}
			Input.keysDown.Clear();
			foreach (string k in keysNext)
				if (!Input.keysHeld.Contains(k)) Input.keysDown.Add(k);
			Input.keysHeld.Clear();
			Input.keysHeld.UnionWith(keysNext);
		}

		static void AdvanceInput()
		{
			keysNext.Clear();
			touches.RemoveAll(t => t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled);
			for (int i = 0; i < touches.Count; i++)
			{
				Touch t = touches[i];
				t.phase = TouchPhase.Stationary;
				touches[i] = t;
			}
		}

		// Unity's mouse messages: OnMouseDown on the collider under the pointer (enabled cameras,
		// highest depth first), OnMouseUp on release and OnMouseUpAsButton when still over it.
		static void MouseMessages()
		{
			if (Input.mouseDown)
			{
				pressed = UnderPointer();
				if (pressed != null) SendAll(pressed.gameObject, "OnMouseDown", null);
			}
			if (Input.mouseUp && pressed != null)
			{
				Collider was = pressed;
				pressed = null;
				if (!was.Live) return;
				SendAll(was.gameObject, "OnMouseUp", null);
				if (UnderPointer() == was) SendAll(was.gameObject, "OnMouseUpAsButton", null);
			}
		}

		static Collider UnderPointer()
		{
			List<Camera> cams = Live<Camera>().FindAll(c => c.enabled);
			cams.Sort((a, b) => b.depth.CompareTo(a.depth));
			foreach (Camera cam in cams)
			{
				RaycastHit hit;
				if (Physics.Raycast(cam.ScreenPointToRay(Input.mousePosition), out hit)) return hit.collider;
			}
			return null;
		}

		// Where a touch must land to reach this object's collider, through the camera that sees it.
		public static Vector2? ScreenPoint(GameObject target)
		{
			List<Camera> cams = Live<Camera>().FindAll(c => c.enabled);
			cams.Sort((a, b) => b.depth.CompareTo(a.depth));
			foreach (Camera cam in cams)
			{
				Vector3 p = cam.WorldToScreenPoint(target.transform.position);
				RaycastHit hit;
				if (Physics.Raycast(cam.ScreenPointToRay(p), out hit) && hit.collider.gameObject == target)
					return new Vector2(p.x, p.y);
			}
			return null;
		}

		public static void Quit()
		{
			if (HasQuit) return;
			Debug.Log("Application.Quit()");
			foreach (MonoBehaviour b in Behaviours())
				if (b.gameObject.activeInHierarchy) Send(b, "OnApplicationQuit", null);
			PlayerPrefs.Save();
			HasQuit = true;
		}

		public static void Pause(bool paused)
		{
			foreach (MonoBehaviour b in Behaviours())
				if (b.gameObject.activeInHierarchy) Send(b, "OnApplicationPause", paused);
		}

		// Objects by name, active ones first, else the newest inactive one (the running copy
		// rather than its prefab): for the host to point at what it drives.
		public static GameObject FindAny(string name)
		{
			GameObject inactive = null;
			foreach (GameObject g in objects)
			{
				if (g.name != name) continue;
				if (g.activeInHierarchy) return g;
				inactive = g;
			}
			return inactive;
		}

		internal static void Write(string line) { Log.WriteLine(line); }

		internal static IEnumerable<GameObject> Subtree(GameObject root, bool includeInactive)
		{
			yield return root;
			foreach (Transform child in root.transform.children.ToArray())
				if (includeInactive || child.gameObject.activeSelf)
					foreach (GameObject g in Subtree(child.gameObject, includeInactive)) yield return g;
		}

		internal static List<T> Live<T>() where T : Component
		{
			List<T> list = new List<T>();
			foreach (Component c in components)
				if (c is T t && !(c is Collider col && !col.enabled) && c.gameObject.activeInHierarchy) list.Add(t);
			return list;
		}

		static List<MonoBehaviour> Behaviours()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (Component c in components)
				if (c is MonoBehaviour b) list.Add(b);
			return list;
		}

		static bool Running(MonoBehaviour b) { return !b.destroyed && b.enabled && b.awoken && b.gameObject.activeInHierarchy; }

		static void Call(string message)
		{
			foreach (MonoBehaviour b in Behaviours())
				if (b.started && Running(b)) Send(b, message, null);
		}

		// Brings every behaviour under root in line with its object's state: Awake on first
		// activation, OnEnable and OnDisable as it turns on and off. Nothing is sent while the
		// host is still building the scene.
		internal static void Refresh(GameObject root)
		{
			if (!Loaded) return;
			List<Component> all = new List<Component>();
			foreach (GameObject g in Subtree(root, true)) all.AddRange(g.components);
			foreach (Component c in all)
			{
				if (c.destroyed) continue;
				bool active = c.gameObject.activeInHierarchy;
				if (c is Animation anim && active && !anim.autoPlayed)
				{
					anim.autoPlayed = true;
					if (anim.playAutomatically) anim.Play();
				}
				MonoBehaviour b = c as MonoBehaviour;
				if (b == null) continue;
				if (active && !b.awoken)
				{
					b.awoken = true;
					Send(b, "Awake", null);
				}
				bool on = active && b.enabled;
				if (on && !b.enableSent)
				{
					b.enableSent = true;
					Send(b, "OnEnable", null);
				}
				else if (!on && b.enableSent)
				{
					b.enableSent = false;
					Send(b, "OnDisable", null);
				}
			}
		}

		// Calls the method of that name declared on the most derived type that declares one.
		internal static bool Send(MonoBehaviour target, string name, object arg)
		{
			Type type = target.GetType();
			string key = type.FullName + ":" + name;
			MethodInfo m;
			if (!methods.TryGetValue(key, out m))
			{
				for (Type t = type; m == null && t != typeof(MonoBehaviour); t = t.BaseType)
					foreach (MethodInfo candidate in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (candidate.Name == name && candidate.GetParameters().Length <= 1) { m = candidate; break; }
				methods[key] = m;
			}
			if (m == null) return false;
			try
			{
				m.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { arg });
			}
			catch (TargetInvocationException e)
			{
				Errors.Add(e.InnerException);
				Write("Exception in " + type.Name + "." + name + ": " + e.InnerException);
			}
			return true;
		}

		static void SendAll(GameObject target, string name, object arg)
		{
			foreach (Component c in target.components.ToArray())
				if (c is MonoBehaviour b) Send(b, name, arg);
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			Routine r = new Routine { owner = owner, body = body };
			if (Step(r)) coroutines.Add(r);
			return new Coroutine();
		}

		static bool Step(Routine r)
		{
			bool more;
			try
			{
				more = r.body.MoveNext();
			}
			catch (Exception e)
			{
				Errors.Add(e);
				Write("Exception in coroutine of " + r.owner.GetType().Name + ": " + e);
				return false;
			}
			if (!more) return false;
			// Only WaitForSeconds delays a routine. Any other yielded value, a nested Coroutine
			// included, sets resumeAt to the current Time.time. A routine started during Update
			// therefore steps again in the same frame's RunCoroutines. Unity resumes after a null
			// yield on the next frame and waits for a nested coroutine to end.
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.resumeAt = wait != null ? Time.time + wait.seconds : Time.time;
			return true;
		}

		// Invoke's calls that are due, as a message to their owner, unless it was destroyed.
		static void RunInvokes()
		{
			foreach (Routine r in invokes.ToArray())
				if (r.owner.destroyed || Time.time >= r.resumeAt)
				{
					invokes.Remove(r);
					if (!r.owner.destroyed) Send(r.owner, r.method, null);
				}
		}

		static void RunCoroutines()
		{
			foreach (Routine r in coroutines.ToArray())
			{
				if (r.owner.destroyed || !r.owner.gameObject.activeInHierarchy) { coroutines.Remove(r); continue; }
				if (Time.time >= r.resumeAt && !Step(r)) coroutines.Remove(r);
			}
		}

		// Contacts between overlapping boxes where one side has a Rigidbody: trigger messages
		// when either is a trigger, collision messages otherwise, sent to both sides.
		static void StepContacts()
		{
			// Only BoxCollider pairs are tested. Trigger pairs get Enter and Exit but no Stay,
			// while Unity also sends OnTriggerStay on each physics step of the overlap.
			List<BoxCollider> boxes = Live<BoxCollider>();
			Rigidbody[] bodies = new Rigidbody[boxes.Count];
			for (int i = 0; i < boxes.Count; i++) bodies[i] = boxes[i].attachedRigidbody;
			foreach (Pair p in contacts.Values) p.seen = false;
			List<Pair> entered = new List<Pair>(), stayed = new List<Pair>();
			for (int i = 0; i < boxes.Count; i++)
				for (int j = i + 1; j < boxes.Count; j++)
				{
					if ((bodies[i] == null && bodies[j] == null) || bodies[i] == bodies[j] || !boxes[i].Overlaps(boxes[j])) continue;
					int key = boxes[i].GetInstanceID() * 1000003 ^ boxes[j].GetInstanceID();
					Pair p;
					if (contacts.TryGetValue(key, out p)) stayed.Add(p);
					else
					{
						p = new Pair { a = boxes[i], b = boxes[j] };
						contacts[key] = p;
						entered.Add(p);
					}
					p.seen = true;
				}
			List<Pair> left = new List<Pair>();
			foreach (KeyValuePair<int, Pair> kv in new List<KeyValuePair<int, Pair>>(contacts))
				if (!kv.Value.seen)
				{
					contacts.Remove(kv.Key);
					if (kv.Value.a.Live && kv.Value.b.Live) left.Add(kv.Value);
				}
			foreach (Pair p in entered) Contact(p, "Enter");
			foreach (Pair p in stayed)
				if (!p.a.isTrigger && !p.b.isTrigger) Contact(p, "Stay");
			foreach (Pair p in left) Contact(p, "Exit");
		}

		static void Contact(Pair p, string phase)
		{
			bool trigger = p.a.isTrigger || p.b.isTrigger;
			ContactTo(p.a, p.b, trigger, phase);
			ContactTo(p.b, p.a, trigger, phase);
		}

		static void ContactTo(Collider self, Collider other, bool trigger, string phase)
		{
			if (!self.Live || !other.Live) return;
			object arg = other;
			if (!trigger)
			{
				Rigidbody ra = self.attachedRigidbody, rb = other.attachedRigidbody;
				Vector3 va = ra != null ? ra.velocity : Vector3.zero, vb = rb != null ? rb.velocity : Vector3.zero;
				arg = new Collision { collider = other, relativeVelocity = va - vb };
			}
			string message = (trigger ? "OnTrigger" : "OnCollision") + phase;
			SendAll(self.gameObject, message, arg);
			Rigidbody body = self.attachedRigidbody;
			if (body != null && body.gameObject != self.gameObject && body.gameObject.activeInHierarchy) SendAll(body.gameObject, message, arg);
		}

		internal static void ScheduleDestroy(Object obj, float at)
		{
			pendingDestroys.Add(new KeyValuePair<Object, float>(obj, at));
		}

		// Destroys due by now, at the end of the frame: OnDisable, then OnDestroy.
		static void ApplyDestroys()
		{
			List<Object> due = new List<Object>();
			pendingDestroys.RemoveAll(kv =>
			{
				if (kv.Value > Time.time + 1e-5f) return false;
				due.Add(kv.Key);
				return true;
			});
			foreach (Object o in due)
			{
				if (!o) continue;
				GameObject g = o as GameObject;
				List<Component> gone = new List<Component>();
				if (g != null)
					foreach (GameObject x in Subtree(g, true)) gone.AddRange(x.components);
				else if (!(o is Transform)) gone.Add((Component)o);
				foreach (Component c in gone)
				{
					MonoBehaviour b = c as MonoBehaviour;
					if (b != null && b.enableSent)
					{
						b.enableSent = false;
						Send(b, "OnDisable", null);
					}
				}
				foreach (Component c in gone)
				{
					MonoBehaviour b = c as MonoBehaviour;
					if (b != null && b.awoken) Send(b, "OnDestroy", null);
				}
				if (g != null)
				{
					foreach (GameObject x in new List<GameObject>(Subtree(g, true)))
					{
						x.destroyed = true;
						objects.Remove(x);
					}
					if (g.transform.parent != null) g.transform.parent.children.Remove(g.transform);
					g.transform.parentTransform = null;
				}
				foreach (Component c in gone)
				{
					c.destroyed = true;
					components.Remove(c);
					if (g == null) c.gameObject.components.Remove(c);
				}
			}
		}
	}
}
