/*
 * Plays the death sound, waits two seconds, then sends fadeOut to the main camera; DeathFade must
 * run as a coroutine for the wait to apply.
 */
using System;
using UnityEngine;

[Serializable]
public class DeathFadeOut : MonoBehaviour
{
	public AudioClip deathSound;

	public virtual System.Collections.IEnumerator DeathFade()
	{
		audio.clip = deathSound;
		audio.Play();
		yield return new WaitForSeconds(2f);
		Camera.main.SendMessage("fadeOut");
	}
}
