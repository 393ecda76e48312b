/*
 * Plays hitClip on any collision, unless the audio source is already playing.
 */
using System;
using UnityEngine;

[Serializable]
public class CollisionSound : MonoBehaviour
{
	public AudioClip hitClip;

	public virtual void OnCollisionEnter(Collision collision)
	{
		audio.clip = hitClip;
		if (!audio.isPlaying)
		{
			audio.Play();
		}
	}
}
