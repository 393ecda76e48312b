/*
 * Checks the player scripts: FPSWalker moving, running, jumping and ducking, the reticle keys and
 * fullscreen button, a simpler walker, reticle and crosshair drawing, the head bob, footstep clips
 * chosen by surface triggers, cursor locking and the frame counter. Walker and Stepper build the
 * player on the ground and run one frame first, so a fact starts from a grounded controller. Input
 * is set through the test Input's setters, and facts set a value back where a later phase needs it
 * released.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayerTests : SceneTest
{
	// The player as the level has it, standing on the ground after one frame.
	static GameObject Walker(float yaw = 0)
	{
		Ground();
		GameObject player = Player();
		player.transform.eulerAngles = new Vector3(0, yaw, 0);
		player.AddComponent<FPSWalker>();
		player.AddComponent<ReticleChanger>();
		Engine.Step();
		return player;
	}

	[Fact]
	public void Walker_moves_at_speed_in_its_facing_and_doubles_with_shift()
	{
		// Worked: yaw 90 faces +x, so 0.5 s at speed 6 reaches x 3, and with shift the speed
		// doubles to 12, adding 6 for x 9.
		GameObject player = Walker(90);
		Input.SetAxis("Vertical", 1);
		Engine.Run(0.5f);
		Assert.Equal(3, player.transform.position.x, 1);
		Input.SetKey("left shift", true);
		Engine.Run(0.5f);
		Assert.Equal(9, player.transform.position.x, 1);
		Assert.Equal(1, player.transform.position.y, 3);
	}

	[Fact]
	public void Walker_jumps_under_gravity_and_steers_only_on_the_ground()
	{
		GameObject player = Walker();
		Input.SetButton("Jump", true);
		// Jump is pressed for one frame only; the Horizontal input given in the air must leave x
		// at 0 until the player has landed.
		Engine.Step();
		Input.SetButton("Jump", false);
		Input.SetAxis("Horizontal", 1);
		Engine.Run(0.3f);
		Assert.True(player.transform.position.y > 1.5f);
		Assert.Equal(0, player.transform.position.x, 3);
		Engine.Run(1);
		Assert.Equal(1, player.transform.position.y, 3);
		Assert.True(player.transform.position.x > 1);
	}

	[Fact]
	public void Walker_ducks_to_half_height_while_Fire3_is_held_and_stands_on_release()
	{
		GameObject player = Walker();
		CharacterController controller = player.GetComponent<CharacterController>();
		// While Fire3 is held the controller height halves from 2 to 1 and the centre drops from 1
		// to 0.5.
		Input.SetButton("Fire3", true);
		Engine.Run(0.5f);
		Assert.Equal(1, controller.height);
		Assert.Equal(0.5f, player.transform.position.y, 2);
		Input.SetButton("Fire3", false);
		Engine.Step();
		Assert.Equal(2, controller.height);
		Assert.Equal(1, player.transform.position.y, 2);
	}

	[Fact]
	public void Walker_keys_pick_the_reticle_and_its_gui_toggles_fullscreen()
	{
		ReticleChanger changer = Walker().GetComponent<ReticleChanger>();
		Input.SetKey("2", true);
		Engine.Step();
		Assert.Equal("Tank", changer.ReticleType);
		Assert.Contains("Label: Reticle Type: Tank", GUI.drawn);
		Assert.Contains(GUI.drawn, line => line.StartsWith("Label: Press 1"));
		Input.SetKey("2", false);
		Input.SetKey("[1]", true);
		// Mouse y counts from the screen bottom, so Screen.height - 50 is 50 pixels from the top,
		// where the fullscreen button is clicked.
		Input.mousePosition = new Vector3(20, Screen.height - 50, 0);
		Input.SetMouseButton(0, true);
		Engine.Step();
		Assert.Equal("Default", changer.ReticleType);
		Assert.True(Screen.fullScreen);
	}

	[Fact]
	public void Simple_walker_walks_and_jumps()
	{
		Ground();
		GameObject player = Player();
		player.AddComponent<FPSWalker2>();
		Engine.Step();
		Input.SetAxis("Vertical", 1);
		Engine.Run(0.5f);
		// FPSWalker2 walks along +z at the same 6 units a second: 3 units in 0.5 s.
		Assert.Equal(3, player.transform.position.z, 1);
		Input.SetButton("Jump", true);
		Engine.Run(0.2f);
		Assert.True(player.transform.position.y > 1.5f);
		Input.SetButton("Jump", false);
		Engine.Run(1);
		Assert.Equal(1, player.transform.position.y, 3);
	}

	[Fact]
	public void Only_the_reticle_named_by_ReticleType_is_visible_and_drawn()
	{
		GameObject player = Make("Player");
		Reticle standard = player.AddComponent<Reticle>();
		standard.reticleTexture = Texture("dot");
		Reticle tank = player.AddComponent<Reticle>();
		tank.reticleName = "Tank";
		tank.reticleTexture = Texture("tank");
		// Only the reticle whose reticleName matches ReticleType, here Tank, is visible and drawn.
		player.AddComponent<ReticleChanger>().ReticleType = "Tank";
		Engine.Step();
		Assert.True(tank.visible);
		Assert.False(standard.visible);
		Assert.Contains("Texture: tank", GUI.drawn);
		Assert.DoesNotContain("Texture: dot", GUI.drawn);
	}

	[Fact]
	public void Crosshair_is_drawn_centred()
	{
		Crosshair crosshair = Make("Crosshair").AddComponent<Crosshair>();
		crosshair.crosshairTexture = Texture("crosshair", 32, 16);
		Engine.Step();
		// Worked: 496 = (1024 - 32) / 2 and 376 = (768 - 16) / 2, so the texture is centred on a
		// 1024 × 768 screen.
		Assert.Equal(new Rect(496, 376, 32, 16), crosshair.position);
		Assert.Contains("Texture: crosshair", GUI.drawn);
	}

	[Fact]
	public void Head_bobs_around_midpoint_within_bobbingAmount_and_stops_when_disabled()
	{
		GameObject camera = Make("Main Camera");
		camera.AddComponent<HeadBobber>();
		Engine.Step();
		// The resting height 2 is the bob midpoint; the bob swings up to 0.2 either side of it.
		Assert.Equal(2, camera.transform.localPosition.y);
		// Both axes held: the sum is clamped, so the bob stays within bobbingAmount.
		Input.SetAxis("Vertical", 1);
		Input.SetAxis("Horizontal", 1);
		List<float> heights = new List<float>();
		for (int i = 0; i < 40; i++)
		{
			Engine.Step();
			heights.Add(camera.transform.localPosition.y);
		}
		Assert.InRange(heights.Max(), 2.19f, 2.2001f);
		Assert.InRange(heights.Min(), 1.7999f, 1.81f);
		Input.SetAxis("Vertical", 0);
		Input.SetAxis("Horizontal", 0);
		Engine.Step();
		Assert.Equal(2, camera.transform.localPosition.y);
		// After DisableBob, input no longer moves the camera off its midpoint.
		camera.SendMessage("DisableBob");
		Input.SetAxis("Vertical", 1);
		Engine.Run(0.5f);
		Assert.Equal(2, camera.transform.localPosition.y);
	}

	/// <summary>
	/// Each surface has one clip of 0.1 s named after it, so the clip name shows which surface was
	/// chosen.
	/// </summary>
	static AudioSource Stepper()
	{
		GameObject player = Walker();
		AudioSource audio = player.AddComponent<AudioSource>();
		FootSteps steps = player.AddComponent<FootSteps>();
		steps.gravel = new[] { Clip("gravel", 0.1f) };
		steps.stone = new[] { Clip("stone", 0.1f) };
		steps.wood = new[] { Clip("wood", 0.1f) };
		steps.carpet = new[] { Clip("carpet", 0.1f) };
		Engine.Step();
		return audio;
	}

	[Fact]
	public void Footsteps_play_the_surface_clips_while_walking_on_the_ground()
	{
		AudioSource audio = Stepper();
		Collider collider = audio.GetComponent<Collider>();
		// No clip plays while the player stands still or while it falls from y 5; walking on the
		// ground plays gravel first.
		Engine.Run(0.5f);
		Assert.Null(audio.clip);
		audio.transform.position = new Vector3(0, 5, 0);
		Engine.Run(0.5f);
		Assert.True(audio.transform.position.y > 2);
		Assert.Null(audio.clip);
		Engine.Run(0.5f);
		Input.SetAxis("Vertical", 1);
		Engine.Run(0.1f);
		Assert.Equal("gravel", audio.clip.name);
		Assert.InRange(audio.pitch, 0.8f, 1.2f);
		// A SoundTrigger with its default number switches to stone; the CarpetSound trigger gives
		// carpet while inside and wood after leaving.
		Make("Path").AddComponent<SoundTrigger>().gameObject.SendMessage("OnTriggerEnter", collider);
		Engine.Run(0.8f);
		Assert.Equal("stone", audio.clip.name);
		GameObject rug = Make("Rug");
		rug.AddComponent<CarpetSound>();
		rug.SendMessage("OnTriggerEnter", collider);
		Engine.Run(0.8f);
		Assert.Equal("carpet", audio.clip.name);
		rug.SendMessage("OnTriggerExit", collider);
		Engine.Run(0.8f);
		Assert.Equal("wood", audio.clip.name);
	}

	[Theory]
	[InlineData(2, "Player", "wood")]
	[InlineData(3, "Player", "gravel")]
	[InlineData(4, "Player", "carpet")]
	[InlineData(1, "Enemy", "carpet")]
	public void Sound_trigger_numbers_pick_a_surface_for_the_player_only(int sound, string tag, string clip)
	{
		AudioSource audio = Stepper();
		// Carpet is set first so every row starts from carpet; numbers 2, 3 and 4 pick wood,
		// gravel and carpet, and an Enemy collider leaves carpet in place.
		audio.SendMessage("Carpet");
		GameObject trigger = Make("Trigger");
		trigger.AddComponent<SoundTrigger>().sound = sound;
		trigger.SendMessage("OnTriggerEnter", tag == "Player" ? audio.GetComponent<Collider>() : Tagged(tag));
		Input.SetAxis("Vertical", 1);
		Engine.Run(0.1f);
		Assert.Equal(clip, audio.clip.name);
	}

	[Theory]
	[InlineData(1, 0.62f)]
	[InlineData(0.5f, 0.72f)]
	public void Footstep_gap_shrinks_with_speed(float axis, float gap)
	{
		AudioSource audio = Stepper();
		Input.SetAxis("Vertical", axis);
		// The gap is measured between the second and third starts, skipping the first, and shrinks
		// from about 0.72 s at half input to 0.62 s at full.
		List<float> starts = Starts(audio, 120);
		Assert.InRange(starts[2] - starts[1], gap - 0.03f, gap + 0.03f);
	}

	[Fact]
	public void Click_locks_the_cursor_and_escape_frees_it()
	{
		Make("Mouse").AddComponent<MouseScript>();
		Input.SetMouseButton(0, true);
		Engine.Step();
		Assert.True(Screen.lockCursor);
		Input.SetMouseButton(0, false);
		Input.SetKey("escape", true);
		Engine.Step();
		Assert.False(Screen.lockCursor);
	}

	[Fact]
	public void Fps_counter_shows_the_rate_of_the_last_window()
	{
		Make("FPS").AddComponent<FPS>();
		Engine.Step();
		Assert.Contains("Label: 0.00", GUI.drawn);
		Engine.Run(2.1f);
		// Single requires exactly one label to be drawn; its rate over the last window must be
		// about 50.
		Assert.InRange(float.Parse(GUI.drawn.Single().Substring("Label: ".Length)), 49, 52);
	}
}
