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
// Uses the up vector's y (-1 to 1), so the offset follows the turning angle.
float tilt = speedReference.transform.up.y;
// With more than one axis set, the last assignment wins.
if(x == true)
transform.position = position + new Vector3 (tilt,0,0) * distanceMultiplier;
if(y == true)
transform.position = position + new Vector3 (0,tilt,0) * distanceMultiplier;
if(z == true)
transform.position = position + new Vector3 (0,0,tilt) * distanceMultiplier;
}
}
