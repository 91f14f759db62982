/*
 * Drives game scripts frame by frame through EngineHost and checks what they leave behind. Each
 * test calls World.Start before building anything. It then makes bare GameObjects with O, Box,
 * Anim and Off, mostly at an x far from the other tests, steps frames with F and feeds input as
 * touch or mouse depending on the platform. Results are read from transforms, active flags,
 * animation states, private fields fetched by reflection and handlers added to static events, and
 * most tests end with NoErrors.
 */
using System.Collections;
using System.Reflection;
using UnityEngine;
using Xunit;

// Jobs 12-17 on small objects built after the example scene, each far from the others.
public class CraneTrafficHelperTests
{
	/// <summary>
	/// Parents first and sets localPosition after, so x, y and z are offsets from the parent; the
	/// world pose that SetParent keeps is then replaced.
	/// </summary>
	static GameObject O(string name, Transform parent = null, float x = 0, float y = 0, float z = 0)
	{
		GameObject g = new GameObject(name);
		if (parent) g.transform.SetParent(parent);
		g.transform.localPosition = new Vector3(x, y, z);
		return g;
	}

	/// <summary>
	/// Adds a cube BoxCollider with the given edge length, sets the tag and the trigger flag, and
	/// returns the same object so calls chain.
	/// </summary>
	static GameObject Box(GameObject g, string tag = "Untagged", bool trigger = false, float size = 1)
	{
		BoxCollider b = g.AddComponent<BoxCollider>();
		g.tag = tag; b.isTrigger = trigger; b.size = Vector3.one * size;
		return g;
	}

	/// <summary>
	/// The clip's name becomes the state name that On and Part look up.
	/// </summary>
	static Animation Anim(GameObject g, string clip)
	{
		Animation a = g.AddComponent<Animation>();
		a.clip = new AnimationClip { name = clip }; a.Play();
		return a;
	}

	static GameObject Off(GameObject g) { g.SetActive(false); return g; }
	// A parked vehicle with its hit sound, which any contact but road and traffic plays.
	static VehicleControl Vc(GameObject g) { VehicleControl v = g.AddComponent<VehicleControl>(); v.enabled = false; (v.sound = O("HitSound")).AddComponent<AudioSource>(); return v; }
	static void NoErrors() { Assert.Empty(EngineHost.Errors); }
	static void F(int n = 1) { for (int i = 0; i < n; i++) EngineHost.Frame(); }
	// A drag as the platform reads it: one touch on phones, the left mouse button in the editor.
	static bool Phone { get { return EngineHost.Platform == RuntimePlatform.Android; } }
	static void Down(float x, float y) { if (Phone) EngineHost.Press(new Vector2(x, y)); else EngineHost.SetMouse(new Vector3(x, y), true); F(); }
	static void Drag(float x, float y) { if (Phone) EngineHost.MoveTouch(new Vector2(x, y)); else EngineHost.SetMouse(new Vector3(x, y), true); F(); }
	/// <summary>
	/// Lifts the touch and the mouse button where the pointer already is, then runs one frame so
	/// the release is seen in that frame's input.
	/// </summary>
	static void Up() { EngineHost.Release(); EngineHost.SetMouse(Input.mousePosition, false); F(); }
	/// <summary>
	/// A field name that does not exist makes GetField return null, so the call throws
	/// NullReferenceException.
	/// </summary>
	static object Get(object o, string f) { return o.GetType().GetField(f, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o); }
	static bool Near(Vector3 a, Vector3 b) { return (a - b).magnitude < 1e-3f; }
	/// <summary>
	/// A state counts as playing once its time has moved past zero.
	/// </summary>
	static bool On(Animation a, string s) { return a[s].time > 0; }
	static AnimationState Part(TruckAnimator t, int i) { return t.objects[i].animation["p" + i]; }
	/// <summary>
	/// Compares where the two rotations send the forward axis, so a roll about that axis, and with
	/// it the z angle of Euler(x, y, z), never changes the result.
	/// </summary>
	static bool Turned(Transform t, float x, float y, float z) { return Near(Quaternion.Euler(x, y, z) * Vector3.forward, t.localRotation * Vector3.forward); }

