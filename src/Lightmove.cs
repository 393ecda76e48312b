/*
 * Makes a light target flutter around its starting position. Every changeInterval seconds a random
 * point in the unit cube is chosen, the offset eases toward it, and the result is scaled by
 * flutterRadius.
 */
using UnityEngine;

public class Lightmove : MonoBehaviour
{
public Transform lightTarget;
public float flutterRadius = 0.20f;
public float speed = 0.04f;
public float changeInterval = 0.10f;

private Vector3 initialPosition;
/// <summary>
/// This starts at 1, so with the default interval a point is chosen on the first frame.
/// </summary>
private float intervalTimer = 1.0f;
private Vector3 nextPosition;
private Vector3 flutterPosition;

 public void Start () {
  if (lightTarget)
   initialPosition = lightTarget.position;
 }
 
 public void Update () {
  if (lightTarget) {
   intervalTimer += Time.deltaTime;
   if (intervalTimer >= changeInterval) {
    intervalTimer = 0;
    nextPosition[0] = Random.Range(-1.0f,1.0f);
    nextPosition[1] = Random.Range(-1.0f,1.0f);
    nextPosition[2] = Random.Range(-1.0f,1.0f);
   }
   
   // Slerp moves a fixed fraction each frame, so the flutter speed depends on the frame rate.
   flutterPosition = Vector3.Slerp (flutterPosition, nextPosition, speed);
   
   lightTarget.position = initialPosition + (flutterPosition * flutterRadius);
  }
 }
}
