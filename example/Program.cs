// The start: builds one small level from the game's classes, as a scene would, and plays it on the
// engine stand-in with scripted input: walk, try the locked cellar door, read the note, take the key, open.
using System;
using UnityEngine;

// Engine.Reset empties the static lists of objects, coroutines, input and GUI records and sets the
// clock to 0, so the level is built in an empty world.
Engine.Reset();
GameObject ground = new GameObject("Ground");
ground.AddComponent<BoxCollider>();
// A collider box is centred on the position and sized by localScale, so the ground's top lies at y
// = -0.5 + 1 × 0.5 = 0.
ground.transform.position = new Vector3(0, -0.5f, 0);
ground.transform.localScale = new Vector3(50, 1, 50);

GameObject player = new GameObject("First Person Controller");
player.tag = "Player";
player.transform.position = new Vector3(0, 1, 0);
player.AddComponent<AudioSource>();
player.AddComponent<FPSWalker>();
player.AddComponent<FootSteps>().gravel = new[] { new AudioClip { name = "gravel step", length = 0.3f } };
player.AddComponent<Inventory>();
player.AddComponent<ReticleChanger>();
player.AddComponent<Reticle>().reticleTexture = new Texture2D(32, 32) { name = "default reticle" };
// This is a second Reticle on the same object. The first keeps the name "Default", and this one
// answers GetName with "Tank".
Reticle tank = player.AddComponent<Reticle>();
tank.reticleName = "Tank";
tank.reticleTexture = new Texture2D(64, 64) { name = "tank reticle" };

GameObject camera = new GameObject("Main Camera");
camera.tag = "MainCamera";
// Setting parent keeps the camera's world position at the origin. Its local position therefore
// becomes (0, -1, 0) under the player at (0, 1, 0), and from here on it moves with the player.
camera.transform.parent = player.transform;
camera.AddComponent<Camera>();
camera.AddComponent<HeadBobber>().midpoint = 0.8f;
camera.AddComponent<AudioSource>();
camera.AddComponent<DeathFadeOut>();
camera.AddComponent<CameraFade>().fadeTexture = new Texture2D(1, 1) { name = "black" };

GameObject scroll = new GameObject("Scroll Texture");
scroll.AddComponent<GUITexture>();
// The scroll starts inactive. GameObject.Find skips it, its behaviours get no Start, Update or
// OnGUI, and Report shows the note as closed until something activates it.
scroll.active = false;
GameObject crosshair = new GameObject("Crosshair");
crosshair.AddComponent<Crosshair>().crosshairTexture = new Texture2D(16, 16) { name = "crosshair" };
Scroll notes = new GameObject("Scroll").AddComponent<Scroll>();
notes.scroll = scroll;
notes.crosshair = crosshair;
notes.cellarDoor = new Texture2D(512, 512) { name = "cellar note" };

GameObject cellar = new GameObject("Cellar Door");
cellar.transform.position = new Vector3(0, 1, 10);
cellar.AddComponent<AudioSource>();
Door door = cellar.AddComponent<Door>();
door.high = 90;
door.isLocked = true;
door.openSound = new AudioClip { name = "door open", length = 1 };
door.lockedSound = new AudioClip { name = "door locked", length = 0.5f };
cellar.AddComponent<ScrollLocked>().Gui = notes;

GameObject key = new GameObject("Key");
key.AddComponent<Key>();

void Report(string what)
{
	Console.WriteLine("[" + Time.time.ToString("f2") + "s] " + what + ": player at " + player.transform.position
		+ ", door yaw " + cellar.transform.eulerAngles.y.ToString("f1") + ", note " + (scroll.active ? scroll.guiTexture.texture.name : "closed")
		+ ", crosshair " + (crosshair.active ? "shown" : "hidden"));
}

// This one step, before any input, runs Start on every enabled behaviour of an active object, so
// the first report shows the scene after Start.
Engine.Step();
Report("start");
Input.SetAxis("Vertical", 1);
// With the default step of 0.02 s, Run(1) is Math.Round(1 / 0.02) = 50 steps, and the axis stays
// at 1 through all of them.
Engine.Run(1);
Input.SetAxis("Vertical", 0);
Report("walked forward for a second");
// SendMessage calls OnMouseDown at once on each of the door's components that has it, outside the
// frame loop. The following 50 steps then let time pass.
cellar.SendMessage("OnMouseDown");
Engine.Run(1);
Report("clicked the locked door: " + door.audio.clip.name);
// The button is held for one step and released in the next. GetMouseButtonDown is true only while
// the button is held and was not held at the previous Roll, which runs at the end of each Step.
Input.SetMouseButton(0, true);
Engine.Step();
Input.SetMouseButton(0, false);
Engine.Step();
Report("clicked the note away");
key.SendMessage("OnMouseDown");
// Objects passed to Destroy leave the level only at the end of a Step, so this step runs before
// GameObject.Find checks for the key.
Engine.Step();
Report("took the key, key left in the level: " + (GameObject.Find("Key") != null));
cellar.SendMessage("OnMouseDown");
// 1.5 s at 0.02 s a step is 75 steps.
Engine.Run(1.5f);
Report("clicked the door with the key: " + door.audio.clip.name);