	// The stick first so it moves before it is read; the routing on the crane controls that the
	// objective turns on, so it starts after the objective has chosen the crane.
	static CraneObjective Crane(bool digger)
	{
		Transform rig = O("Rig", null, 500).transform;
		// The knob sits 3 units above the rig; at 108 pixels a unit, the drag test presses 324
		// pixels above the screen's centre to hit it.
		JoyStick stick = Box(O("Knob", rig, 0, 3)).AddComponent<JoyStick>();
		(stick.cameraObject = O("Cam", rig, 0, 0, -10)).AddComponent<Camera>();
		CraneObjective co = O("Objective", rig).AddComponent<CraneObjective>();
		co.isdiggerCrane = digger;
		// The new controls start inactive so the tests can see the objective switch them on.
		co.snowTruck = O("Truck", rig); co.oldControls = O("Old", rig); co.craneControls = Off(O("New", rig));
		RotationControlScript rcs = co.rcs = co.craneControls.AddComponent<RotationControlScript>();
		rcs.joyStick = stick; rcs.slider = O("Slider", rig).transform; rcs.speedOffset = 1;
		co.digger = Arm("digerCrane 1", rig);
		co.lifter = Arm("lifterCraneClone", rig);
		return co;
	}

	static GameObject Arm(string name, Transform rig)
	{
		GameObject g = O(name, rig);
		TruckAnimator t = g.AddComponent<TruckAnimator>(); t.objects = new Transform[3];
		for (int i = 0; i < 3; i++) t.objects[i] = Anim(O("P" + i, g.transform), "p" + i).transform;
		return g;
	}

	[Fact]
	public void Job12_StickAndSliderDriveTheDigger()
	{
		World.Start();
		CraneObjective co = Crane(true);
		// One frame lets the objective pick the digger, because isdiggerCrane is true, and swap
		// which objects are active.
		F();
		Assert.True(co.digger.activeSelf && co.craneControls.activeSelf);
		Assert.False(co.lifter.activeSelf || co.snowTruck.activeSelf || co.oldControls.activeSelf);
		TruckAnimator t = co.digger.GetComponent<TruckAnimator>();
		// With speedOffset 1, the slider's 0.4 is expected as part 0's speed. The stick's offset
		// of 1.5 right and 0.75 down is expected as -0.25 on part 1 and a 0.5 degree turn of part
		// 2, each a third of the offset.
		co.rcs.slider.localPosition = new Vector3(0, 0.4f, 0);
		co.rcs.joyStick.transform.position += new Vector3(1.5f, -0.75f, 0);
		F();
		Assert.Equal(0.4f, Part(t, 0).speed, 4);
		Assert.Equal(-0.25f, Part(t, 1).speed, 4);
		Assert.True(Turned(t.objects[2], 0, 0.5f, 0));
		// The 0.4 / 60 below is one 1/60 s frame at part 0's speed of 0.4.
		t.horizRotate = 54.8f; Part(t, 0).time = 1.5f; F();
		Assert.Equal(55f, t.horizRotate);
		Assert.Equal(1 + 0.4f / 60, Part(t, 0).time, 4); // clamped to 1, then run at its speed
		NoErrors();
	}

	[Theory]
	[InlineData(RuntimePlatform.Android)]
	[InlineData(RuntimePlatform.WindowsEditor)]
	public void Job12_DragsTurnTheLifterWithinRange(RuntimePlatform platform)
	{
		// Runs once with touch input and once with the mouse, through the same Down, Drag and Up
		// helpers.
		World.Start(platform);
		CraneObjective co = Crane(false);
		co.rcs.speedOffset = 6;
		GameObject s = co.rcs.slider.gameObject;
		s.AddComponent<ScrollerDragScript>().cameraObject = co.rcs.joyStick.cameraObject;
		// Widens the slider's collider to 40 by 2 and tags it Scroller, so the later press at
		// (1000, 540) lands on the slider rather than on the knob.
		s.GetComponent<BoxCollider>().size = new Vector3(40, 2, 1);
		s.tag = "Scroller";
		F();
		Assert.True(co.lifter.activeSelf && !co.digger.activeSelf);
		TruckAnimator t = co.lifter.GetComponent<TruckAnimator>();
		Assert.Equal(50f, t.horizRotate);
		Vector3 rest = co.rcs.joyStick.transform.position;
		Down(960, 540 + 324); // on the knob, 3 up from the screen's centre
		t.horizRotate = 143.7f;
		Drag(1500, 540 + 324); // 108 pixels a unit: 5 right, held at radius 3
		// The knob is expected held at unit distance to the right, and horizRotate to move from
		// 143.7 to 144.
		Assert.True(Near(Vector3.right, co.rcs.joyStick.GetPosition()) && t.horizRotate == 144);
		Assert.True(Turned(t.objects[2], 144, 95, 86));
		Up();
		Assert.Equal(rest, co.rcs.joyStick.transform.position);
		Down(1000, 540); Drag(1000, 540 + 108 * 0.8f); F(); // on the scroller, 0.8 up
		// Dragged 0.8 up but expected at 0.5; part 0's speed of 3 is that 0.5 times speedOffset 6.
		Assert.True(Near(new Vector3(0, 0.5f, 0), s.transform.localPosition));
		Assert.Equal(3f, Part(t, 0).speed, 4);
		NoErrors();
	}

