/*
 * Each frame, checks the hinge motor force on motor, and the first time it falls strictly between
 * 3.5 and 4 sends OpenDoor to this object only once.
 */
using System;
using UnityEngine;

[Serializable]
public class CakeDoor : MonoBehaviour
{
	public GameObject motor;

	private bool closed;

	public CakeDoor()
	{
		closed = true;
	}

	public virtual void Update()
	{
		if (motor.hingeJoint.motor.force > 3.5f)
		{
			if (motor.hingeJoint.motor.force < 4 && closed)
			{
				Debug.Log("I Work!");
				SendMessage("OpenDoor");
				closed = false;
			}
		}
	}
}
