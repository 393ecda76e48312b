/*
 * Plays random footstep clips from the current surface array while the CharacterController moves
 * on the ground. Wood, Stone, Gravel and Carpet are message targets that swap the array, and the
 * gravel set is used at start.
 */
using System;
using UnityEngine;

[Serializable]
public class FootSteps : MonoBehaviour
{
	public bool playFootSteps;

	public AudioClip[] stone;

	public AudioClip[] wood;

	public AudioClip[] gravel;

	public AudioClip[] carpet;

	private AudioClip[] stepSounds;

	public FootSteps()
	{
		playFootSteps = true;
	}

	public virtual void Start()
	{
		stepSounds = gravel;
		StartCoroutine(FootStepsLoop());
	}

	public virtual System.Collections.IEnumerator FootStepsLoop()
	{
		CharacterController controller = (CharacterController)GetComponent(typeof(CharacterController));
		// Once playFootSteps is false the loop ends, and setting it true again does not restart
		// the loop.
		while (playFootSteps)
		{
			Debug.Log("hej");
			// A squared speed above 0.9 means roughly 0.95 units per second.
			if (controller.velocity.sqrMagnitude > 0.9f && controller.isGrounded)
			{
				Debug.Log(Mathf.Sqrt(controller.velocity.sqrMagnitude));
				audio.clip = stepSounds[UnityEngine.Random.Range(0, stepSounds.Length)];
				audio.pitch = UnityEngine.Random.Range(0.8f, 1.2f);
				audio.Play();
				// The gap between steps shrinks with speed. At 3 units per second it waits
				// Lerp(0.8, 0.6, 0.5) = 0.7 seconds, and at 6 or more it stays at 0.6.
				yield return new WaitForSeconds(Mathf.Lerp(0.8f, 0.6f, Mathf.Sqrt(controller.velocity.sqrMagnitude) / 6));
			}
			yield return null;
		}
	}

	public virtual void Wood()
	{
		stepSounds = wood;
	}

	public virtual void Stone()
	{
		stepSounds = stone;
	}

	public virtual void Gravel()
	{
		stepSounds = gravel;
	}

	public virtual void Carpet()
	{
		stepSounds = carpet;
	}
}