	[Fact]
	public void Job12_BucketAndPipesCompleteTheCraneObjective()
	{
		World.Start();
		CraneObjective co = Crane(true);
		int done = 0;
		// Adds 1 for each completion of this crane's objective and 100 for any other object, so
		// done counts only this objective and any stray completion shows at once.
		LevelObject.Objective_Complete += g => done += g == co.gameObject ? 1 : 100;
		GameObject arm = O("Arm", null, -500), bucket = O("Bucket", arm.transform), loaded = Off(O("Mud_small", bucket.transform));
		Animation clip = Anim(bucket, "b");
		// The bucket clip is frozen at speed 0 so At can set its time by hand; each time lower
		// than the last plays the clip backward, one frame per step.
		Anim(arm, "a"); clip["b"].speed = 0;
		void At(float time) { clip["b"].time = time; F(); }
		bucket.AddComponent<CraneBucket>().craneObjective = co;
		GameObject mud = Box(O("Mud", null, -500, 0, -3), "MudMud"), mud2 = Box(O("Mud2", null, -500, 0, -5), "MudMud");
		GameObject trolley = Box(O("Trolley", null, -500, 0, -20), "trali");
		At(0.5f);
		Assert.True(mud.activeSelf && !loaded.activeSelf); // no ray while the clip runs forward
		// Stepping back to 0.4 lets the bucket take the mud at z -3: the mud is hidden and the
		// bucket's load shows.
		At(0.4f);
		Assert.True(!mud.activeSelf && loaded.activeSelf);
		At(0.3f); // the next mud stays while the bucket is full
		Assert.True(mud2.activeSelf && done == 0);
		// With the trolley brought to z -2 while the bucket is full, the load is emptied and the
		// objective completes once.
		trolley.transform.position = new Vector3(-500, 0, -2); At(0.2f);
		Assert.True(!loaded.activeSelf && done == 1);
		// With the trolley gone, the next backward step takes the second mud at z -5.
		Off(trolley); At(0.1f);
		Assert.True(!mud2.activeSelf && loaded.activeSelf);

		GameObject pipes = O("Pipes", null, -600, 5), dest = Off(O("Dest"));
		CheckForTrali c = pipes.AddComponent<CheckForTrali>();
		c.craneObjective = co; c.rayOrigin = pipes.transform; c.destPipes = dest;
		// The trolley sits 5 below the pipes, which are also the ray origin; while it is untagged,
		// nothing changes.
		trolley.transform.position = new Vector3(-600, 0, 0); trolley.tag = "Untagged"; trolley.SetActive(true); F();
		Assert.True(pipes.activeSelf && !dest.activeSelf && done == 1);
		// Only the trali tag hides the pipes, shows the destination pipes and completes the
		// objective a second time.
		trolley.tag = "trali"; F();
		Assert.True(!pipes.activeSelf && dest.activeSelf && done == 2);
		NoErrors();
	}

