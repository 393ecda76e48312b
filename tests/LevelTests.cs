/*
 * Checks the level flow: enemies woken by the player at a trigger and walking to it, fire making
 * an awake enemy explode and vanish, the player's death with its camera drop, scream and fade, the
 * flag that puts the next level's player at the house, and the splash, exit, quit and credits
 * scripts that fade before they load a scene. Enemy builds a body with a child mesh that carries
 * an Animation, which the idle and walk assertions read. MainCamera supplies the tagged camera
 * with a CameraFade whose texture is named black, so a fade shows up as the entry "Texture: black"
 * in GUI.drawn.
 */
using UnityEngine;
using Xunit;

public class LevelTests : SceneTest
{
	static Enemy Enemy(Transform player, float speed = 1)
	{
		GameObject body = Make("Enemy", 0, 1, 0);
		body.AddComponent<CharacterController>();
		GameObject mesh = Make("Mesh", 0, 1, 0);
		mesh.AddComponent<Animation>();
		mesh.transform.parent = body.transform;
		Enemy enemy = body.AddComponent<Enemy>();
		enemy.mesh = mesh;
		enemy.player = player;
		enemy.speed = speed;
		return enemy;
	}

	[Fact]
	public void Player_entering_wakes_the_enemies_once_and_they_walk_to_the_player()
	{
		GameObject player = Player();
		player.transform.position = new Vector3(10, 1, 0);
		Enemy enemy = Enemy(player.transform);
		ActivateEnemy trigger = Make("Cellar Stairs").AddComponent<ActivateEnemy>();
		trigger.enemies = new[] { enemy };
		// A collider tagged Enemy does not count as the player, so the enemy stays asleep and
		// idle.
		trigger.gameObject.SendMessage("OnTriggerEnter", Tagged("Enemy"));
		Engine.Run(0.5f);
		Assert.False(enemy.isactive);
		Assert.True(enemy.mesh.animation.IsPlaying("idle"));
		trigger.gameObject.SendMessage("OnTriggerEnter", player.GetComponent<Collider>());
		Engine.Run(5);
		Assert.True(enemy.mesh.animation.IsPlaying("walk"));
		Assert.True(enemy.transform.forward.x > 0.9f);
		Assert.True(enemy.transform.position.x > 3);
		// After the first wake, entering again must not wake an enemy that was switched off, so
		// the trigger works once.
		enemy.isactive = false;
		trigger.gameObject.SendMessage("OnTriggerEnter", player.GetComponent<Collider>());
		Assert.False(enemy.isactive);
	}

	/// <summary>
	/// The rows place the walk threshold between speeds 0.4 and 0.5.
	/// </summary>
	[Theory]
	[InlineData(0.4f, "idle")]
	[InlineData(0.5f, "walk")]
	public void Enemy_walks_only_above_the_speed_threshold(float speed, string clip)
	{
		Enemy enemy = Enemy(Player(10).transform, speed);
		enemy.isactive = true;
		Engine.Run(0.2f);
		Assert.True(enemy.mesh.animation.IsPlaying(clip));
	}

	/// <summary>
	/// The explosion starts as an inactive child of the enemy, and fire is sent at once, so callers
	/// see the result of the hit.
	/// </summary>
	static Enemy Explosive(bool awake)
	{
		Enemy enemy = Enemy(Player(10).transform);
		enemy.isactive = awake;
		GameObject explosion = Make("Explosion");
		explosion.transform.parent = enemy.transform;
		explosion.active = false;
		explosion.AddComponent<DetachExplosion>();
		ExplodeEnemy blast = enemy.gameObject.AddComponent<ExplodeEnemy>();
		blast.explosion = explosion;
		blast.script = enemy;
		blast.mesh = enemy.mesh;
		enemy.gameObject.SendMessage("OnTriggerEnter", Tagged("Fire"));
		return enemy;
	}

	[Fact]
	public void Fire_on_an_awake_enemy_shows_the_detached_explosion_stops_it_and_removes_it_after_a_while()
	{
		Enemy enemy = Explosive(true);
		GameObject explosion = GameObject.Find("Explosion");
		// The explosion is detached from the enemy, so it outlives the enemy's removal.
		Assert.Null(explosion.transform.parent);
		Assert.False(enemy.isactive);
		Assert.False(enemy.mesh.active);
		// The enemy is removed between 1.4 and 1.6 s after the hit.
		Engine.Run(1.4f);
		Assert.True(enemy.gameObject);
		Engine.Run(0.2f);
		Assert.False(enemy.gameObject);
		Assert.True(explosion);
	}

	[Fact]
	public void Fire_on_a_sleeping_enemy_does_nothing()
	{
		Enemy enemy = Explosive(false);
		Engine.Run(2);
		// On a sleeping enemy the explosion is never shown; Find does not return inactive objects,
		// so it comes back null.
		Assert.Null(GameObject.Find("Explosion"));
		Assert.True(enemy.gameObject);
		Assert.True(enemy.mesh.active);
	}

