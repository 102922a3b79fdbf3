/*
 * Exercises the vehicle scripts inside level scenes. Vehicle gives each body a Rigidbody and a
 * RadarSystem whose radar is a separate object, Follow attaches a CameraController, and Player
 * wires playerControll to seven parked and seven drivable cars by reflection on numbered field
 * names. Tests push physics callbacks through Scene.Touch and advance frames or seconds with Host.
 * They then read visibility, Rigidbody.isKinematic, radar state, camera position and static flags
 * such as TimeController.isCar.
 */
using UnityEngine;
using Xunit;

public class VehicleTests
{
	static GameObject Vehicle(string name, float x = 0, float z = 0)
	{
		GameObject v = Scene.Obj(name, x: x, z: z);
		v.Add<Rigidbody>();
		// The radar object has no parent, so hiding or destroying the vehicle does not by itself
		// hide it.
		v.Add<RadarSystem>().radar = Scene.Obj(name + "Radar");
		return v;
	}

	/// <summary>
	/// These check activeSelf only, the object's own flag, so a child of an inactive parent can
	/// still count as shown.
	/// </summary>
	static bool Shown(params GameObject[] objects) => System.Array.TrueForAll(objects, o => o.activeSelf);
	static bool Hidden(params GameObject[] objects) => System.Array.TrueForAll(objects, o => !o.activeSelf);
	/// <summary>
	/// A radar counts as on only when both the component is enabled and its radar object is active;
	/// the vehicle scripts toggle both.
	/// </summary>
	static bool RadarOn(GameObject v) => v.GetComponent<RadarSystem>().enabled && v.GetComponent<RadarSystem>().radar.activeSelf;

	static CameraController Follow(Scene.Level l, GameObject target1, GameObject target2 = null)
	{
		CameraController c = l.camera.Add<CameraController>();
		c.target1 = target1.transform;
		c.target2 = target2?.transform;
		return c;
	}

	/// <summary>
	/// The camera has to sit exactly at the target's position plus the controller's offset.
	/// </summary>
	static bool Following(GameObject camera, GameObject target) => camera.transform.position == target.transform.position + camera.GetComponent<CameraController>().offset;

	/// <summary>
	/// Moves the target one unit right and runs a frame; a camera still following would move with
	/// it, so a mismatch means it stopped. The moved target is not put back.
	/// </summary>
	static bool Stopped(GameObject camera, GameObject target)
	{
		target.transform.position += Vector3.right;
		Host.Step();
		return !Following(camera, target);
	}

	/// <summary>
	/// Parked car n is tagged car for n 1 and carn otherwise, and sits at x 10n with four
	/// tyrerotate wheels. Its drivable twin starts hidden, kinematic and with radar off. The UI
	/// field for car 1 is gameUI without a number, while the objects are named gameUI1 to gameUI7.
	/// A field renamed in playerControll makes GetField return null, and the test then throws.
	/// </summary>
	static playerControll Player(Scene.Level l)
	{
		playerControll p = l.fighter.Add<playerControll>();
		p.btnpunch = Scene.Obj("punch");
		p.carBtn = Scene.Obj("carButton").Hidden();
		p.joy = Scene.Obj("joystick");
		p.carUICam = Scene.Obj("carUICam").Hidden();
		p.carCam = Scene.Obj("carCam").Hidden();
		p.btncahracter = Scene.Obj("characterButton").Hidden();
		p.helijoy = Scene.Obj("heliJoystick").Hidden();
		for (int n = 1; n <= 7; n++)
		{
			string s = n == 1 ? "" : n.ToString();
			GameObject parked = Scene.Obj("dummycar" + n, x: 10 * n, tag: "car" + s).Box();
			parked.Add<charterscript2>();
			for (int w = 0; w < 4; w++) Scene.Obj("wheel", parked).Add<tyrerotate>();
			GameObject drive = Vehicle("drivecar" + n).Hidden();
			drive.GetComponent<Rigidbody>().isKinematic = true;
			drive.GetComponent<RadarSystem>().enabled = false;
			drive.GetComponent<RadarSystem>().radar.SetActive(false);
			typeof(playerControll).GetField("dummycar" + n).SetValue(p, parked);
			typeof(playerControll).GetField("drivecar" + n).SetValue(p, drive);
			typeof(playerControll).GetField("gameUI" + (n == 1 ? "" : s)).SetValue(p, Scene.Obj("gameUI" + n).Hidden());
		}
		return p;
	}

