/*
 * A trigger zone that tells the Player-tagged object which footstep surface to use on entry. sound
 * 1 sends Stone, 2 sends Wood, 3 sends Gravel, and any other value sends nothing. Nothing is sent
 * on exit.
 */
using System;
using UnityEngine;

[Serializable]
public class SoundTrigger : MonoBehaviour
{
	public int sound;

	public SoundTrigger()
	{
		sound = 1;
	}

	public virtual void OnTriggerEnter(Collider collider)
	{
		GameObject player = GameObject.FindWithTag("Player");
		if (sound == 1 && collider.tag == "Player" && player)
		{
			player.SendMessage("Stone");
			Debug.Log("Stone!!!");
		}
		if (sound == 2 && collider.tag == "Player" && player)
		{
			player.SendMessage("Wood");
			Debug.Log("Wood!!!");
		}
		if (sound == 3 && collider.tag == "Player" && player)
		{
			player.SendMessage("Gravel");
			Debug.Log("Gravel!!!");
		}
	}
}
