/*
 * Checks the house scripts: doors that open, close, lock and shake, the key, doorway triggers that
 * switch rooms, the inside and outside swap, note scrolls, candles and flame movement, clicked and
 * colliding props, the player's push, surface placement and small helper components. Facts send
 * messages such as OnMouseDown, OnTriggerEnter and OnCollisionEnter by hand and advance time with
 * Engine.Step or Engine.Run. Door turns go through the iTween component, which turns linearly over
 * its time and then removes itself, so the door facts run 1.1 s before they check a final yaw with
 * Turned. Several facts name textures and clips so that a later assertion can tell by name which
 * one was used.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class HouseTests : SceneTest
{
	[Fact]
	public void Clicked_door_opens_away_with_its_sound_and_closes_back()
	{
		Door door = Door(2);
		door.SendMessage("OnMouseDown");
		Assert.Equal("open", door.audio.clip.name);
		Assert.True(door.audio.isPlaying);
		Engine.Run(0.5f);
		// A linear turn over one second puts the door about halfway, near 45 degrees, at 0.5 s.
		Assert.InRange(door.transform.eulerAngles.y, 40, 50);
		Engine.Run(0.6f);
		Turned(90, door);
		door.CloseDoor();
		// CloseDoor swaps in the close clip as soon as it is called, before any time runs.
		Assert.Equal("close", door.audio.clip.name);
		Engine.Run(1.1f);
		Turned(0, door);
	}

	/// <summary>
	/// Worked from the placed yaw 30: opening inwards turns -90 to -60, read back as 300, while
	/// opening outwards turns +90 to 120.
	/// </summary>
	[Theory]
	[InlineData(false, 300)]
	[InlineData(true, 120)]
	public void Door_behind_the_player_swings_back_from_its_placed_yaw_unless_it_opens_outwards(bool outwards, float yaw)
	{
		// The negative first argument puts the door behind the player, as the fact's name says,
		// and 30 is its placed yaw.
		Door door = Door(-2, 30);
		door.openOutwards = outwards;
		door.SendMessage("OnMouseDown");
		Engine.Run(1.1f);
		Turned(yaw, door);
		door.CloseDoor();
		Engine.Run(1.1f);
		Turned(30, door);
	}

	[Fact]
	public void Locked_door_without_the_key_plays_locked_and_shakes_back()
	{
		Door door = Door(2, 30);
		door.isLocked = true;
		door.SendMessage("OnMouseDown");
		Assert.Equal("locked", door.audio.clip.name);
		float shake = 0;
		// The shake is random and fades, so the fact keeps the largest deviation over 25 frames
		// instead of reading one frame.
		for (int i = 0; i < 25; i++)
		{
			Engine.Step();
			shake = Math.Max(shake, Math.Abs(door.transform.eulerAngles.y - 30));
		}
		Assert.InRange(shake, 0.05f, 1);
		// ShakeRotation puts back the rotation it saved at the start, so the yaw must return to
		// exactly 30.
		Engine.Run(1);
		Turned(30, door);
		Assert.True(door.isLocked);
	}

	[Fact]
	public void Taken_key_unlocks_and_opens_the_locked_door()
	{
		Door door = Door(2);
		door.isLocked = true;
		GameObject key = Make("Key");
		key.AddComponent<Key>();
		Engine.Step();
		key.SendMessage("OnMouseDown");
		Engine.Step();
		// Taking the key sets gotKey on the Inventory of the object named First Person Controller
		// and removes the key object from the scene.
		Assert.True(GameObject.Find("First Person Controller").GetComponent<Inventory>().gotKey);
		Assert.Null(GameObject.Find("Key"));
		door.SendMessage("OnMouseDown");
		// With the key held, one click unlocks the door and opens it in the same call.
		Assert.False(door.isLocked);
		Engine.Run(1.1f);
		Turned(90, door);
	}

	[Fact]
	public void Leaving_a_doorway_closes_its_door_and_shows_the_rooms_ahead_and_the_house_swaps_inside_and_outside()
	{
		Door door = Door(2);
		door.SendMessage("OnMouseDown");
		Engine.Run(1.1f);
		GameObject hall = Make("Hall"), cellar = Make("Cellar"), candle = Make("Candle");
		candle.transform.parent = cellar.transform;
		RoomDisabler doorway = Make("Doorway").AddComponent<RoomDisabler>();
		doorway.roomsPZ = new[] { hall };
		doorway.roomsNZ = new[] { cellar };
		doorway.door = door;
		Collider player = GameObject.Find("First Person Controller").GetComponent<Collider>();
		doorway.player = player.transform;
		// Leaving the doorway closes the open door, shows the rooms on the player's side and hides
		// those on the other, along with their children such as the candle.
		doorway.gameObject.SendMessage("OnTriggerExit", player);
		Assert.Equal("close", door.audio.clip.name);
		Assert.True(hall.active);
		Assert.False(cellar.active);
		Assert.False(candle.active);
		GameObject inside = Make("Inside"), outside = Make("Outside"), porch = Make("Porch");
		enterHouse enter = porch.AddComponent<enterHouse>();
		enter.inside = inside;
		enter.outside = outside;
		porch.SendMessage("OnTriggerEnter", player);
		Assert.True(inside.active);
		Assert.False(outside.active);
		exitHouse exit = Make("Yard").AddComponent<exitHouse>();
		exit.inside = inside;
		exit.outside = outside;
		exit.gameObject.SendMessage("OnTriggerEnter", player);
		Assert.False(inside.active);
		Assert.True(outside.active);
	}

	/// <summary>
	/// A player at exactly z 0 counts as the positive side, and -0.1 as the negative one; no door
	/// is set, and none is needed.
	/// </summary>
	[Theory]
	[InlineData(0, true)]
	[InlineData(-0.1f, false)]
	public void Doorway_counts_zero_as_the_positive_side_and_needs_no_door(float playerZ, bool positive)
	{
		GameObject player = Player(playerZ);
		GameObject ahead = Make("Hall"), behind = Make("Cellar");
		RoomDisabler doorway = Make("Doorway").AddComponent<RoomDisabler>();
		doorway.roomsPZ = new[] { ahead };
		doorway.roomsNZ = new[] { behind };
		doorway.player = player.transform;
		doorway.gameObject.SendMessage("OnTriggerExit", player.GetComponent<Collider>());
		Assert.Equal(positive, ahead.active);
		Assert.Equal(!positive, behind.active);
	}

	/// <summary>
	/// The scroll starts hidden, and each note texture has its own name so an assertion can tell
	/// which note is shown.
	/// </summary>
	static Scroll Notes()
	{
		Scroll notes = Make("Scroll").AddComponent<Scroll>();
		notes.scroll = Make("Scroll Texture");
		notes.scroll.AddComponent<GUITexture>();
		notes.scroll.active = false;
		notes.crosshair = Make("Crosshair");
		notes.cellarDoor = Texture("cellar");
		notes.enterHouse = Texture("enter");
		notes.foundKey = Texture("key");
		notes.win = Texture("win");
		return notes;
	}

	[Fact]
	public void Entering_the_house_shows_its_note_until_a_click_from_half_a_second_on()
	{
		Scroll notes = Notes();
		GameObject porch = Make("Porch");
		porch.AddComponent<ScrollEnter>().Gui = notes;
		porch.SendMessage("OnTriggerEnter", Player().GetComponent<Collider>());
		Assert.True(notes.scroll.active);
		Assert.False(notes.crosshair.active);
		Assert.Equal("enter", notes.scroll.guiTexture.texture.name);
		// A click at once is ignored; only a click from 0.5 s on closes the note and brings the
		// crosshair back.
		Click();
		Assert.True(notes.scroll.active);
		Engine.Run(0.5f);
		Click();
		Assert.False(notes.scroll.active);
		Assert.True(notes.crosshair.active);
	}

	[Fact]
	public void Key_win_and_cellar_notes_show_on_click_the_cellar_one_only_while_locked()
	{
		Scroll notes = Notes();
		GameObject key = Make("Key Note"), win = Make("Win Note");
		key.AddComponent<ScrollKey>().Gui = notes;
		win.AddComponent<ScrollWin>().Gui = notes;
		key.SendMessage("OnMouseDown");
		Assert.Equal("key", notes.scroll.guiTexture.texture.name);
		win.SendMessage("OnMouseDown");
		Assert.Equal("win", notes.scroll.guiTexture.texture.name);
		notes.CloseScroll();
		Door door = Door(2);
		door.gameObject.AddComponent<ScrollLocked>().Gui = notes;
		// While the door is unlocked, its click shows no cellar note.
		door.SendMessage("OnMouseDown");
		Assert.False(notes.scroll.active);
		door.isLocked = true;
		door.SendMessage("OnMouseDown");
		Assert.True(notes.scroll.active);
		Assert.Equal("cellar", notes.scroll.guiTexture.texture.name);
	}

	[Fact]
	public void Unlit_candle_goes_dark_then_lights_on_click()
	{
		GameObject candle = Make("Candle"), flame = Make("Flame");
		// The candle is inactive while its script is set up and is then switched on, so the script
		// starts with its fields already filled.
		candle.active = false;
		candle.AddComponent<Renderer>();
		LightCandle lighter = candle.AddComponent<LightCandle>();
		lighter.on = 0;
		lighter.flameHolder = flame;
		lighter.pointlight = Make("Point Light").AddComponent<Light>();
		candle.active = true;
		Engine.Run(0.3f);
		Assert.True(flame.active);
		// An unlit candle shows its flame at first and hides it by 0.5 s.
		Engine.Run(0.2f);
		Assert.False(flame.active);
		candle.SendMessage("OnMouseDown");
		Assert.True(flame.active);
		Engine.Run(0.5f);
		// Once lit, the light reaches about 0.5 at 0.5 s and nearly 1 by 1.1 s, and the candle's
		// emission follows it.
		Assert.InRange(lighter.pointlight.intensity, 0.4f, 0.6f);
		Engine.Run(0.6f);
		Assert.InRange(lighter.pointlight.intensity, 0.95f, 1);
		Assert.InRange(candle.renderer.material.GetFloat("_EmisStr"), 0.95f, 1);
	}

	[Fact]
	public void Light_flutters_within_its_radius_and_a_bare_mover_does_nothing()
	{
		Transform flame = Make("Flame", 1, 2, 3).transform;
		Make("Candle").AddComponent<Lightmove>().lightTarget = flame;
		// This mover has no lightTarget, and the steps must still run with it in the scene.
		Make("Bare candle").AddComponent<Lightmove>();
		float farthest = 0;
		for (int i = 0; i < 50; i++)
		{
			Engine.Step();
			farthest = Math.Max(farthest, (flame.position - new Vector3(1, 2, 3)).magnitude);
		}
		// The bound 0.2√3 is the corner of a cube reaching 0.2 on each axis, so each axis may move
		// by up to 0.2.
		Assert.InRange(farthest, 0.001f, 0.2f * Mathf.Sqrt(3));
	}

	[Fact]
	public void Clicked_prop_plays_its_hit_sound_and_is_pushed_along_z()
	{
		GameObject crate = Make("Crate");
		AudioSource audio = crate.AddComponent<AudioSource>();
		crate.AddComponent<Rigidbody>();
		crate.AddComponent<AddForce>().hitSound = Clip("hit");
		crate.SendMessage("OnMouseDown");
		Engine.Step();
		Assert.Equal("hit", audio.clip.name);
		Assert.True(audio.isPlaying);
		// The push goes along negative z and leaves x untouched.
		Assert.True(crate.transform.position.z < 0);
		Assert.Equal(0, crate.transform.position.x);
	}

	[Fact]
	public void Collision_plays_the_hit_clip_unless_it_is_already_playing()
	{
		GameObject crate = Make("Crate");
		AudioSource audio = crate.AddComponent<AudioSource>();
		crate.AddComponent<CollisionSound>().hitClip = Clip("thud", 0.5f);
		crate.SendMessage("OnCollisionEnter", new Collision());
		Assert.True(audio.isPlaying);
		Engine.Run(0.4f);
		// The clip is 0.5 s long; a hit at 0.4 s must not restart it, so it has ended by 0.6 s,
		// whereas a restart would still be playing.
		crate.SendMessage("OnCollisionEnter", new Collision());
		Engine.Run(0.2f);
		Assert.False(audio.isPlaying);
	}

	/// <summary>
	/// A level push (y 0) gives 0.04 along x, a downward move gives nothing, and a kinematic body
	/// is never pushed; y velocity stays 0 in every row.
	/// </summary>
	[Theory]
	[InlineData(0, false, 0.04f)]
	[InlineData(-0.5f, false, 0)]
	[InlineData(0, true, 0)]
	public void Walking_player_pushes_loose_bodies_along_the_ground_only(float down, bool kinematic, float push)
	{
		GameObject player = Player();
		player.AddComponent<ControllerPush>();
		GameObject crate = Make("Crate", 0, -50);
		Rigidbody body = crate.AddComponent<Rigidbody>();
		body.isKinematic = kinematic;
		ControllerColliderHit hit = new ControllerColliderHit { collider = crate.AddComponent<BoxCollider>(), moveDirection = new Vector3(1, down, 0) };
		player.SendMessage("OnControllerColliderHit", hit);
		Assert.Equal(push, body.velocity.x, 4);
		Assert.Equal(0, body.velocity.y);
	}

	[Fact]
	public void Objects_rest_their_pivot_above_the_ground_layer_once_or_every_frame()
	{
		// The ground is on layer 8: masks of 1 << 8 hit it, and 1 << 9 misses it, so that crate
		// stays at 5.
		Ground().layer = 8;
		PlaceOnSurface placed = Make("Barrel", 3, 5, 0).AddComponent<PlaceOnSurface>();
		KeepOnSurface kept = Make("Lamp", -3, 5, 0).AddComponent<KeepOnSurface>();
		PlaceOnSurface elsewhere = Make("Crate", 6, 5, 0).AddComponent<PlaceOnSurface>();
		placed.PivotOffset = 1;
		kept.PivotOffset = 0.5f;
		placed.GroundLayer = kept.GroundLayer = 1 << 8;
		elsewhere.GroundLayer = 1 << 9;
		Engine.Step();
		Assert.Equal(1, placed.transform.position.y, 4);
		Assert.Equal(0.5f, kept.transform.position.y, 4);
		Assert.Equal(5, elsewhere.transform.position.y);
		// After the first frame, PlaceOnSurface no longer places, so y 4 stays, while
		// KeepOnSurface pulls its object back to 0.5 each frame.
		placed.transform.position = new Vector3(3, 4, 0);
		kept.transform.position = new Vector3(-3, 4, 0);
		Engine.Step();
		Assert.Equal(4, placed.transform.position.y);
		Assert.Equal(0.5f, kept.transform.position.y, 4);
	}

	[Fact]
	public void Small_helpers_switch_off_batch_log_and_draw_gizmos()
	{
		GameObject props = Make("Props");
		activeFalse off = props.AddComponent<activeFalse>();
		props.AddComponent<StaticBatching>();
		props.AddComponent<ontriggerstay>();
		props.AddComponent<Label>();
		props.AddComponent<LightOnEnable>();
		// Console output is captured to read the log lines and restored in finally, so a failing
		// step cannot leave Console redirected for later facts.
		StringWriter log = new StringWriter();
		TextWriter console = Console.Out;
		Console.SetOut(log);
		try
		{
			Engine.Step();
			props.SendMessage("OnTriggerStay");
			props.SendMessage("OnDrawGizmos");
		}
		finally
		{
			Console.SetOut(console);
		}
		Assert.False(off.enabled);
		Assert.True(props.active);
		Assert.Contains("Static batching Props", log.ToString());
		Assert.Contains("staying", log.ToString());
		Assert.Equal(new Color(1, 0, 0, 0.5f), Gizmos.color);
	}
}
