using UnityEngine;

public class Piston : MonoBehaviour
{
public GameObject speedReference;
public float distanceMultiplier;
public bool x;
public bool y;
public bool z;
private Vector3 position;

public void Start()
{
position = transform.position;
}

public void Update ()
{
// Uses the up vector's y (-1 to 1), not a speed, so the offset follows the turning angle.
float rotSpeed = speedReference.transform.up.y;
// With more than one axis set, the last assignment wins.
if(x == true)
transform.position = position + new Vector3 (rotSpeed,0,0) * distanceMultiplier;
if(y == true)
transform.position = position + new Vector3 (0,rotSpeed,0) * distanceMultiplier;
if(z == true)
transform.position = position + new Vector3 (0,0,rotSpeed) * distanceMultiplier;
}
}
