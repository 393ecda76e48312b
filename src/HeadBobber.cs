/*
 * Bobs this transform's local height in a sine wave around midpoint while either movement axis is
 * nonzero. Each fixed step, timer grows by bobbingSpeed and wraps at 2π. With no input, timer
 * resets to 0, so the height snaps back to midpoint.
 */
using System;
using UnityEngine;

[Serializable]
public class HeadBobber : MonoBehaviour
{
	private float timer;

	public float bobbingSpeed;

	public float bobbingAmount;

	public float midpoint;

	public HeadBobber()
	{
		bobbingSpeed = 0.18f;
		bobbingAmount = 0.2f;
		midpoint = 2f;
	}

	public virtual void FixedUpdate()
	{
		float waveslice = 0f;
		float horizontal = Input.GetAxis("Horizontal");
		float vertical = Input.GetAxis("Vertical");
		if (Mathf.Abs(horizontal) == 0 && Mathf.Abs(vertical) == 0)
		{
			timer = 0f;
		}
		else
		{
			// The sine is taken before timer advances, so the first step of motion gives sin(0)
			// and stays at midpoint.
			waveslice = Mathf.Sin(timer);
			timer += bobbingSpeed;
			if (timer > 2 * Mathf.PI)
			{
				timer -= 2 * Mathf.PI;
			}
		}
		if (waveslice != 0)
		{
			float translateChange = waveslice * bobbingAmount;
			float totalAxes = Mathf.Abs(horizontal) + Mathf.Abs(vertical);
			// Diagonal input can sum past 1, so it is clamped, and the bob depth never exceeds
			// bobbingAmount.
			totalAxes = Mathf.Clamp(totalAxes, 0f, 1f);
			translateChange = totalAxes * translateChange;
			Vector3 localPosition = transform.localPosition;
			localPosition.y = midpoint + translateChange;
			transform.localPosition = localPosition;
		}
		else
		{
			Vector3 localPosition = transform.localPosition;
			localPosition.y = midpoint;
			transform.localPosition = localPosition;
		}
	}

	public virtual void DisableBob()
	{
		enabled = false;
	}
}
