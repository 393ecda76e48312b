/*
 * Drives a light and an emissive colour from the motor's hinge force. If willExplode is set, it
 * blows the generator up once the light passes 1 while the motor is running.
 */
using System.Collections;
using UnityEngine;

public class GeneratorLights : MonoBehaviour
{
public GameObject motor;
public bool willExplode;
public float duration = 1.0f;
public GameObject prefab;
private bool isExploded;
public Rigidbody swing;

public void Start ()
{
light.intensity = 0;
}

public void Update ()
{
    float phi = Time.time / duration * 2 * Mathf.PI;
    // Adds a pulse between 0 and 0.2 whose period is duration seconds.
    float amplitude = (Mathf.Cos (phi) * 0.5f + 0.5f) * 0.2f;
	// A force of 1 or less gives 0 and a force of 4 gives 1, so the light glows only for forces
	// between 1 and 7.
	float rev = Mathf.Max(0, (motor.hingeJoint.motor.force - 1) / 3);
	if (rev < 2 && rev > 0)
	{
    	light.intensity = rev + (amplitude);
		renderer.material.SetColor("_Emission", new Color (rev,rev,rev,rev));
    }
    else
    	light.intensity = 0;
    if (light.intensity > 1 && willExplode == true && isExploded == false && motor.GetComponent<Motor>().isRunning == true)
	StartCoroutine(Explode());
}

public IEnumerator Explode ()
{
// This is set first so that later frames don't start the coroutine again during the wait.
isExploded = true;
light.intensity = 10;
yield return new WaitForSeconds(0.05f);
Instantiate(prefab, transform.position, Quaternion.identity);
swing.AddForceAtPosition(new Vector3(Random.Range(-100,100), 0, Random.Range(-100,100)), new Vector3(0, -1, 0));
Destroy (gameObject);
}
}