	static GameObject MainCamera()
	{
		GameObject camera = Make("Main Camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		camera.AddComponent<CameraFade>().fadeTexture = Texture("black");
		return camera;
	}

	/// <summary>
	/// The camera is a child of the player and one frame runs before the enemy touch, so the death
	/// fact can see it detached.
	/// </summary>
	static GameObject DyingPlayer(out GameObject camera)
	{
		GameObject player = Player();
		camera = MainCamera();
		camera.transform.parent = player.transform;
		camera.AddComponent<HeadBobber>();
		camera.AddComponent<AudioSource>();
		camera.AddComponent<DeathFadeOut>().deathSound = Clip("scream", 3);
		player.AddComponent<Death>().playerCamera = camera;
		Engine.Step();
		player.SendMessage("OnTriggerEnter", Tagged("Enemy"));
		return player;
	}

	[Fact]
	public void Enemy_touch_kills_the_player_and_the_next_level_puts_it_at_the_house()
	{
		GameObject flag = Make("hasDied");
		flag.AddComponent<HasDied>();
		GameObject player = DyingPlayer(out GameObject camera);
		Assert.False(camera.GetComponent<HeadBobber>().enabled);
		Assert.Null(camera.transform.parent);
		Assert.NotNull(camera.GetComponent<SphereCollider>());
		Assert.NotEqual(Vector3.zero, camera.rigidbody.angularVelocity);
		Assert.Equal("scream", camera.GetComponent<AudioSource>().clip.name);
		Assert.True(camera.GetComponent<AudioSource>().isPlaying);
		Assert.False(player.active);
		Assert.True(flag.GetComponent<HasDied>().hasDied);
		// The black fade is drawn between 1.9 and 2.1 s after death.
		Engine.Run(1.9f);
		Assert.DoesNotContain("Texture: black", GUI.drawn);
		Engine.Run(0.2f);
		Assert.Contains("Texture: black", GUI.drawn);
		// After the load, the HasDied flag moves the new First Person Controller to the house
		// position and turns it to yaw 160.
		Application.LoadLevel("Level");
		Engine.Step();
		Assert.Null(GameObject.Find("Main Camera"));
		GameObject reborn = Make("First Person Controller");
		reborn.AddComponent<MoveToHouse>();
		Engine.Step();
		Assert.Equal(new Vector3(117.5f, 68.33f, 37), reborn.transform.position);
		Turned(160, reborn.transform);
	}

	[Fact]
	public void Death_without_a_flag_object_and_a_start_with_the_flag_unset_leave_the_player_be()
	{
		// Death works without a flag object, and a flag created later is still unset, so the new
		// start keeps (1, 2, 3).
		Assert.False(DyingPlayer(out _).active);
		Make("hasDied").AddComponent<HasDied>();
		GameObject start = Make("First Person Controller", 1, 2, 3);
		start.AddComponent<MoveToHouse>();
		Engine.Step();
		Assert.Equal(new Vector3(1, 2, 3), start.transform.position);
	}

	[Fact]
	public void Splash_plays_its_sound_fades_to_black_and_goes_to_the_menu()
	{
		MainCamera();
		GameObject splash = Make("Splash");
		AudioSource audio = splash.AddComponent<AudioSource>();
		audio.clip = Clip("jingle", 5);
		splash.AddComponent<SplashScreen>();
		// The jingle starts between 0.9 and 1.1 s, the fade is drawn by 4.1 s, it is about half
		// dark at 5 s, and the Menu loads by 6.1 s.
		Engine.Run(0.9f);
		Assert.False(audio.isPlaying);
		Engine.Run(0.2f);
		Assert.True(audio.isPlaying);
		Engine.Run(3);
		Assert.Contains("Texture: black", GUI.drawn);
		Engine.Run(0.9f);
		Assert.InRange(GUI.color.a, 0.4f, 0.6f);
		Assert.Equal(0, GUI.color.r);
		Assert.Null(Application.loadedLevelName);
		Engine.Run(1.1f);
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Theory]
	[InlineData("WaitGoToScene", 2, "Cellar")]
	[InlineData("WinExit", 6, "Menu")]
	[InlineData("QuitGame", 2, null)]
	public void Clicked_exits_fade_then_load_their_scene_or_quit(string script, float seconds, string level)
	{
		MainCamera();
		GameObject button = Make("Button");
		// The script is added by name, and only WaitGoToScene needs a scene; the seconds column
		// gives each script's delay before it loads or quits.
		if (button.AddComponent(script) is WaitGoToScene go)
			go.scene = "Cellar";
		button.SendMessage("OnMouseDown");
		Engine.Run(seconds - 0.1f);
		Assert.Contains("Texture: black", GUI.drawn);
		Assert.Null(Application.loadedLevelName);
		Assert.False(Engine.HasQuit);
		Engine.Run(0.2f);
		Assert.Equal(level, Application.loadedLevelName);
		// Only QuitGame loads no level, and it quits instead.
		Assert.Equal(level == null, Engine.HasQuit);
	}

	[Fact]
	public void Escape_in_the_credits_goes_to_the_menu()
	{
		MainCamera();
		Make("Credits").AddComponent<EscCredits>();
		Engine.Step();
		Assert.Null(Application.loadedLevelName);
		Input.SetKey("escape", true);
		Engine.Step();
		Assert.Equal("Menu", Application.loadedLevelName);
	}
}
