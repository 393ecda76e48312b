using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The engine is one static scene, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test builds its level on an empty engine from the game's own classes, as a scene would.
public abstract class SceneTest
{
	protected SceneTest()
	{
		Engine.Reset();
	}

	protected static GameObject Make(string name, float x = 0, float y = 0, float z = 0)
	{
		GameObject o = new GameObject(name);
		o.transform.position = new Vector3(x, y, z);
		return o;
	}

	protected static AudioClip Clip(string name, float length = 1) { return new AudioClip { name = name, length = length }; }
	protected static Texture2D Texture(string name, int width = 32, int height = 32) { return new Texture2D(width, height) { name = name }; }

	// A collider with that tag, far below the level.
	protected static Collider Tagged(string tag)
	{
		GameObject o = Make(tag, 0, -50);
		o.tag = tag;
		return o.AddComponent<BoxCollider>();
	}

	protected static GameObject Ground()
	{
		GameObject ground = Make("Ground", 0, -0.5f);
		ground.transform.localScale = new Vector3(100, 1, 100);
		ground.AddComponent<BoxCollider>();
		return ground;
	}

	protected static GameObject Player(float z = 0)
	{
		GameObject player = Make("First Person Controller", 0, 1, z);
		player.tag = "Player";
		player.AddComponent<CharacterController>();
		player.AddComponent<Inventory>();
		return player;
	}

	protected static Door Door(float playerZ, float yaw = 0)
	{
		Player(playerZ);
		GameObject o = Make("Door");
		o.transform.eulerAngles = new Vector3(0, yaw, 0);
		o.AddComponent<AudioSource>();
		Door door = o.AddComponent<Door>();
		door.high = 90;
		door.openSound = Clip("open");
		door.closeSound = Clip("close");
		door.lockedSound = Clip("locked");
		Engine.Step();
		return door;
	}

	protected static void Turned(float yaw, Component c)
	{
		Assert.InRange(((c.transform.eulerAngles.y - yaw) % 360 + 540) % 360 - 180, -0.5f, 0.5f);
	}

	// The times at which the source starts playing over that many frames.
	protected static List<float> Starts(AudioSource audio, int frames)
	{
		List<float> starts = new List<float>();
		bool playing = false;
		for (int i = 0; i < frames; i++)
		{
			Engine.Step();
			if (audio.isPlaying && !playing)
				starts.Add(Time.time);
			playing = audio.isPlaying;
		}
		return starts;
	}

	protected static void Click()
	{
		Input.SetMouseButton(0, true);
		Engine.Step();
		Input.SetMouseButton(0, false);
		Engine.Step();
	}
}
