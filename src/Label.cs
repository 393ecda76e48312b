/*
 * Draws a half-transparent red box of the given size in the editor view.
 */
using UnityEngine;

public class Label : MonoBehaviour
{
public void OnDrawGizmos() {
	Gizmos.color = new Color (1,0,0,0.5f);
	Gizmos.DrawCube(transform.position, size);
}

public Vector3 size = new Vector3(1,1,1);
}
