/*
 * Each frame, snaps the object vertically so its pivot rests PivotOffset above the GroundLayer
 * surface found by a downward ray.
 */
using UnityEngine;
using System;

[Serializable]
public class KeepOnSurface : MonoBehaviour {
	public float PivotOffset;
	public int RaycastOffset = 100;
	public LayerMask GroundLayer;
	public void Update() {
	        RaycastHit hit = new RaycastHit();
	        if (Physics.Raycast(transform.position + (Vector3.up * RaycastOffset), -Vector3.up, out hit, Mathf.Infinity, GroundLayer)) {
	                // E.g. hit 103, RaycastOffset 100, PivotOffset 1 gives 2: the object moves
	                // down 2, leaving its pivot 1 above ground.
	                var distance = hit.distance - RaycastOffset - PivotOffset;
	                transform.Translate(-Vector3.up * distance, Space.World);
	        }
	}
}
