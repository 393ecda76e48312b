using UnityEngine;

[RequireComponent(typeof(CharacterController))]
public class FPSWalker2 : MonoBehaviour
{
	public float speed = 6.0f;
	public float jumpSpeed = 8.0f;
	public float gravity = 20.0f;

	private Vector3 moveDirection = Vector3.zero;
	private bool grounded = false;

	public void FixedUpdate() {
		// The CharacterController is a default component of the game object
		// The CharacterController handles collisions for us

		if (grounded) {

			// We are grounded, so recalculate movedirection directly from axes
			moveDirection = new Vector3(Input.GetAxis("Horizontal"), 0, Input.GetAxis("Vertical"));
			// Turns the input from local axes into world space, so forward follows the facing.
			moveDirection = transform.TransformDirection(moveDirection);
			moveDirection *= speed;

			// A jump is only taken while grounded, so holding Jump in the air does nothing.
			if (Input.GetButton ("Jump")) {
				moveDirection.y = jumpSpeed;
			}
		}

		// Apply gravity
		moveDirection.y -= gravity * Time.deltaTime;

		// Move the controller, and set grounded true or false depending on whether we're standing on something
		CharacterController controller = GetComponent<CharacterController>();
		CollisionFlags flags = controller.Move (moveDirection * Time.deltaTime);
		// Grounded is read from this step's collision, so the next FixedUpdate acts on it.
		grounded = ((flags & CollisionFlags.CollidedBelow) != 0);
	}
}