	[Fact]
	public void a_parked_car_stops_for_the_player_who_takes_it()
	{
		for (int n = 1; n <= 7; n++)
		{
			Scene.Level l = Scene.MakeLevel(2);
			playerControll p = Player(l);
			GameObject parked = (GameObject)typeof(playerControll).GetField("dummycar" + n).GetValue(p);
			GameObject drive = (GameObject)typeof(playerControll).GetField("drivecar" + n).GetValue(p);
			parked.transform.rotation = Quaternion.Euler(0, 30, 0);
			Host.Step();

			l.fighter.Touch("OnTriggerEnter", parked);
			Assert.False(parked.GetComponent<charterscript2>().enabled);
			for (int w = 0; w < 4; w++) Assert.False(parked.transform.GetChild(w).GetComponent<tyrerotate>().enabled);
			// Entering the trigger stops the parked car and its wheels and places the drivable car
			// on it with the same rotation. Cars 1 and 6 are placed one unit higher; for example,
			// the parked car at (10, 0, 0) puts drivecar1 at (10, 1, 0).
			Assert.Equal(parked.transform.position + Vector3.up * (n == 1 || n == 6 ? 1 : 0), drive.transform.position);
			Assert.Equal(parked.transform.eulerAngles, drive.transform.eulerAngles);
			Assert.True(p.carBtn.activeSelf);
			if (n == 1)
			{
				// Leaving hides the button, and after three seconds the parked car and its wheels
				// run again, so car 1 is entered once more before pickCar.
				l.fighter.Touch("OnTriggerExit", parked);
				Assert.False(p.carBtn.activeSelf);
				Host.Run(3f);
				Assert.True(parked.GetComponent<charterscript2>().enabled);
				Assert.True(parked.transform.GetChild(3).GetComponent<tyrerotate>().enabled);
				l.fighter.Touch("OnTriggerEnter", parked);
			}

			l.fighter.SendMessage("pickCar");
			Assert.True(drive.activeSelf);
			Assert.False(parked.activeSelf);
			// GameObject.Find returns only active objects, so exactly the chosen car's gameUIn
			// must be shown.
			for (int ui = 1; ui <= 7; ui++) Assert.Equal(ui == n, GameObject.Find("gameUI" + ui) != null);
			Assert.True(RadarOn(drive));
			Assert.False(drive.GetComponent<Rigidbody>().isKinematic);
			Assert.True(Shown(p.carCam, p.carUICam, p.btncahracter));
			Assert.True(Hidden(l.fighter, p.carBtn, p.btnpunch, p.joy));
			Assert.True(TimeController.isCar);
		}
	}

	[Fact]
	public void falling_fails_the_level()
	{
		Scene.Level l = Scene.MakeLevel(2);
		playerControll p = Player(l);
		Host.Step();
		// A trigger tagged fall turns off the aim line and TargetDefiner and plays death2. The
		// failed dialog follows between 1.4 and 1.6 seconds later.
		l.fighter.Touch("OnTriggerEnter", Scene.Obj("edge", tag: "fall"));
		Assert.True(Hidden(p.joy, p.btnpunch));
		Assert.False(l.fighter.GetComponentInChildren<LineRenderer>().enabled);
		Assert.False(l.fighter.GetComponentInChildren<TargetDefiner>().enabled);
		Assert.True(l.fighter.GetComponent<Animation>().IsPlaying("death2"));
		Host.Run(1.4f);
		Assert.False(l.failed.activeSelf);
		Host.Run(0.2f);
		Assert.True(l.failed.activeSelf);
	}

	[Fact]
	public void touching_the_helicopter_boards_it()
	{
		Scene.Level l = Scene.MakeLevel(4);
		playerControll p = Player(l);
		GameObject heli = Vehicle("heli", x: 20);
		heli.GetComponent<RadarSystem>().enabled = false;
		// The door is a tagged child of the helicopter. A controller hit on it boards the
		// helicopter: the door collider turns off, the heli radar starts and the camera moves to
		// its second target.
		GameObject door = Scene.Obj("door", heli, tag: "heli").Box();
		Follow(l, l.fighter, heli);
		Host.Step();
		l.fighter.Touch("OnControllerColliderHit", door);
		Assert.True(TimeController.isCar);
		Assert.True(p.helijoy.activeSelf);
		Assert.True(Hidden(p.joy, p.btnpunch, l.fighter));
		Assert.False(door.GetComponent<BoxCollider>().enabled);
		Assert.True(RadarOn(heli));
		Assert.True(Following(l.camera, heli));
	}

