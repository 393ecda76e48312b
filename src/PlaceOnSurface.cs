/*
 * Once, at Start, moves the object vertically so its pivot rests PivotOffset above the GroundLayer
 * surface below; with no hit it stays put.
 */
using UnityEngine;
using System;

[Serializable]
public class PlaceOnSurface : MonoBehaviour {
	public float PivotOffset;
	public int RaycastOffset = 100;
	public LayerMask GroundLayer;
	public void Start() {
	        RaycastHit hit = new RaycastHit();
	        // Starting the ray RaycastOffset above the pivot lets it still find ground lying above
	        // the object.
	        if (Physics.Raycast(transform.position + (Vector3.up * RaycastOffset), -Vector3.up, out hit, Mathf.Infinity, GroundLayer)) {
	                var distance = hit.distance - RaycastOffset - PivotOffset;
	                transform.Translate(-Vector3.up * distance, Space.World);
	        }
	}
}
