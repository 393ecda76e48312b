/*
 * A click-operated door that swings through iTween rotations and plays its sounds on this object's
 * AudioSource. toggle holds the state: 1 is closed, 0 is open. OpenDoor sets it to 0, and
 * CloseDoor acts only when it is 0, then sets it back to 1. OnMouseDown ignores clicks while the
 * door is open. A locked door checks the player's Inventory: with a key it unlocks and opens, and
 * without one it shakes. Start must run first, because it finds the player and records the
 * starting yaw that offsets both target angles.
 */
using System;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class Door : MonoBehaviour
{
	public float high;

	public float low;

	public float time;

	public float closeTime;

	public string easeType;

	public string closeEaseType;

	public string axis;

	public int toggle;

	public AudioClip openSound;

	public AudioClip closeSound;

	public AudioClip lockedSound;

	public Transform player;

	public bool openOutwards;

	public bool isLocked;

	private float localRot;

	public Door()
	{
		time = 1f;
		closeTime = 1f;
		easeType = "linear";
		closeEaseType = "linear";
		axis = "y";
		toggle = 1;
	}

	public virtual void Start()
	{
		player = GameObject.Find("First Person Controller").transform;
		localRot = transform.eulerAngles.y;
		// This turns low into an absolute yaw. For example, with a start yaw of 90 and low at 0,
		// the door closes back to 90.
		low += transform.eulerAngles.y;
	}

	public virtual void OnMouseDown()
	{
		if (toggle == 1 && !isLocked)
		{
			OpenDoor();
		}
		else if (toggle == 1 && isLocked)
		{
			Inventory inventory = (Inventory)player.GetComponent(typeof(Inventory));
			if (inventory.gotKey)
			{
				isLocked = false;
				OpenDoor();
			}
			if (!inventory.gotKey)
			{
				LockedAnim();
			}
			Debug.Log("I AM LOCKED!" + Time.time);
		}
	}

	public virtual void OpenDoor()
	{
		float playerSide = transform.InverseTransformPoint(player.position).z;
		Debug.Log(playerSide);
		float angle = high;
		// Unless openOutwards is set, a player behind the door (negative local z) flips the swing,
		// so the door opens away from them.
		if (!openOutwards && playerSide < 0)
		{
			angle = -angle;
		}
		angle += localRot;
		Debug.Log("local " + angle);
		audio.clip = openSound;
		audio.pitch = UnityEngine.Random.Range(0.8f, 1.2f);
		audio.Play();
		Hash hash = new Hash();
		hash.Add(axis, angle);
		hash.Add("time", time);
		hash.Add("easetype", easeType);
		iTween.RotateTo(gameObject, hash);
		toggle = 0;
	}

	public virtual void CloseDoor()
	{
		if (toggle == 0)
		{
			audio.clip = closeSound;
			audio.pitch = UnityEngine.Random.Range(0.8f, 1.2f);
			audio.Play();
			Hash hash = new Hash();
			hash.Add(axis, low);
			hash.Add("time", closeTime);
			hash.Add("easetype", closeEaseType);
			iTween.RotateTo(gameObject, hash);
			toggle = 1;
		}
	}

	public virtual void LockedAnim()
	{
		audio.clip = lockedSound;
		audio.pitch = UnityEngine.Random.Range(0.8f, 1.2f);
		audio.Play();
		Hash hash = new Hash();
		// This shakes by 1 on the y axis for one second, whatever axis is set to.
		hash.Add("y", 1f);
		hash.Add("time", 1f);
		iTween.ShakeRotation(gameObject, hash);
	}
}
