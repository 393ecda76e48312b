/*
 * A trigger zone that switches the Player-tagged object to carpet footstep sounds on entry and to
 * wood on exit.
 */
using System;
using UnityEngine;

[Serializable]
public class CarpetSound : MonoBehaviour
{
	public virtual void OnTriggerEnter(Collider collider)
	{
		GameObject player = GameObject.FindWithTag("Player");
		// The call is made only if the collider is tagged Player and such an object is found.
		if (collider.tag == "Player" && player)
		{
			player.SendMessage("Carpet");
			Debug.Log("carpet!!!");
		}
	}

	public virtual void OnTriggerExit(Collider collider)
	{
		GameObject player = GameObject.FindWithTag("Player");
		if (collider.tag == "Player" && player)
		{
			player.SendMessage("Wood");
		}
	}
}
