/*
 * Drives a four-wheeled rigidbody car on every physics step. Start creates a WheelCollider for
 * each of the four wheel transforms and sets their suspension and friction. FixedUpdate reads
 * input, chooses a gear and moves the centre of mass. It also updates lights, tyre grip, nitro,
 * wheel visuals and skid effects. It averages the drive-wheel RPM into motorRPM and turns that
 * into motor torque through the gear ratio and efficiencyTable. Collisions can fail the level,
 * cost a life, or raise slip2 on another VehicleControl car to cut its grip.
 */
using UnityEngine;

public class VehicleControl:MonoBehaviour
{
	public LevelManager levelManager;
	public GameObject sound;
	/// <summary>
	/// Player input is read in FixedUpdate only while this is true. Otherwise accel, brake and
	/// shift stay cleared, and steer keeps its last value.
	/// </summary>
	public bool active = false;
	public CarWheels carWheels;
	public CarLights carLights;
	public CarSounds carSounds;
	public CarParticles carParticles;
	public CarSetting carSetting;
	/// <summary>
	/// Eased toward the steering input by at most 0.07 per physics step.
	/// </summary>
	private float steer;
	private float accel;
	private bool brake;
	/// <summary>
	/// Nitro latch. It is cleared once powerShift drains to 0 and set again only after powerShift
	/// refills above 20.
	/// </summary>
	private bool shifmotor;
	[HideInInspector]
	public bool shift = false;
	[HideInInspector]
	public float speed;
	[HideInInspector]
	public float curTorque = 100f;
	[HideInInspector]
	public float powerShift = 100f;
	/// <summary>
	/// While Time.timeSinceLevelLoad is below this, ShiftUp and ShiftDown do nothing.
	/// </summary>
	private float shiftDelay;
	private AudioSource audioSource;
	[HideInInspector]
	public float motorRPM;
	private float wantedRPM;
	private float torque = 100f;
	private float w_rotate;
	/// <summary>
	/// slip and slip2 are added together and divide carSetting.stiffness in both friction curves,
	/// so larger values mean less grip.
	/// </summary>
	private float slip = 0;
	private float slip2 = 0;
	/// <summary>
	/// Speed from the previous step, used to spot a drop of more than 10 km/h within one step.
	/// </summary>
	private float lastSpeed = -10f;
	private WheelComponent[] wheels;
	/// <summary>
	/// Torque factor indexed by motorRPM / efficiencyTableStep, so each entry covers 250 RPM. For
	/// example, motorRPM 1800 gives index 7 and factor 1.
	/// </summary>
	private float[] efficiencyTable = new float[]{ 	0.6f,
													0.65f,
													0.7f,
													0.75f,
													0.8f,
													0.85f,
													0.9f,
													1f,
													1f,
													0.95f,
													0.8f,
													0.7f,
													0.6f,
													0.5f,
													0.45f,
													0.4f,
													0.36f,
													0.33f,
													0.3f,
													0.2f,
													0.1f,
													0.05f};
	private float efficiencyTableStep = 250f;
	[HideInInspector]
	public int currentGear = 1;
	/// <summary>
	/// One skid particle object per wheel, in the same order as wheels, created on first ground
	/// contact.
	/// </summary>
	private GameObject[] Particle = new GameObject[4];


	/// <summary>
	/// HUD fields that take the place of the keyboard on every platform except the Windows editor.
	/// </summary>
	public float hudSpeed;
	public float hudSteer;
	public bool hudBrake;
	public bool hudNitro;
	public GameObject backMirror;
	private float steer2;
	public float hudSteerDivider = 280;


	[System.Serializable]
	public class CarWheels
	{
		public ConnectWheel wheels;
		public WheelSetting setting;
	}
	
	
	[System.Serializable]
	public class ConnectWheel
	{
		public Transform frontRight;
		public Transform frontLeft;
		public Transform backRight;
		public Transform backLeft;
		/// <summary>
		/// If neither drive flag is set, FixedUpdate forces accel to 0.
		/// </summary>
		public bool frontWheelDrive = true;
		public bool backWheelDrive = true;
	}
	
