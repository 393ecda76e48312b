/*
 * Spins this object about the chosen local axes at the reference hinge's velocity times
 * speedMultiplier, in degrees per second.
 */
using UnityEngine;

public class SecondWheel : MonoBehaviour
{
public GameObject speedReference;
public float speedMultiplier;
public bool x;
public bool y;
public bool z;

public void Update ()
{
float rotSpeed = speedReference.hingeJoint.velocity;
// Each flag that is set adds its own rotation, so setting several flags spins the object about all
// of those axes.
if(x == true)
transform.Rotate (new Vector3 (rotSpeed,0,0) * Time.deltaTime * speedMultiplier);
if(y == true)
transform.Rotate (new Vector3 (0,rotSpeed,0) * Time.deltaTime * speedMultiplier);
if(z == true)
transform.Rotate (new Vector3 (0,0,rotSpeed) * Time.deltaTime * speedMultiplier);
}
}
