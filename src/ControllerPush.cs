/*
 * Lets a character controller shove the non-kinematic rigidbodies it walks into, along the ground
 * only.
 */
using UnityEngine;

public class ControllerPush : MonoBehaviour
{
public float pushPower = 2.0f;

public void OnControllerColliderHit (ControllerColliderHit hit) {
Rigidbody body = hit.collider.attachedRigidbody;
if (body == null || body.isKinematic)
    return;
// A hit while moving mostly downward, such as landing on top of the object, pushes nothing.
if (hit.moveDirection.y < -0.3f) 
return;
Vector3 pushDir = new Vector3 (hit.moveDirection.x, 0, hit.moveDirection.z);
body.AddForceAtPosition (pushDir.normalized * pushPower, transform.position);
}
}