	[System.Serializable]
	public class WheelSetting
	{
		/// <summary>
		/// When false, Radius replaces the radius copied from the temporary WheelCollider on the
		/// wheel mesh.
		/// </summary>
		public bool AutomaticRadius = true;
		public float Radius = 0.25f;
		public float Weight = 3f;
		public float Distance = 0.2f;
	}
	
	[System.Serializable]
	public class CarLights
	{
		public Light[] brakeLights;
    	public Light[] reverseLights;
	}
	
	[System.Serializable]
	public class CarSounds
	{
		public AudioSource nitro;
		public AudioSource switchGear;
	}
	
	[System.Serializable]
	public class CarParticles
	{
		public GameObject brakeParticlePerfab;
		public ParticleSystem shiftParticle1;
		public ParticleSystem shiftParticle2;
		private GameObject[] wheelParticle = new GameObject[4];
	}
	
	[System.Serializable]
	public class CarSetting
	{
		public bool showNormalGizmos;
		public Transform carSteer;
		/// <summary>
		/// Target collider RPM at full throttle. Drive wheels that turn faster than the smoothed
		/// target get no motor torque.
		/// </summary>
		public float wantedRpm = 5000f;
		public float springs = 1000f;
		public float dampers = 2f;
		public float carPower = 100f;
		public float shiftPower = 150f;
		public float brakePower = 2000f;
		public HitGround[] hitGround;
		/// <summary>
		/// Applied to the rigidbody at the start of each FixedUpdate. Later in the step its x and z
		/// are rewritten, so those changes take effect on the next step.
		/// </summary>
		public Vector3 shiftCentre = new Vector3( 0f, -0.25f, 0f);
		public float maxSteerAngle = 30f;
		public float shiftDownRPM = 1500f;
		public float shiftUpRPM = 2500f;
		public float idleRPM = 500f;
		public float stiffness = 0.1f;
		public bool automatic = true;
		/// <summary>
		/// Ratios by gear index. Because index 0 is negative, torque in gear 0 is negative, which
		/// drives the car backwards.
		/// </summary>
		public float[] gears = new float[]{-10f, 9f, 6f, 4.5f, 3f, 2.5f};
	}
	
	[System.Serializable]
	public class HitGround
	{
		/// <summary>
		/// Compared with the tag of the surface under each wheel to pick skid sounds and particle
		/// colour.
		/// </summary>
		public string tag = "street";
		public bool grounded;
		public AudioClip brakeSound;
		public AudioClip groundSound;
		public Color brakeColor;
	}
	
	/// <summary>
	/// Links a visible wheel transform to its generated WheelCollider. rotation is the wheel's spin
	/// angle in degrees, and pos_y is the highest local height the wheel may take.
	/// </summary>
	class WheelComponent
	{
		public Transform wheel;
		public WheelCollider collider;
		public Vector3 startPos;
		public float rotation;
		public float maxSteer;
		public bool drive;
		public float pos_y;
	}
	
	/// <summary>
	/// Creates a child object at the wheel's position, with the car's rotation, to hold the working
	/// WheelCollider. The collider added to the wheel mesh is used only to copy its radius, then
	/// destroyed. The pos_y argument is overwritten with the child's local height.
	/// </summary>
	WheelComponent SetWheelComponent (Transform wheel, float maxSteer, bool drive, float pos_y)
	{
		WheelComponent comp = new WheelComponent ();
	
		GameObject NewCollider = new GameObject (wheel.name + "WheelCollider");
		NewCollider.transform.parent = transform;
		NewCollider.transform.position = wheel.position;
		NewCollider.transform.eulerAngles = transform.eulerAngles;
		
		pos_y = NewCollider.transform.localPosition.y;
		
		wheel.gameObject.AddComponent<WheelCollider>();
		WheelCollider wheelCollider =(WheelCollider) NewCollider.AddComponent(typeof(WheelCollider));
		wheelCollider.transform.localScale = wheel.localScale;
		wheelCollider.radius = wheel.GetComponent<WheelCollider>().radius;
		Destroy(wheel.transform.GetComponent<WheelCollider>());
		
		comp.wheel = wheel;
		comp.collider = NewCollider.GetComponent<WheelCollider>();
		comp.drive = drive;
		comp.pos_y = pos_y;
		comp.maxSteer = maxSteer;
		comp.startPos = NewCollider.transform.localPosition;
		
		return comp;
	}
	