	[Fact]
	public void every_vehicle_loses_lives_on_hits_and_fails_on_the_last_or_a_person()
	{
		foreach (string n in new[] { "", "2", "3", "4", "5", "6" })
		{
			foreach (string victim in new[] { "wall", "walker", "prisoner" })
			{
				Scene.Level l = Scene.MakeLevel(5);
				Follow(l, l.fighter);
				GameObject car = Vehicle("car");
				GameObject body = Scene.Obj("body", car, z: 2);
				// The six VehicleCollisionDetecter variants are looked up by name in the game's
				// assembly and driven through dynamic, so one loop can set the same field names on
				// each.
				dynamic v = car.AddComponent(typeof(TimeController).Assembly.GetType("VehicleCollisionDetecter" + n));
				GameObject[] lives = { Scene.Obj("life1"), Scene.Obj("life2"), Scene.Obj("life3") };
				v.playerLife = lives;
				v.lifeCount = 3;
				v.levelFailComment = Scene.Obj("comment").Add<TextMesh>();
				v.carcamera = Scene.Obj("carcamera");
				v.caruicam = Scene.Obj("caruicam");
				v.btnCharacter = Scene.Obj("btnCharacter");
				v.gameUI = Scene.Obj("gameUI");
				Host.Step();
				// Contacts tagged ground and Enemy cost no life.
				car.Touch("OnCollisionEnter", Scene.Obj("road", tag: "ground"));
				car.Touch("OnCollisionEnter", Scene.Obj("thug", tag: "Enemy"));
				Assert.True(Shown(lives));

				// The wall is tagged trafic, while walker and prisoner use their own names as
				// tags. The walker carries CharterScript and the others charterscript2.
				GameObject hit = Scene.Obj(victim, z: 5, tag: victim == "wall" ? "trafic" : victim);
				hit.Add<Animation>();
				if (victim == "walker") hit.Add<CharterScript>(); else hit.Add<charterscript2>();
				car.Touch("OnCollisionEnter", hit);
				Assert.False(lives[2].activeSelf);
				Assert.False(hit.GetComponent<CharterScript>().enabled);
				if (victim == "wall")
				{
					// After the wall, a contact with an untagged post removes the second life.
					// After five seconds the wall's charterscript2 runs again, and a third contact
					// takes the last life.
					car.Touch("OnCollisionExit", hit);
					car.Touch("OnCollisionEnter", Scene.Obj("post"));
					car.Touch("OnCollisionExit", Scene.Obj("post"));
					Assert.True(Hidden(lives[1], lives[2]) && lives[0].activeSelf);
					Host.Run(5f);
					Assert.True(hit.GetComponent<charterscript2>().enabled);
					Assert.True(l.pause.activeSelf);
					car.Touch("OnCollisionEnter", Scene.Obj("post"));
				}
				else
				{
					// Hitting a person plays death and leads straight to the failed state below.
					// The fail message names a citizen only for the walker.
					Assert.True(hit.GetComponent<Animation>().IsPlaying("death"));
					Assert.Equal(victim == "walker" ? "You Kill The Citizen!" : "", ((TextMesh)v.levelFailComment).text);
				}
				// Within 0.05 seconds of the failing hit the car is frozen and its UI hidden. The
				// camera stops following the fighter and faces the body child two units ahead of
				// the car. Failed appears between 9.95 and 10.05 seconds after the hit, and then
				// time stops.
				Host.Run(0.05f);
				Assert.True(Hidden(l.pause, v.carcamera, v.btnCharacter, v.gameUI, v.caruicam));
				Assert.True(car.GetComponent<Rigidbody>().isKinematic);
				Assert.False(RadarOn(car));
				Assert.True(Stopped(l.camera, l.fighter));
				Assert.True(Vector3.Distance(l.camera.transform.forward, (body.transform.position - l.camera.transform.position).normalized) < 1e-3f);
				Host.Run(9.9f);
				Assert.False(l.failed.activeSelf);
				Host.Run(0.1f);
				Assert.True(l.failed.activeSelf, "VehicleCollisionDetecter" + n + " " + victim);
				Assert.Equal(0f, Time.timeScale);
			}
		}
	}

