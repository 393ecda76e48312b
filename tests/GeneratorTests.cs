/*
 * Drives the generator scripts through the scene engine and checks what they do: a crank drag
 * starting the motor, its force ramp and stall, the engine clip timing, parts that follow the
 * motor's turn, bulbs that track motor force, and the win and cake-door checks on a force window.
 * Each fact builds its objects with Make, then advances time with Engine.Step or Engine.Run before
 * it asserts, so every assertion reads the state after the frames that ran. Generator fills the
 * shared motor and crank fields, and Crank reads them, so Generator must run first.
 */
using UnityEngine;
using Xunit;

public class GeneratorTests : SceneTest
{
	/// <summary>
	/// Set by Generator; both stay null in facts that build their motor with Driven instead.
	/// </summary>
	Motor motor;
	GameObject crank;

	// The generator as the level has it: a motor on a hinge, driven by a crank the player drags.
	void Generator()
	{
		GameObject engine = Make("Motor");
		engine.AddComponent<HingeJoint>();
		engine.AddComponent<AudioSource>();
		crank = Make("Crank");
		crank.AddComponent<HingeJoint>();
		// The crank points at the motor's object and the motor points back at the crank, so each
		// can reach the other.
		crank.AddComponent<Crank>().motor = engine;
		motor = engine.AddComponent<Motor>();
		motor.crank = crank;
		// With startForce 2 and endForce 6, the first fact expects 2 at start, about 4 after 2.5 s
		// and 6 after a further 3 s.
		motor.startForce = 2;
		motor.endForce = 6;
		// igniteVelocity 100 and chokeVelocity 20 bound the stall fact: a 50 crank stays below
		// ignite, and a hinge velocity of 10 drops below choke.
		motor.igniteVelocity = 100;
		motor.chokeVelocity = 20;
		motor.targetRev = 300;
		motor.startable = true;
		motor.engineSounds = new[] { Clip("engine", 0.05f) };
	}

	/// <summary>
	/// Imitates a drag: press, hold the hinge at the given velocity for 0.2 s, release, then run
	/// one more frame before the caller asserts.
	/// </summary>
	void Crank(float velocity)
	{
		crank.SendMessage("OnMouseDown");
		crank.hingeJoint.velocity = velocity;
		Engine.Run(0.2f);
		crank.SendMessage("OnMouseUp");
		Engine.Step();
	}

	[Fact]
	public void Cranked_motor_starts_and_ramps_its_force_from_start_to_end()
	{
		Generator();
		Crank(200);
		Assert.True(motor.isRunning);
		// The crank's 200 carries over to the motor's hinge, allowing only a small drift.
		Assert.InRange(motor.hingeJoint.velocity, 200, 201);
		Assert.Equal(2, motor.hingeJoint.motor.force, 1);
		Engine.Run(2.5f);
		Assert.InRange(motor.hingeJoint.motor.force, 3.8f, 4.2f);
		Engine.Run(3);
		Assert.Equal(6, motor.hingeJoint.motor.force, 1);
	}

	[Fact]
	public void Motor_stays_off_below_ignite_and_stalls_below_choke()
	{
		Generator();
		Crank(50);
		Assert.False(motor.isRunning);
		// A motor that never started applies no force at all, not startForce.
		Assert.Equal(0, motor.hingeJoint.motor.force);
		Crank(200);
		Assert.True(motor.isRunning);
		motor.hingeJoint.velocity = 10;
		Engine.Run(0.1f);
		Assert.False(motor.isRunning);
		Assert.Equal(0, motor.hingeJoint.motor.force);
	}

	[Fact]
	public void Engine_clip_plays_once_each_time_the_motor_comes_over_the_top()
	{
		Generator();
		// With startable off, the motor spins at 360 degrees a second without starting, so the
		// fact measures only the engine clip and pitch.
		motor.startable = false;
		motor.hingeJoint.velocity = 360;
		Assert.Equal(4, Starts(motor.audio, 150).Count);
		Assert.InRange(motor.audio.pitch, 0.44f, 0.54f);
	}

	[Fact]
	public void Second_wheel_piston_and_crank_follow_the_motor()
	{
		Generator();
		SecondWheel wheel = Make("Wheel").AddComponent<SecondWheel>();
		wheel.speedReference = motor.gameObject;
		wheel.speedMultiplier = 0.5f;
		wheel.y = true;
		Piston piston = Make("Piston", 0, 1, 0).AddComponent<Piston>();
		piston.speedReference = motor.gameObject;
		piston.distanceMultiplier = 0.5f;
		piston.y = true;
		// Worked: the wheel turns at 0.5 × 90 = 45 degrees a second, and 27.9 degrees is 0.62 s of
		// that, the single Step plus the 0.6 s run.
		motor.hingeJoint.velocity = 90;
		Engine.Step();
		crank.transform.localPosition = new Vector3(0.3f, 0, 0);
		Engine.Run(0.6f);
		Assert.Equal(27.9f, wheel.transform.eulerAngles.y, 1);
		// The piston sits at its start height 1, moved by the motor's up.y scaled by its
		// distanceMultiplier 0.5.
		Assert.Equal(1 + motor.transform.up.y * 0.5f, piston.transform.position.y, 4);
		Assert.InRange(motor.transform.up.y, 0.3f, 0.9f);
		// The crank was pushed to x 0.3 and is expected back at 0.
		Assert.Equal(0, crank.transform.localPosition.x);
	}

