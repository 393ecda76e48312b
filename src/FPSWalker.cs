/*
 * First-person movement through a CharacterController in FixedUpdate. While grounded, input sets a
 * new horizontal velocity, doubled while left shift is held, and Jump sets the upward speed. In
 * the air, the previous moveDirection carries over and only its vertical part changes. Holding
 * Fire3 halves the controller height. The Below flag from Move decides grounded for the next step.
 * Keys 1 and 2 and the GUI labels use a ReticleChanger, which must be on the same object.
 */
using System;
using UnityEngine;

[Serializable]
[RequireComponent(typeof(CharacterController))]
public class FPSWalker : MonoBehaviour
{
	public float speed;

	public float jumpSpeed;

	public float gravity;

	private Vector3 moveDirection;

	private bool grounded;

	private float controllerHeight;

	public FPSWalker()
	{
		speed = 6f;
		jumpSpeed = 8f;
		gravity = 20f;
		moveDirection = Vector3.zero;
	}

	public virtual void Awake()
	{
		// The standing height is cached once, so crouching can be compared against it and undone.
		controllerHeight = ((CharacterController)GetComponent(typeof(CharacterController))).height;
	}

	public virtual void FixedUpdate()
	{
		CharacterController controller = (CharacterController)GetComponent(typeof(CharacterController));
		if (Input.GetKey(KeyCode.Alpha1) || Input.GetKey(KeyCode.Keypad1))
		{
			((ReticleChanger)GetComponent("ReticleChanger")).ReticleType = "Default";
		}
		if (Input.GetKey(KeyCode.Alpha2) || Input.GetKey(KeyCode.Keypad2))
		{
			((ReticleChanger)GetComponent("ReticleChanger")).ReticleType = "Tank";
		}
		if (grounded)
		{
			if (Input.GetKey("left shift"))
			{
				moveDirection = new Vector3(Input.GetAxis("Horizontal") * 2, 0, Input.GetAxis("Vertical") * 2);
			}
			else
			{
				moveDirection = new Vector3(Input.GetAxis("Horizontal"), 0, Input.GetAxis("Vertical"));
			}
			moveDirection = transform.TransformDirection(moveDirection);
			moveDirection *= speed;
			if (Input.GetButton("Jump"))
			{
				moveDirection.y = jumpSpeed;
			}
		}
		// ducking is measured before this step changes the height, so it is true only on steps
		// after a crouch has begun.
		bool ducking = controller.height != controllerHeight;
		if (Input.GetButton("Fire3"))
		{
			if (controller.height == controllerHeight)
			{
				controller.height = controllerHeight / 2f;
			}
			print("Ducking");
		}
		else
		{
			controller.height = controllerHeight;
		}
		// On the step Fire3 is released from a crouch, gravity is skipped and controllerHeight is
		// added to the vertical speed instead.
		if (ducking && !Input.GetButton("Fire3"))
		{
			moveDirection.y = moveDirection.y + controllerHeight;
		}
		else
		{
			moveDirection.y = moveDirection.y - gravity * Time.deltaTime;
		}
		CollisionFlags flags = controller.Move(moveDirection * Time.deltaTime);
		grounded = (flags & CollisionFlags.Below) != 0;
	}

	public virtual void OnGUI()
	{
		GUI.Label(new Rect(10, 10, 450, 20), "Press 1 to go to enter standard reticle and 2 to enter a secondary reticle.");
		GUI.Label(new Rect(10, 24, 200, 20), "Reticle Type: " + ((ReticleChanger)GetComponent("ReticleChanger")).ReticleType);
		if (GUI.Button(new Rect(10, 44, 150, 20), "Toggle Fullscreen"))
		{
			Screen.fullScreen = !Screen.fullScreen;
		}
	}
}