	[Fact]
	public void Job12_HooksAreCarriedAndTracked()
	{
		World.Start();
		Transform crane = O("Crane", null, -700).transform, load = O("Load", null, -700).transform, other = O("Other", null, -700).transform;
		// The hook-tagged child of Load touching this trigger is expected to move Load under
		// Crane, while the untagged Rope leaves Other without a parent.
		GameObject catcher = Box(O("Catcher", crane), "Untagged", true);
		catcher.AddComponent<Rigidbody>(); catcher.AddComponent<HookCollision>();
		Box(O("Hook", load), "hook"); Box(O("Rope", other));
		F();
		Assert.True(load.parent == crane && other.parent == null);

		GameObject barrel = Box(O("Barrel", null, -800)), hook = Box(O("Hook", null, -800), "hook");
		barrel.AddComponent<Rigidbody>();
		VehicleControl own = Vc(barrel);
		HookCollisionScript h = barrel.AddComponent<HookCollisionScript>();
		F(2); // enter, then stay
		Assert.Equal(own, Get(h, "dsObj"));
		Transform t = O("Truck", null, 0, 50).transform;
		VehicleControl truck = Vc(t.gameObject);
		// Builds a chain of five links under the truck and makes the last one a hook-tagged
		// trigger.
		for (int i = 0; i < 5; i++) t = O("Link" + i, t).transform;
		Box(t.gameObject, "hook", true);
		t.position = barrel.transform.position; F(); // no look-up during a stay contact
		Assert.Equal(own, Get(h, "dsObj"));
		// Moving both hooks 10 up ends their contacts and clears isCollidedWithHook.
		hook.transform.position += Vector3.up * 10; t.position += Vector3.up * 10; F();
		Assert.False((bool)Get(h, "isCollidedWithHook"));
		t.position = barrel.transform.position; F(); // five levels up from the hook
		Assert.Equal(truck, Get(h, "dsObj"));
		NoErrors();
	}

	[Fact]
	public void Job13_IceCountsDownAndSteepBoosts()
	{
		World.Start();
		GameObject done = null;
		LevelObject.Objective_Complete += g => done = g;
		GameObject zone = O("Zone", null, -900), ice = O("Ice", zone.transform), next = Off(O("Next"));
		O("Ice1", ice.transform); O("Ice2", ice.transform);
		// A 4-unit trigger with a Rigidbody, so blocks placed inside it are detected.
		Box(zone, "Untagged", true, 4).AddComponent<Rigidbody>();
		RemoveIceObjective r = zone.AddComponent<RemoveIceObjective>();
		r.NumberOFBlockToRemove = 2; r.next = next;
		// A is a block inside the zone and is expected to be destroyed; the untagged rock stays; B
		// starts outside, at x -950.
		GameObject a = Box(O("A", null, -900), "block"), rock = Box(O("Rock", null, -900)), b = Box(O("B", null, -950), "block");
		GameObject car = O("Car");
		VehicleControl vc = Vc(car);
		InCreaseSpeedOnSteep s = car.AddComponent<InCreaseSpeedOnSteep>(); s.ds = vc;
		F();
		Assert.True(r.NumberOFBlockToRemove == 1 && a == null && rock != null && done == null);
		Assert.Equal(105f, vc.carSetting.carPower); // pitch 0 < 330: boosted even when flat
		b.transform.position = zone.transform.position;
		car.transform.rotation = Quaternion.Euler(-20, 0, 0); // pitch 340 degrees, not below 330
		vc.carSetting.carPower = 300;
		F();
		// The count reaching 0 turns on next, disables the zone's collider and reports the zone as
		// the completed objective.
		Assert.True(r.NumberOFBlockToRemove == 0 && b == null && next.activeSelf && !zone.collider.enabled && done == zone);
		Assert.False(ice.transform.GetChild(0).gameObject.activeSelf || ice.transform.GetChild(1).gameObject.activeSelf);
		Assert.Equal(100f, vc.carSetting.carPower); // the base cached at Start
		NoErrors();
	}

	/// <summary>
	/// A path whose nodes N1 to N3 lie 5, 10 and 15 ahead of its origin, and a mover at that origin
	/// with speed 6 that starts at a node chosen by hand.
	/// </summary>
	static Way_Points Traffic(float x, bool circular)
	{
		PathWay path = O("Path", null, x).AddComponent<PathWay>();
		path.isCircular = circular;
		for (int i = 1; i < 4; i++) O("N" + i, path.transform, 0, 0, 5 * i);
		Way_Points w = O("Traffic", null, x).AddComponent<Way_Points>();
		w.path = path; w.speed = 6; w.turnSpeed = 5; w.isCustomStart = true;
		return w;
	}