	/// <summary>
	/// Gives a hinge a fixed motor force without a Motor script, so the light and win scripts read
	/// a force that nothing changes.
	/// </summary>
	static GameObject Driven(float force)
	{
		GameObject engine = Make("Motor");
		engine.AddComponent<HingeJoint>().motor = new JointMotor { force = force };
		return engine;
	}

	static GameObject Bulb(GameObject engine)
	{
		GameObject bulb = Make("Bulb");
		bulb.AddComponent<Light>();
		bulb.AddComponent<Renderer>();
		bulb.AddComponent<GeneratorLights>().motor = engine;
		return bulb;
	}

	[Fact]
	public void Generator_light_follows_the_motor_force_with_a_flicker_and_is_off_from_7()
	{
		// At force 2.5 the emission red is 0.5, i.e. 0.2 per unit of force; the intensity gets a
		// range because of the flicker.
		GameObject engine = Driven(2.5f);
		GameObject bulb = Bulb(engine);
		Engine.Step();
		Assert.InRange(bulb.GetComponent<Light>().intensity, 0.5f, 0.7f);
		Assert.Equal(0.5f, bulb.renderer.material.GetColor("_Emission").r, 4);
		engine.hingeJoint.motor = new JointMotor { force = 7 };
		Engine.Step();
		Assert.Equal(0, bulb.GetComponent<Light>().intensity);
	}

	[Fact]
	public void Overdriven_light_set_to_explode_flares_spawns_its_prefab_pushes_the_swing_and_goes()
	{
		GameObject engine = Driven(4.6f);
		// The Motor is disabled so it cannot alter the fixed 4.6 force, and it is marked running
		// as the explode path requires.
		Motor running = engine.AddComponent<Motor>();
		running.enabled = false;
		running.isRunning = true;
		GameObject bulb = Bulb(engine);
		GeneratorLights lights = bulb.GetComponent<GeneratorLights>();
		lights.willExplode = true;
		lights.prefab = Make("Sparks");
		lights.swing = Make("Swing").AddComponent<Rigidbody>();
		Engine.Step();
		Assert.Equal(10, bulb.GetComponent<Light>().intensity);
		Engine.Run(0.1f);
		Assert.NotNull(GameObject.Find("Sparks(Clone)"));
		Assert.NotEqual(Vector3.zero, lights.swing.velocity);
		// Assert.False on a destroyed object uses Unity's object-to-bool test, so this checks that
		// the bulb is gone.
		Assert.False(bulb);
	}

	/// <summary>
	/// The rows bound the window: 3.5 and 3.7 win and 4 does not, while only 3.7 also opens the
	/// door.
	/// </summary>
	[Theory]
	[InlineData(3.7f, true, true)]
	[InlineData(3.5f, true, false)]
	[InlineData(4, false, false)]
	public void Motor_force_in_the_window_wins_and_opens_the_cake_door_once(float force, bool won, bool opened)
	{
		GameObject engine = Driven(force);
		GameObject master = Make("Master Light"), enemy = Make("Enemy"), lamp = Make("Lamp");
		master.active = false;
		lamp.AddComponent<Renderer>().sharedMaterial = new Material();
		WinController win = Make("Win").AddComponent<WinController>();
		win.motor = engine;
		win.masterLight = master;
		win.enemies = new[] { enemy };
		win.lights = new[] { lamp };
		Door door = Door(2);
		door.gameObject.AddComponent<CakeDoor>().motor = engine;
		Engine.Run(0.1f);
		Assert.Equal(won, master.active);
		Assert.Equal(!won, enemy.active);
		Assert.Equal(won ? 0.8f : 0, lamp.renderer.sharedMaterial.GetFloat("_EmisStr"));
		// A toggle of 0 is the opened state and 1 the closed state.
		Assert.Equal(opened ? 0 : 1, door.toggle);
		// Once the door is closed again, another 0.1 s in the window must not reopen it, so it
		// opens only once.
		door.CloseDoor();
		Engine.Run(0.1f);
		Assert.Equal(1, door.toggle);
	}
}