	void Start ()
	{
		// Order matters: FixedUpdate treats indices 2 and 3 as the back wheels when handling the
		// handbrake and skids.
		wheels = new WheelComponent[4];
		
		wheels [0] = SetWheelComponent(carWheels.wheels.frontRight, carSetting.maxSteerAngle, carWheels.wheels.frontWheelDrive, carWheels.wheels.frontRight.position.y);
		wheels [1] = SetWheelComponent(carWheels.wheels.frontLeft, carSetting.maxSteerAngle, carWheels.wheels.frontWheelDrive, carWheels.wheels.frontLeft.position.y);
		// The back wheels get maxSteer 0, so they never steer.
		wheels [2] = SetWheelComponent(carWheels.wheels.backRight, 0, carWheels.wheels.backWheelDrive, carWheels.wheels.backRight.position.y);
		wheels [3] = SetWheelComponent(carWheels.wheels.backLeft, 0, carWheels.wheels.backWheelDrive, carWheels.wheels.backLeft.position.y);
		
		foreach (WheelComponent comp in wheels) {
			WheelCollider collider = comp.collider;
			
			collider.suspensionDistance = carWheels.setting.Distance;
			JointSpring spring = collider.suspensionSpring;
			spring.spring = carSetting.springs;
			spring.damper = carSetting.dampers;
			collider.suspensionSpring = spring;
			if (!carWheels.setting.AutomaticRadius){
				collider.radius = carWheels.setting.Radius;
			}
			collider.mass =carWheels.setting.Weight;
			
			
			// The curve shape is set once here. FixedUpdate recalculates only the stiffness on
			// every step.
			WheelFrictionCurve curve = collider.forwardFriction;
			curve.asymptoteValue = 5000f;
			curve.extremumSlip = 2f;
			curve.asymptoteSlip = 20f;
			curve.stiffness = carSetting.stiffness;
			collider.forwardFriction = curve;
			
			curve = collider.sidewaysFriction;
			curve.asymptoteValue = 7500f;
			curve.asymptoteSlip = 2f;
			curve.stiffness = carSetting.stiffness;
			collider.sidewaysFriction = curve;
		}
		
		audioSource = (AudioSource)GetComponent(typeof(AudioSource));
		
		if (audioSource == null) {
			Debug.Log ("No audio please add one");
		}
		
	}