	[Fact]
	public void Job14_TrafficFollowsPathAndWaitsForCars()
	{
		World.Start();
		Way_Points w = Traffic(-1000, true);
		Transform n1 = w.path.transform.GetChild(0), n2 = w.path.transform.GetChild(1), n3 = w.path.transform.GetChild(2);
		w.objectToMoveTowards = n2; // the custom start node
		w.gameObject.AddComponent<CheckForTrafficCollision>();
		Way_Points open = Traffic(-1050, false); // 3 short of N1, its last node
		open.transform.position = (open.objectToMoveTowards = open.path.transform.GetChild(0)).position - 3 * Vector3.forward;
		F();
		// The children in reverse order, the path's own root left out.
		Assert.Equal(new[] { n3, n2, n1 }, w.path.nodes);
		// N2 sits at index 1 of the reversed node list.
		Assert.Equal(1, w.currentNodeIndex);
		F(90); // 0.1 a frame: within 2 of N2 after 80 frames
		Assert.True(w.currentNodeIndex == 2 && w.objectToMoveTowards == n1); // the loop's last node is visited
		// A car-tagged 2-unit box 5 ahead is expected to stop and disable the mover.
		GameObject ahead = Box(O("Ahead"), "car", false, 2);
		ahead.transform.position = w.transform.position + w.transform.forward * 5; F();
		Vector3 at = w.transform.position;
		ahead.tag = "Untagged"; F(30); // other tags leave it stopped
		Assert.True(!w.enabled && at == w.transform.position);
		// Hiding the blocker lets the mover run again within two frames.
		Off(ahead); F(2);
		Assert.True(w.enabled && at != w.transform.position);
		w.transform.position = n1.position + Vector3.forward; F(); // the loop wraps after its last node
		Assert.True(w.currentNodeIndex == 0 && w.objectToMoveTowards == n3);
		Assert.True(open.currentNodeIndex == 2 && !open.enabled); // stopped at its last node, not before
		Assert.InRange((open.transform.position - open.objectToMoveTowards.position).magnitude, 0, 2);
		NoErrors();
	}

	[Fact]
	public void Job14_CarsManagerAndWheelsOnGround()
	{
		World.Start();
		CarsManager m = O("CarsManager").AddComponent<CarsManager>();
		m.CarPoints = O("CarPoints");
		O("P1", m.CarPoints.transform); O("P2", m.CarPoints.transform);
		m.GamePlayObject = Off(O("Traffic"));
		GameObject body = O("Car", null, -1100, 1), wheel = O("Wheel", body.transform);
		Car car = body.AddComponent<Car>();
		car.Wheels = new[] { wheel };
		car.colliders = new[] { O("Collider", body.transform).AddComponent<WheelCollider>() };
		Box(O("Ground", null, -1100, 0.2f)); // top 0.3 below the wheel, within 0.5 + 0.3
		F(60);
		// After 60 frames the gameplay object is on and the private paths list holds 2, one per
		// child of CarPoints.
		Assert.True(m.GamePlayObject.activeSelf && ((ArrayList)Get(m, "paths")).Count == 2);
		Assert.True(Near(new Vector3(0, 0.2f, 0), wheel.transform.localPosition)); // radius - 0.3
	}

	[Fact]
	public void Job15_NightLightsAndCameraTargetTurn()
	{
		World.Start();
		GameObject lamp = O("Lamp"), weather = O("Weather");
		LightSwitcher ls = O("Switcher").AddComponent<LightSwitcher>();
		ls.LightsToTurnOn = new[] { lamp };
		F();
		Assert.False(lamp.activeSelf); // day
		// The state is set while the weather object is inactive, so the change is seen only once
		// that object is activated.
		Off(weather).AddComponent<Environment>().state = Environment.EnvironmentStates.nightFoggy;
		weather.SetActive(true);
		Assert.True(Environment.CurrentEnvironment == Environment.EnvironmentStates.nightFoggy && lamp.activeSelf);
		ls.enabled = false; Off(lamp); Off(weather).SetActive(true);
		Assert.False(lamp.activeSelf); // the handler left with OnDisable

		RotateCameraTarget r = O("Probe", null, -1200, 5).AddComponent<RotateCameraTarget>();
		// Only contact with something tagged bridge is expected to turn the camera target 90
		// degrees about y; the probe sits 5 above the deck.
		r.cameraTarget = O("Target").transform; r.rotateAngle = 90; r.tags = new[] { "bridge" };
		GameObject deck = Box(O("Deck", null, -1200), "bridge");
		F(3);
		Assert.True(Turned(r.cameraTarget, 0, 90, 0));
		deck.tag = "road"; F();
		Assert.True(Turned(r.cameraTarget, 0, 0, 0)); // turned back
		deck.tag = "bridge"; F(2);
		Assert.True(Turned(r.cameraTarget, 0, 90, 0));
		r.names = new[] { "Deck" }; deck.tag = "road"; F(3); // the name matches, the tag does not
		Assert.True(Turned(r.cameraTarget, 0, 90, 0));
	}

