/*
 * On a mouse click, plays the hit clip and pushes the rigidbody along world z by force, which is
 * negative by default.
 */
using UnityEngine;

public class AddForce : MonoBehaviour
{
public int force = -1000;
public AudioClip hitSound;

public void OnMouseDown()
{
	audio.clip = hitSound;
	audio.Play();
	rigidbody.AddForce(0,0,force);
}
}