	[Fact]
	public void the_truck_hands_control_to_each_robot_and_back()
	{
		Scene.Level l = Scene.MakeLevel(8);
		// JoystickEvent moves whichever robot its robo field holds.
		JoystickEvent joystick = l.camera.Add<JoystickEvent>();
		GameObject truck = Vehicle("truck");
		VehicleCollisionDetecter v = truck.Add<VehicleCollisionDetecter>();
		v.lifee = Scene.Obj("lives");
		v.caruicam = Scene.Obj("truckUICam");
		v.carcamera = Scene.Obj("truckCam");
		v.gameUI = Scene.Obj("gameUI");
		v.slope = Scene.Obj("slope").Hidden();
		GameObject[] robots = new GameObject[3], delivered = new GameObject[3], marks = new GameObject[3], joys = new GameObject[3], stops = new GameObject[4];
		for (int i = 0; i < 4; i++) stops[i] = Scene.Obj("truckDes" + (i + 1), tag: "truckDes" + (i + 1));
		for (int i = 0; i < 3; i++)
		{
			robots[i] = Scene.Obj("robo" + (i + 1), x: 5 * i).Hidden();
			marks[i] = Scene.Obj("robo" + (i + 1) + "des", tag: "robo" + (i + 1) + "des").Hidden();
			joys[i] = Scene.Obj("joy" + (i + 1)).Hidden();
			delivered[i] = Scene.Obj("robo" + (i + 1) + "D").Hidden();
			// Only the first truck stop starts active; each delivery enables the next one.
			if (i > 0) stops[i].SetActive(false);
		}
		stops[3].SetActive(false);
		v.robo1 = robots[0]; v.robo2 = robots[1]; v.robo3 = robots[2];
		v.robo1des = marks[0]; v.robo2des = marks[1]; v.robo3des = marks[2];
		v.joy1 = joys[0]; v.joy2 = joys[1]; v.joy3 = joys[2];
		foreach (GameObject robot in robots)
		{
			roboLoading r = robot.Add<roboLoading>();
			r.joy1 = joys[0]; r.joy2 = joys[1]; r.joy3 = joys[2];
			r.robo1D = delivered[0]; r.robo2D = delivered[1]; r.robo3D = delivered[2];
			r.truckDes2 = stops[1]; r.truckDes3 = stops[2]; r.truckDes4 = stops[3];
			r.truckCam = v.carcamera; r.truckUICam = v.caruicam; r.truck = truck; r.slope = v.slope; r.life = v.lifee;
			r.robotWalk = Scene.Obj("walkSound");
			r.robotWalk.Add<AudioSource>();
		}
		// The first robot is preset on the joystick and the camera starts on the second and third
		// robots, so the handover of clock, joystick and camera is checked only for the later
		// robots.
		joystick.robo = robots[0];
		Follow(l, robots[1], robots[2]);
		Host.Step();

		for (int i = 0; i < 3; i++)
		{
			truck.Touch("OnTriggerEnter", stops[i]);
			Assert.False(stops[i].activeSelf);
			// Each stop hands the dialogs' fighter to robot i, freezes the truck and hides its UI,
			// and shows that robot with its mark, joystick and the slope.
			Assert.Same(robots[i], l.dialogs.fighter);
			if (i > 0)
			{
				Assert.Same(robots[i], l.clock.fighter);
				Assert.Same(robots[i], joystick.robo);
				Assert.True(Following(l.camera, robots[i]));
			}
			Assert.True(truck.GetComponent<Rigidbody>().isKinematic);
			Assert.False(RadarOn(truck));
			Assert.True(Hidden(v.lifee, v.caruicam, v.carcamera));
			Assert.True(Shown(robots[i], marks[i], joys[i], v.slope));

			Vector3 from = robots[i].transform.position;
			// Thirty frames of full Vertical input move the robot walkSpeed × 0.5 forward, which
			// is 1/60 second per frame. One frame of Horizontal turns it turnSpeed / 60 degrees,
			// checked to two decimals.
			for (int frame = 0; frame < 30; frame++) { Host.SetAxis("Vertical", 1f); Host.Step(); }
			Assert.Equal(from + Vector3.forward * (joystick.walkSpeed * 0.5f), robots[i].transform.position);
			Host.SetAxis("Horizontal", 1f);
			Host.Step();
			Assert.Equal(joystick.turnSpeed / 60f, robots[i].transform.eulerAngles.y, 2);

			// Reaching its mark delivers the robot and hands control back to the truck with the
			// next stop shown; on the last pass that is the fourth stop.
			robots[i].Touch("OnTriggerEnter", marks[i]);
			Assert.True(Hidden(marks[i], robots[i], joys[i], v.slope));
			Assert.True(Shown(delivered[i], v.caruicam, v.carcamera, v.lifee, stops[i + 1]));
			Assert.False(truck.GetComponent<Rigidbody>().isKinematic);
			Assert.True(RadarOn(truck));
		}

		// The fourth stop hides the driving UI and the pause button, and success appears between
		// 0.9 and 1.05 seconds later.
		truck.Touch("OnTriggerEnter", stops[3]);
		Assert.True(Hidden(stops[3], v.gameUI, v.caruicam, l.pause));
		Host.Run(0.9f);
		Assert.False(l.success.activeSelf);
		Host.Run(0.15f);
		Assert.True(l.success.activeSelf);
	}

