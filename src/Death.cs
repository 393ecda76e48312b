/*
 * Kills the player when an Enemy-tagged collider enters this trigger while canDie is set. The
 * camera is unparented and given a rigidbody and collider so that it tumbles, a fade-out coroutine
 * is started on it, and the hasDied flag is set if an object with that name exists.
 */
using UnityEngine;

public class Death : MonoBehaviour
{
public bool canDie = true;
public GameObject playerCamera;
public HasDied hasDied;

public void OnTriggerEnter (Collider collider) {
if (collider.tag == "Enemy" && canDie == true)
	{
	playerCamera.SendMessage("DisableBob");
	playerCamera.AddComponent("Rigidbody");
	playerCamera.AddComponent("SphereCollider");
	playerCamera.rigidbody.AddTorque (Vector3.right * 3);
	playerCamera.GetComponent<DeathFadeOut>().StartCoroutine(playerCamera.GetComponent<DeathFadeOut>().DeathFade());
	playerCamera.transform.parent = null;
	Debug.Log("Player Died");
	
	//is true
	GameObject findHasDied = GameObject.Find("hasDied");
	if(findHasDied != null)
		{
		hasDied = (HasDied)findHasDied.GetComponent("HasDied");
		hasDied.hasDied = true;
		}
	
	// Deactivating this object and its children stops any further trigger callbacks on it.
	gameObject.SetActiveRecursively(false);
	}
}
}