	public void enableBackMirror (bool enableMirror)
	{
		if (backMirror) {
		
			backMirror.SetActive (enableMirror);
		}
	}
	/// <summary>
	/// Moves up one gear unless the shift delay is still running or the car is in the last gear.
	/// Further shifts are then blocked for 1 second.
	/// </summary>
	public void ShiftUp ()
	{		
		float time = Time.timeSinceLevelLoad;
		
		if (time < shiftDelay) {
			return;
		}
		
		if (currentGear < carSetting.gears.Length - 1) {
			if (!carSounds.switchGear.isPlaying) {
				carSounds.switchGear.audio.Play ();
			}
			
			currentGear++;
			shiftDelay = time + 1f;
		}
	}
	/// <summary>
	/// Moves down one gear to no lower than 0. Further shifts are then blocked for only 0.1 second.
	/// </summary>
	public void ShiftDown ()
	{		
		float time = Time.timeSinceLevelLoad;
		
		if (time < shiftDelay) {
			return;
		}
		
		if (currentGear > 0) {
			if (!carSounds.switchGear.isPlaying) {
				carSounds.switchGear.audio.Play ();
			}
			
			currentGear--;
			shiftDelay = time + 0.1f;
		}
	}
	void OnCollisionEnter (Collision collision)
	{
		// A Finish tag fails the level. Traffic and road_along cost one life and play the crash
		// sound. Any tag other than traffic, road and road_along also plays the sound.
		if (collision.gameObject.tag == "Finish") {
			levelManager.levelFailed (null);
		}
		
		Debug.Log (collision.gameObject.name);
		if (collision.gameObject.tag == "traffic" ||  collision.gameObject.tag == "road_along") {
			GameConstants.life--;
			Debug.Log ("In Traffic ");
			sound.audio.Play ();
		}
		
		if (collision.gameObject.tag != "traffic" && collision.gameObject.tag != "road" && collision.gameObject.tag != "road_along") {
			sound.audio.Play ();
		}
		
		// When the other body's root is a car, its slip2 is set from the impact speed, capped at
		// 10. This car's spin is then halved, with its x and z angular velocity reversed, and its
		// vertical velocity is cut by 20%.
		if (collision.transform.root.GetComponent<VehicleControl> ()) {
			collision.transform.root.GetComponent<VehicleControl> ().slip2 = Mathf.Clamp (collision.relativeVelocity.magnitude, 0, 10);
			rigidbody.angularVelocity = new Vector3 (-rigidbody.angularVelocity.x * 0.5f, rigidbody.angularVelocity.y * 0.5f, -rigidbody.angularVelocity.z * 0.5f);
			rigidbody.velocity = new Vector3 (rigidbody.velocity.x, rigidbody.velocity.y * 0.8f, rigidbody.velocity.z);
		}
	}
	
	void OnCollisionStay (Collision collision)
	{
		if (collision.transform.root.GetComponent<VehicleControl> ()) {
		
			// Keeps the touching car's grip low for as long as the contact lasts.
			collision.transform.root.GetComponent<VehicleControl> ().slip2 = 5;
		}
	}
	