	[Fact]
	public void the_prisoner_bus_stops_and_lets_each_prisoner_out()
	{
		Scene.Level l = Scene.MakeLevel(9);
		GameObject bus = Vehicle("bus");
		prisonerTransporter t = bus.Add<prisonerTransporter>();
		t.uicam = Scene.Obj("uicam");
		GameObject[] stops = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			// Only the first stop starts active. All stops share the tag busdes, each is turned 15
			// degrees more than the one before, and each holds a prisoner whose charterscript2
			// starts disabled.
			stops[i] = Scene.Obj("busdes" + (i + 1), x: 10 * i, z: 5, tag: "busdes").Box();
			stops[i].transform.rotation = Quaternion.Euler(0, 15 * i, 0);
			stops[i].Add<MeshRenderer>();
			GameObject prisoner = Scene.Obj("prisoner", stops[i]);
			prisoner.Add<Animation>();
			prisoner.Add<charterscript2>().enabled = false;
			if (i > 0) stops[i].SetActive(false);
		}
		t.des2 = stops[1]; t.des3 = stops[2]; t.des4 = stops[3];
		Host.Step();

		for (int i = 0; i < 3; i++)
		{
			GameObject prisoner = stops[i].transform.GetChild(0).gameObject;
			// Arriving snaps the bus to the stop's position and rotation, freezes it, turns off
			// radar and uicam, hides the stop's renderer and collider and shows the next stop.
			// Half a second later the prisoner walks. The stop disappears and the bus is released
			// between 5.4 and 5.6 seconds after arrival.
			bus.Touch("OnTriggerEnter", stops[i]);
			Assert.True(stops[i + 1].activeSelf);
			Assert.False(stops[i].GetComponent<MeshRenderer>().enabled);
			Assert.False(stops[i].GetComponent<BoxCollider>().enabled);
			Assert.Equal(stops[i].transform.position, bus.transform.position);
			Assert.Equal(stops[i].transform.eulerAngles, bus.transform.eulerAngles);
			Assert.True(bus.GetComponent<Rigidbody>().isKinematic);
			Assert.False(RadarOn(bus));
			Assert.False(t.uicam.activeSelf);
			Host.Run(0.5f);
			Assert.True(prisoner.GetComponent<Animation>().IsPlaying("walk"));
			Assert.True(prisoner.GetComponent<charterscript2>().enabled);
			Host.Run(4.9f);
			Assert.True(stops[i].activeSelf);
			Host.Run(0.2f);
			Assert.False(stops[i].activeSelf);
			Assert.False(bus.GetComponent<Rigidbody>().isKinematic);
			Assert.True(RadarOn(bus));
			Assert.True(t.uicam.activeSelf);
		}
	}

	[Fact]
	public void a_car_over_the_parking_snaps_onto_it_once()
	{
		// A road box at x 0 and a box named Parking at x 10 both sit below the car, which starts
		// one unit above the road.
		Scene.New(10);
		Scene.Obj("road", x: 0, y: -1).Box();
		Scene.Obj("Parking", x: 10, y: -1).Box();
		GameObject car = Scene.Obj("car", y: 1);
		car.Add<Rigidbody>();
		Detection d = car.Add<Detection>();
		d.parking = Scene.Obj("parked").Hidden();
		d.parkingRef = Scene.Obj("ref", x: 10.3f, y: -5, z: 0.4f);
		d.parkingRef.transform.rotation = Quaternion.Euler(0, 90, 0);
		Host.Step();
		Assert.False(d.parking.activeSelf);

		// Over the Parking box the car snaps to parkingRef's x and z while keeping its own y, 1
		// rather than -5. It also takes the 90-degree yaw, freezes and shows the parked object.
		car.transform.position = new Vector3(10, 1, 0);
		Host.Step();
		Assert.Equal(new Vector3(10.3f, 1, 0.4f), car.transform.position);
		Assert.Equal(90f, car.transform.eulerAngles.y, 2);
		Assert.True(car.GetComponent<Rigidbody>().isKinematic);
		Assert.True(d.parking.activeSelf);

		// A later move is not undone by a second snap, so the snap happens only once.
		car.transform.position = new Vector3(9.8f, 1, 0);
		Host.Step();
		Assert.Equal(new Vector3(9.8f, 1, 0), car.transform.position);
	}

	[Fact]
	public void the_bus_crashes_on_anything_but_ground_destination_or_parking()
	{
		Scene.Level l = Scene.MakeLevel(11);
		Follow(l, l.fighter);
		GameObject bus = Scene.Obj("bus");
		Rigidbody body = bus.Add<Rigidbody>();
		bus.Add<AudioSource>();
		heicalcollision crash = bus.Add<heicalcollision>();
		crash.failSound = new AudioClip();
		Host.Step();
		// Contacts tagged ground, destination or parkref leave the bus moving.
		foreach (string safe in new[] { "ground", "destination", "parkref" }) bus.Touch("OnCollisionEnter", Scene.Obj(safe, tag: safe));
		Host.Run(0.1f);
		Assert.False(body.isKinematic);

		GameObject cone = Scene.Obj("cone");
		// Any other contact freezes the bus within 0.05 seconds, disables heicalcollision and
		// stops the camera.
		bus.Touch("OnCollisionEnter", cone);
		Host.Run(0.05f);
		Assert.True(body.isKinematic);
		Assert.False(crash.enabled);
		Assert.True(Stopped(l.camera, l.fighter));

		body.isKinematic = false;
		// With the bus released by hand, a second enter from the same object without an exit is
		// ignored; after an exit, the next enter freezes it again.
		bus.Touch("OnCollisionEnter", cone);
		Host.Run(0.05f);
		Assert.False(body.isKinematic);
		bus.Touch("OnCollisionExit", cone);
		bus.Touch("OnCollisionEnter", cone);
		Host.Run(0.05f);
		Assert.True(body.isKinematic);

		// Ten seconds later the failed dialog shows, failSound has played and time is stopped.
		Host.Run(10f);
		Assert.True(l.failed.activeSelf);
		Assert.Same(crash.failSound, bus.GetComponent<AudioSource>().lastPlayed);
		Assert.Equal(0f, Time.timeScale);
	}

	[Fact]
	public void reaching_the_destination_pays_100_once_and_wins()
	{
		Scene.Level l = Scene.MakeLevel(12);
		PlayerPrefs.SetInt("myCash", 250);
		CollisionDetection c = l.fighter.Add<CollisionDetection>();
		c.controls = Scene.Obj("controls");
		c.tmCash = Scene.Obj("cash").Add<TextMesh>();
		Host.Step();
		GameObject destination = Scene.Obj("destination");
		// Two hits pay 100 only once, so 250 becomes 350 and is shown on tmCash; the win also
		// freezes time and hides the controls.
		l.fighter.Touch("OnControllerColliderHit", destination);
		l.fighter.Touch("OnControllerColliderHit", destination);
		Assert.Equal(350, PlayerPrefs.GetInt("myCash"));
		Assert.Equal("350", c.tmCash.text);
		Assert.Equal(0f, Time.timeScale);
		Assert.True(l.success.activeSelf);
		Assert.False(c.controls.activeSelf);
	}

	[Fact]
	public void landing_the_helicopter_hands_over_to_the_fighter()
	{
		Scene.Level l = Scene.MakeLevel(4);
		GameObject heli = Vehicle("heli");
		heliDes landing = heli.Add<heliDes>();
		landing.btnShoot = Scene.Obj("shoot").Hidden();
		landing.joy = Scene.Obj("joystick").Hidden();
		landing.helijoy = Scene.Obj("heliJoystick");
		landing.stickMan = Scene.Obj("stickMan").Hidden();
		landing.pos = Scene.Obj("pos", x: 7, z: 3);
		// The frame has four box parts, and the fourth, the seat, starts with its collider off.
		GameObject frame = Scene.Obj("frame", heli);
		for (int i = 0; i < 4; i++) Scene.Obj("part" + i, frame).Box();
		BoxCollider seat = frame.transform.GetChild(3).GetComponent<BoxCollider>();
		seat.enabled = false;
		Follow(l, landing.stickMan, heli);
		GameObject pad = Scene.Obj("pad", x: 5, y: 1, z: 5, tag: "digger").Box();
		// isCar is set as if flying, and SetTar2 reaches the camera before the landing.
		TimeController.isCar = true;
		Host.Step();
		l.camera.SendMessage("SetTar2");

		// The pad tagged digger at (5, 1, 5) puts the helicopter at (5, 4.3, 5), which is 3.3
		// above the pad. Control then passes to the stick man at pos, the seat is tagged done and
		// enabled again, the camera follows the stick man and the pad hides.
		heli.Touch("OnControllerColliderHit", pad);
		Assert.Equal(new Vector3(5, 4.3f, 5), heli.transform.position);
		Assert.False(TimeController.isCar);
		Assert.True(Shown(landing.joy, landing.btnShoot, landing.stickMan));
		Assert.False(landing.helijoy.activeSelf);
		Assert.Equal(landing.pos.transform.position, landing.stickMan.transform.position);
		Assert.Equal("done", seat.tag);
		Assert.True(seat.enabled);
		Assert.False(RadarOn(heli));
		Assert.True(Following(l.camera, landing.stickMan));
		Assert.False(pad.activeSelf);
	}

	[Fact]
	public void the_helicopter_crashes_on_obstacles()
	{
		Scene.Level l = Scene.MakeLevel(3);
		heliCrash crash = Scene.Obj("heli").Add<heliCrash>();
		crash.fighter = l.fighter;
		Host.Step();
		// In scene 3 a hit tagged crash leaves the fighter shown. In scene 4 the same hit hides
		// the fighter, and failed follows within a second.
		crash.gameObject.Touch("OnControllerColliderHit", Scene.Obj("rock", tag: "crash"));
		Assert.True(l.fighter.activeSelf);

		l = Scene.MakeLevel(4);
		crash = Scene.Obj("heli").Add<heliCrash>();
		crash.fighter = l.fighter;
		Host.Step();
		crash.gameObject.Touch("OnControllerColliderHit", Scene.Obj("rock", tag: "crash"));
		Assert.False(l.fighter.activeSelf);
		Host.Run(1f);
		Assert.True(l.failed.activeSelf);

		foreach (bool front in new[] { true, false })
		{
			l = Scene.MakeLevel(4);
			// Renamed so that only the helicopter carries the name Fighter.
			l.fighter.name = "player";
			GameObject heli = Vehicle("Fighter");
			heli.GetComponent<Rigidbody>().velocity = new Vector3(1, 0, 2);
			GameObject radar = heli.GetComponent<RadarSystem>().radar;
			GameObject probe = Scene.Obj("probe");
			dynamic ray = front ? probe.Add<frontRaycast>() : (dynamic)probe.Add<leftRaycast>();
			ray.fighter = heli;
			ray.helijoy = Scene.Obj("heliJoystick");
			ray.heliblast = Scene.Obj("blast").Hidden();
			GameObject wreck = Scene.Prefab("wreck");
			wreck.Add<Rigidbody>();
			ray.Effect = wreck;
			// A 0.2 box lies ahead of the probe at z 0.7 for frontRaycast, or to its left at x
			// -7.5 for leftRaycast. While tagged ground it is passed without harm.
			GameObject ground = Scene.Obj("ground", x: front ? 0 : -7.5f, z: front ? 0.7f : 0, tag: "ground").Box(0.2f);
			Host.Run(0.1f);
			Assert.True(heli);

			// Retagged tree, the same box destroys the helicopter, so Unity's null check on heli
			// fails. The blast shows, radar and heli joystick go off, and a clone of the wreck
			// prefab takes the velocity (1, 0, 2) plus a spin.
			ground.tag = "tree";
			Host.Step();
			Assert.False(heli);
			Assert.False(((GameObject)ray.helijoy).activeSelf);
			Assert.True(((GameObject)ray.heliblast).activeSelf);
			Assert.False(radar.activeSelf);
			Rigidbody debris = GameObject.Find("wreck(Clone)").GetComponent<Rigidbody>();
			Assert.Equal(new Vector3(1, 0, 2), debris.velocity);
			Assert.NotEqual(Vector3.zero, debris.angularVelocity);
			Host.Run(1f);
			Assert.True(l.failed.activeSelf);
		}
	}

	[Fact]
	public void the_fire_rescue_grounds_the_chosen_robot_and_saves_the_man()
	{
		foreach (int bus in new[] { 1, 2 })
		{
			Scene.Level l = Scene.MakeLevel(13);
			fireRescue r = Scene.Obj("rescuer").Add<fireRescue>();
			r.robo1 = Scene.Obj("robo1").Hidden();
			r.robo2 = Scene.Obj("robo2").Hidden();
			r.robo1fly = Scene.Obj("robo1fly");
			r.robo2fly = Scene.Obj("robo2fly");
			r.joystick2 = Scene.Obj("joystick2");
			r.btn_rebootfly = Scene.Obj("rebootFly").Hidden();
			r.btn_rebootground = Scene.Obj("rebootGround");
			r.fighter = l.fighter;
			r.character1 = Scene.Obj("man");
			r.character2 = Scene.Obj("savedMan").Hidden();
			r.character3 = Scene.Obj("dancer");
			r.character3.Add<Animation>();
			r.finalCube = Scene.Obj("finalCube").Hidden();
			r.destination = Scene.Obj("destination").Hidden();
			Follow(l, l.fighter, bus == 1 ? r.robo1 : r.robo2);
			Host.Step();
			// bus is set after the first frame and takes effect when the door trigger fires,
			// choosing robot 1 or 2.
			excavatorselectionscript.bus = bus;

			// The door trigger grounds the chosen robot, hides its flying twin and swaps the
			// reboot buttons; the camera reaches that robot on the next frame.
			r.gameObject.Touch("OnTriggerEnter", Scene.Obj("door", tag: "doorCollider"));
			Assert.Equal(bus == 1, r.robo1.activeSelf && !r.robo1fly.activeSelf);
			Assert.Equal(bus == 2, r.robo2.activeSelf && !r.robo2fly.activeSelf);
			Assert.True(Hidden(r.joystick2, r.btn_rebootground) && r.btn_rebootfly.activeSelf);
			Host.Step();
			Assert.True(Following(l.camera, bus == 1 ? r.robo1 : r.robo2));

			// The man trigger swaps in the saved man, shows the final cube and destination and
			// starts the dance. Touching the cube shows success between 0.9 and 1.05 seconds
			// later.
			r.gameObject.Touch("OnTriggerEnter", Scene.Obj("man", tag: "manCollider"));
			Assert.True(Shown(r.character2, r.finalCube, r.destination) && !r.character1.activeSelf);
			Assert.True(r.character3.GetComponent<Animation>().IsPlaying("dance"));
			r.gameObject.Touch("OnTriggerEnter", r.finalCube);
			Host.Run(0.9f);
			Assert.False(l.success.activeSelf);
			Host.Run(0.15f);
			Assert.True(l.success.activeSelf);
		}
	}

	[Fact]
	public void the_first_kill_in_scene_14_calls_the_police()
	{
		foreach (int scene in new[] { 13, 14 })
		{
			Scene.Level l = Scene.MakeLevel(scene);
			PoliceOn police = Scene.Obj("police").Add<PoliceOn>();
			police.pcar1 = Scene.Obj("pcar1").Hidden();
			police.pcar2 = Scene.Obj("pcar2").Hidden();
			police.pcar1.Add<charterscript2>();
			police.pcar2.Add<charterscript2>();
			GameObject[] men = new GameObject[6];
			// Officers pman1 to pman6 are set by field name through reflection and kept in men for
			// the checks.
			for (int i = 0; i < 6; i++) typeof(PoliceOn).GetField("pman" + (i + 1)).SetValue(police, men[i] = Scene.Obj("officer").Hidden());
			Host.Step();
			// One kill brings the police only in scene 14, where both cars appear. Their
			// charterscript2 stops between 3.9 and 4.1 seconds later, and the six officers are
			// shown by 5.1 seconds.
			TimeController.enemyCounter = 1;
			Host.Step();
			Assert.Equal(scene == 14, Shown(police.pcar1, police.pcar2));
			if (scene == 13) continue;
			Host.Run(3.9f);
			Assert.True(police.pcar1.GetComponent<charterscript2>().enabled);
			Host.Run(0.2f);
			Assert.False(police.pcar1.GetComponent<charterscript2>().enabled || police.pcar2.GetComponent<charterscript2>().enabled);
			Assert.True(Hidden(men));
			Host.Run(1f);
			Assert.True(Shown(men));
		}
	}
}