	[Fact]
	public void Job16_TimedHelpers()
	{
		World.Start();
		GameObject y = O("Yield"), doomed = O("Doomed");
		y.AddComponent<YieldTestScript>(); doomed.AddComponent<destroy>();
		ViewFPS fps = O("Fps").AddComponent<ViewFPS>();
		F(115); // 1.9 s after Start
		Assert.True(Turned(y.transform, 10, 0, 0));
		// 115 frames at 1/60 s is about 1.92 s, when the object is tilted 10 degrees about x; 12
		// frames later, about 2.12 s in, it is expected level again.
		F(12);
		Assert.True(Turned(y.transform, 0, 0, 0));
		// At 415 frames, about 6.92 s in, the object still exists.
		F(288);
		Assert.True(doomed != null);
		F(12); // past 7 s
		Assert.True(doomed == null);
		// With a steady 1/60 s step, lastFPS is expected at 60 or 61.
		Assert.InRange((int)Get(fps, "lastFPS"), 60, 61);
	}

	[Fact]
	public void Job16_AnimationHelpers()
	{
		World.Start();
		GameObject walker = O("Walker");
		Animator an = walker.AddComponent<Animator>();
		walker.AddComponent<AnimatorController>();
		// Moving 0.3 and 0.4 in one frame gives speed 0.5, the length of that move, rather than 30
		// per second.
		F(); walker.transform.position += new Vector3(0.3f, 0.4f, 0); F();
		Assert.Equal(0.5f, an.GetFloat("speed"), 4);

		BikeAnimationController bike = O("Bike").AddComponent<BikeAnimationController>();
		Animation ba = bike.animationComponent = bike.gameObject.AddComponent<Animation>();
		EngineHost.SetAxis("Horizontal", -0.5f); F();
		Assert.True(On(ba, "DriveLeft") && !On(ba, "DriveRight"));
		EngineHost.SetAxis("Horizontal", 0);
		bike.animateSteer(-10, 30);
		bike.animateSteer(10, 30); // right within the maximum
		F();
		Assert.True(On(ba, "DriveRight") && !On(ba, "DriveLeft"));

		AnimationManager am = O("Police").AddComponent<AnimationManager>();
		Animation pa = am.policeAnimationComponent = Anim(am.gameObject, "run");
		am.fireAnimation = new AnimationClip { name = "fire" };
		// FireAnimation is expected to make fire the animation's clip and play it in place of run.
		F(); am.FireAnimation(); F();
		Assert.True(On(pa, "fire") && !On(pa, "run") && pa.clip == am.fireAnimation);
		bool ended = false;
		AnimationManager.PoliceAnimationFinished += () => ended = true;
		am.EndANimationFinished();
		Assert.True(ended);
		NoErrors();
	}

	[Fact]
	public void Job17_UtilsAndCurrentLevelObjective()
	{
		GameScene scene = World.Start();
		EngineHost.SetScreen(1920, 1080);
		// Both results fit scaling from a 960 by 640 base: 480 × 1920/960 = 960 and 320 × 1080/640
		// = 540.
		Assert.True(Utils.getX(480) == 960 && Utils.getY(320) == 540);
		Assert.Equal(2.667f, Utils.getMultiObjectY(O("Sprite").transform), 3); // 960/640, not 640/960
		BasePoint point = O("Point").AddComponent<BasePoint>();
		point.tagging = 3;
		Assert.Equal(3, point.GetTagging());

		// Level 1 and truck 1 are stored before gameplay loads, and the current level is then
		// expected to be Level1.
		PlayerPrefs.SetInt("level", 1); PlayerPrefs.SetInt("Truck", 1);
		scene.sceneManager.LoadGamePlay(); F();
		GameObject level = World.Find("LevelManager").GetComponent<LevelManager>().getCurrentLevel();
		LinkedLevels chain = level.GetComponent<LinkedLevels>();
		Assert.True(level.name == "Level1" && chain.getCurrentObjective().name == "Pick");
		// Completing Pick moves the chain on to Drop, and completing Drop leaves no current
		// objective.
		chain.getCurrentObjective().GetComponent<LevelObject>().ObjectiveCompleted();
		Assert.Equal("Drop", chain.getCurrentObjective().name);
		chain.getCurrentObjective().GetComponent<LevelObject>().ObjectiveCompleted();
		Assert.Null(chain.getCurrentObjective());
		NoErrors();
	}
}