	void FixedUpdate ()
	{
		// Converts m/s to km/h.
		speed = rigidbody.velocity.magnitude * 3.6f;
		
		// A sudden drop, such as a crash, sets slip from the previous speed. For example, going
		// from 90 to 75 km/h gives slip 6.
		if (speed < lastSpeed - 10f && slip < 10) {
			slip = lastSpeed / 15;
		}
		
		if (slip2 != 0) {
		
			slip2 = Mathf.MoveTowards (slip2, 0, 0.1f);
		}
		
		lastSpeed = speed;
		
		rigidbody.centerOfMass = carSetting.shiftCentre;
		
		// Cleared on every step, so an inactive car gets no throttle, brake or nitro.
		accel = 0;
		brake = false;
		shift = false;
		
		if (active) {
			if (carWheels.wheels.frontWheelDrive || carWheels.wheels.backWheelDrive) {
				
				// Only the Windows editor uses the keyboard axes and the Jump button. Every other
				// platform reads the HUD fields.
				if (Application.platform == RuntimePlatform.WindowsEditor) {
					steer = Mathf.MoveTowards (steer, Input.GetAxis ("Horizontal"), 0.07f);
					accel = Input.GetAxis ("Vertical");
					brake = Input.GetButton ("Jump");
					shift = Input.GetKey (KeyCode.LeftShift) || Input.GetKey (KeyCode.RightShift);
				} else {
					steer = Mathf.MoveTowards (steer, hudSteer, 0.07f);
					accel = hudSpeed;
					brake = hudBrake;
					shift = hudNitro;
				}
			}
		}
		
		if (!carSetting.automatic) {
			if (Input.GetKeyDown ("page up")) {
				ShiftUp ();
			}
			
			if (Input.GetKeyDown ("page down")) {
				ShiftDown ();
			}
		}
		
		if (!carWheels.wheels.frontWheelDrive && !carWheels.wheels.backWheelDrive) {
			accel = 0;
		}
		
		if (carSetting.carSteer) {
			// The steering wheel model turns 90 degrees per unit of steer.
			carSetting.carSteer.localEulerAngles = new Vector3 (12.87916f, 0, steer * -90);
		}
		
		// Automatic gearbox. Below 5 km/h, negative throttle drops from gear 1 to 0 and positive
		// throttle climbs from 0 to 1. Otherwise it shifts up above shiftUpRPM under throttle
		// without the brake, and down below shiftDownRPM while above gear 1.
		if (carSetting.automatic && currentGear == 1 && accel < 0) {
			if (speed < 5f) {
				ShiftDown ();
			}
		} else if (carSetting.automatic && currentGear == 0 && accel > 0f) {
			if (speed < 5f) {
				ShiftUp ();
			}
		} else if (carSetting.automatic && motorRPM > carSetting.shiftUpRPM && accel > 0f && !brake) {
			ShiftUp ();
		}else if (carSetting.automatic && motorRPM < carSetting.shiftDownRPM && currentGear > 1) {
			ShiftDown ();
		}
			
		if (currentGear == 0) {
			carSetting.shiftCentre.z = -accel / 3;
			
			// The default limit is gears[0] * -10 = 100 km/h. Below it, accel is negated, and the
			// negative gear-0 ratio then turns pressing back into backward motion.
			if (speed < carSetting.gears [0] * -10) {
				accel = -accel;
			}
		} else {
			// Higher gears tilt the body less. For example, full throttle in gear 2 gives z =
			// -0.25.
			carSetting.shiftCentre.z = -(accel / currentGear) / 2;
		}
		
		// The sideways shift grows with steer and speed but stays within 0.1 either side.
		carSetting.shiftCentre.x = -Mathf.Clamp (steer * (speed / 100), -0.1f, 0.1f);
		
		foreach (Light light in carLights.brakeLights) {
			// Rises by 0.5 intensity per step while braking, on negative throttle or when nearly
			// stopped. The light is disabled once intensity reaches 0.
			if (brake || ((accel < 0) || (speed < 1))) {
				light.intensity = Mathf.MoveTowards (light.intensity, 8f, 0.5f);
			} else {
				light.intensity = Mathf.MoveTowards (light.intensity, 0, 0.5f);
			}
			
			light.enabled = (light.intensity == 0) ? false : true;
		}
		
		foreach (Light light in carLights.reverseLights) {
			if ((speed > 2) && (currentGear == 0)) {
				light.intensity = Mathf.MoveTowards (light.intensity, 8f, 0.5f);
			} else {
				light.intensity = Mathf.MoveTowards (light.intensity, 0, 0.5f);
			}
			
			light.enabled = (light.intensity == 0) ? false : true;
		}
		
		// Each step keeps 90% of the old value and adds 10% of wantedRpm times throttle, so steady
		// full throttle approaches 5000.
		wantedRPM = (carSetting.wantedRpm * accel) * 0.1f + (wantedRPM * 0.9f);
		
		float rpm = 0;
		int motorizedWheels = 0;
		bool floorContact = false;
		int wheelIndex = 0;
		
		for (int i = 0; i < wheels.Length; i++) {
			WheelComponent comp = wheels [i];
			WheelCollider collider = comp.collider;
			
			if (comp.drive) {
				// With the brake held in gear 0 or 1, drive wheels count throttle times idleRPM
				// instead of their real RPM, so the engine revs in place. The body then rocks
				// through PingPong on shiftCentre.z.
				if (brake && currentGear < 2) {
					rpm += (accel * carSetting.idleRPM);
					
					if (rpm > 1f) {
						carSetting.shiftCentre.z = Mathf.PingPong (Time.time * (accel * 10f), 1f) - 0.5f;
						
					} else {
						carSetting.shiftCentre.z = 0f;
					}
					
				} else {
					rpm += collider.rpm;
				}
				
				motorizedWheels ++;
			}
			
			// Brake
			if (brake || accel < 0f) {
				// Negative throttle brakes every wheel, but the brake button alone brakes only
				// indices 2 and 3. A braked wheel sets wantedRPM to 0, takes brakePower, and
				// resets its spin angle to the last angle stored in w_rotate.
				if ((accel < 0) || (brake && (comp == wheels [2] || comp == wheels [3]))) {
					if (brake && accel > 0) {
						// Braking while on throttle drives slip toward 10, which is a drift.
						// Otherwise slip heads toward 5 while moving and toward 0 when stopped.
						slip = Mathf.Lerp (slip, 10, accel * 0.02f);
					} else if (speed > 1) {
						slip = Mathf.Lerp (slip, 5, 0.002f);
					} else {
						slip = Mathf.Lerp (slip, 0f, 0.02f);
					}
					
					wantedRPM = 0f;
					collider.brakeTorque = carSetting.brakePower;
					comp.rotation = w_rotate;
				}
			} else {
				// While rolling, a small brake torque of 200 holds the car when there is no
				// throttle or speed is under 10 km/h.
				collider.brakeTorque = (accel == 0 || speed < 10) ? 200 : 1;
				if(speed > 0)
				{
					if(speed > 20)
					{
						slip = Mathf.Lerp(slip,1 + Mathf.Abs(steer),Time.deltaTime/5);
					}else
					{
						slip = Mathf.Lerp(slip,1.5f,Time.deltaTime);
					}
				}else
				{
					slip = Mathf.Lerp(slip,0,Time.deltaTime);
				}
				w_rotate = comp.rotation;
			}

			var curve = collider.forwardFriction;
			curve.asymptoteValue = 5000f;
			curve.extremumSlip = 2f;
			curve.asymptoteSlip = 20f;
			// For example, stiffness 0.1 with slip 1.5 and slip2 0 gives a stiffness of about
			// 0.067.
			curve.stiffness = (carSetting.stiffness) / (slip + slip2);
			collider.forwardFriction = curve;
			
			curve = collider.sidewaysFriction;
			
			curve.stiffness = (carSetting.stiffness) / (slip + slip2);
			collider.sidewaysFriction = curve;
			
			// Nitro needs the shift input, gear 2 or higher, more than 50 km/h, nearly straight
			// steering and the latch. While the reserve lasts, torque comes from shiftPower.
			if ((shift) && (currentGear > 1) && (speed > 50f && shifmotor) && Mathf.Abs(steer) < 0.2f) {
				if (powerShift == 0f) {
					shifmotor = false;
				}
				
				powerShift = Mathf.MoveTowards (powerShift, 0, Time.deltaTime * 10f);
				carSounds.nitro.volume = Mathf.Lerp (carSounds.nitro.volume, 1f, Time.deltaTime * 10f);

				if (!carSounds.nitro.isPlaying) {
					carSounds.nitro.audio.Play ();
				}
				
				curTorque = (powerShift > 0f) ? carSetting.shiftPower : carSetting.carPower;
				carParticles.shiftParticle1.emissionRate = Mathf.Lerp (carParticles.shiftParticle1.emissionRate, (powerShift > 0) ? 50 : 0, Time.deltaTime * 10f);
                carParticles.shiftParticle2.emissionRate = Mathf.Lerp (carParticles.shiftParticle2.emissionRate, (powerShift > 0) ? 50 : 0, Time.deltaTime * 10f);
			} else {
				
				// Outside nitro, the latch resets above 20 reserve, the sound fades and then
				// stops, and torque returns to carPower.
				if (powerShift > 20f) {
					shifmotor = true;
				}
				carSounds.nitro.volume = Mathf.MoveTowards (carSounds.nitro.volume, 0f, Time.deltaTime * 2f);
				
				if (carSounds.nitro.volume == 0f) {
					carSounds.nitro.Stop ();
				}
				
				powerShift = Mathf.MoveTowards (powerShift, 100f, Time.deltaTime * 5f);
				curTorque = carSetting.carPower;
				carParticles.shiftParticle1.emissionRate = Mathf.Lerp (carParticles.shiftParticle1.emissionRate, 0, Time.deltaTime * 10f);
				carParticles.shiftParticle2.emissionRate = Mathf.Lerp (carParticles.shiftParticle2.emissionRate, 0, Time.deltaTime * 10f);
			}
			
			// RPM times 360/60 gives degrees per second. The result is wrapped into 0..360.
			comp.rotation = Mathf.Repeat (comp.rotation + Time.deltaTime * collider.rpm * 360f / 60f, 360f);
			comp.wheel.localRotation = Quaternion.Euler (comp.rotation, collider.steerAngle, 0f);
			
			Vector3 pos = comp.wheel.localPosition;
			WheelHit hit;
			
			if (collider.GetGroundHit (out hit)) {
				if (carParticles.brakeParticlePerfab) {
					if (Particle[wheelIndex] == null) {
						// The new particle object gets its own AudioSource, and the ParticleSystem
						// is read from this instance.
						Particle[wheelIndex] = Instantiate(carParticles.brakeParticlePerfab, comp.wheel.position, Quaternion.identity) as GameObject;
						Particle[wheelIndex].name = "WheelParticle";
						Particle[wheelIndex].transform.parent = transform;
						Particle[wheelIndex].AddComponent<AudioSource>();
					}

					ParticleSystem ps = Particle[wheelIndex].GetComponent<ParticleSystem>();
					
					bool grounded = false;
					
					// Every matching entry applies in turn, so if tags repeat, the last match
					// wins.
					for (int g = 0; g < carSetting.hitGround.Length; g ++) {
						if (hit.collider.CompareTag (carSetting.hitGround [g].tag)) {
							grounded = carSetting.hitGround [g].grounded;
							
							if ((brake || slip > 3f) && speed > 10) {
								Particle[wheelIndex].audio.clip = carSetting.hitGround [g].brakeSound;
							} else if ((Particle[wheelIndex].audio.clip != carSetting.hitGround [g].groundSound) && !Particle[wheelIndex].audio.isPlaying) {
								Particle[wheelIndex].audio.clip = carSetting.hitGround [g].groundSound;
							}
							
							Particle[wheelIndex].GetComponent<ParticleSystem>().startColor = carSetting.hitGround [g].brakeColor;
						}
					}
					
					// A grounded surface emits dust at full volume above 10 km/h without the
					// brake. Otherwise skids show above 10 km/h only while braking or sliding, on
					// all wheels for negative throttle, or else on the back two. Volume reaches 1
					// at 25 km/h.
					if (grounded && speed > 10 && !brake) {
						ps.enableEmission = true;
						Particle[wheelIndex].audio.volume = 1f;
						
						if (!Particle[wheelIndex].audio.isPlaying) {
							Particle[wheelIndex].audio.Play ();
						}
					} else {
						
						if ((brake || slip > 3f) && speed > 10) {
							if ((accel < 0f) || ((brake || slip > 3f) && (comp == wheels [2] || comp == wheels [3]))) {
								if (!Particle[wheelIndex].audio.isPlaying) {
									Particle[wheelIndex].audio.Play ();
								}
								ps.enableEmission = true;
								Particle[wheelIndex].audio.volume = Mathf.Clamp (speed / 25, 0, 1);
							}
						} else {
							ps.enableEmission = false;
							Particle[wheelIndex].audio.volume = Mathf.Lerp (Particle[wheelIndex].audio.volume, 0, Time.deltaTime * 10);
						}
					}
				}

				// Places the visible wheel so its bottom rests on the hit point along the car's up
				// axis, then caps it at its rest height pos_y.
				pos.y -= Vector3.Dot (comp.wheel.position - hit.point, transform.TransformDirection (0, 1, 0) / transform.lossyScale.x) - collider.radius;
				pos.y = Mathf.Clamp (pos.y, -10f, comp.pos_y);
				
				floorContact = floorContact || comp.drive;
			} else {
				
				if (Particle[wheelIndex] != null) {
					ParticleSystem ps = Particle[wheelIndex].GetComponent<ParticleSystem>();
					ps.enableEmission = false;
				}
				
				// A wheel in the air hangs one full suspension Distance below its start height.
				pos.y = comp.startPos.y - carWheels.setting.Distance;
			}
			
			wheelIndex ++;
			comp.wheel.localPosition = pos;
		}
		
		// Averages RPM across the drive wheels. With one drive wheel or none, rpm is used as it
		// is.
		if (motorizedWheels > 1) {
			rpm = rpm / motorizedWheels;
		}
		
		// Smoothed as 95% old value plus 5% of the absolute wheel RPM times the gear ratio. Any
		// value above 5500 is reset to 5200.
		motorRPM = 0.95f * motorRPM + 0.05f * Mathf.Abs (rpm * carSetting.gears [currentGear]);
		
		if (motorRPM > 5500f) {
			motorRPM = 5200;
		}
		
		int index = (int)(motorRPM / efficiencyTableStep);
		
		if (index >= efficiencyTable.Length) {
			index = efficiencyTable.Length - 1;
		}
		
		if (index < 0) {
			index = 0;
		}
		// For example, carPower 100, ratio 9 and factor 1 give 900.
		float newTorque = curTorque * (carSetting.gears [currentGear]) * efficiencyTable [index];
		
		foreach (WheelComponent comp in wheels) {
			WheelCollider collider = comp.collider;
			
			if (comp.drive) {
				// Otherwise torque moves 10% per step toward newTorque, but only with throttle and
				// no brake. With no throttle, the last torque is kept.
				if (Mathf.Abs (collider.rpm) > Mathf.Abs (wantedRPM)) {
					collider.motorTorque = 0;
				} else {
					float lastTorque = collider.motorTorque;
					
					if (!brake && accel != 0) {
						collider.motorTorque = (lastTorque * 0.9f) + (newTorque) * 0.1f;
					}
				}
			}
			
			if (brake) {
				// When not braking, the angle is divided by speed / maxSteerAngle, clamped to
				// 1..maxSteerAngle. For example, 90 km/h with 30 degrees gives a divisor of 3, so
				// full lock is 10 degrees.
				collider.steerAngle = Mathf.Lerp (collider.steerAngle, steer * comp.maxSteer, 0.02f);
			} else {
				float steerMax = Mathf.Clamp (speed / carSetting.maxSteerAngle, 1f, carSetting.maxSteerAngle);
				collider.steerAngle = steer * (comp.maxSteer / steerMax);
			}
		
		}
		
		if (audioSource != null) {
			// Pitch rises from 1 at idleRPM to 1.5 at shiftUpRPM and keeps climbing above that,
			// capped at 10.
			float pitch = Mathf.Clamp (1f + ((motorRPM - carSetting.idleRPM) / (carSetting.shiftUpRPM - carSetting.idleRPM) * 0.5f), 1f, 10f);
			audioSource.pitch = pitch;
			audioSource.volume = Mathf.MoveTowards (audioSource.volume, 1f, Time.deltaTime * 10f);
		}
	}
	
	void OnDrawGizmos ()
	{
		// Draws only in edit mode: a box the size of the car and the centre of mass, both in the
		// car's local space.
		if (!this.carSetting.showNormalGizmos || Application.isPlaying) {
			return;
		}
		
		Matrix4x4 matrix = Matrix4x4.TRS (transform.position, transform.rotation, transform.lossyScale);
		
		Gizmos.matrix = matrix;
		Gizmos.color = new Color (1f, 0f, 0f, 0.5f);
		Gizmos.DrawCube (Vector3.zero, new Vector3 (2f, 1.5f, 5f));
		Gizmos.DrawSphere (carSetting.shiftCentre/transform.lossyScale.x, 0.2f);
	}
}
