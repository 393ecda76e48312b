/*
 * Blows up an active enemy that is touched by a Fire-tagged collider. It shows the explosion,
 * stops the enemy and hides its mesh, then destroys the object 1.5 seconds later.
 */
using System.Collections;
using UnityEngine;

public class ExplodeEnemy : MonoBehaviour
{
public GameObject explosion;
public Enemy script;
public GameObject mesh;

public void Update ()
{
}

public void OnTriggerEnter(Collider collider){
	if (collider.tag == "Fire" && script.isactive == true)
		StartCoroutine(Destroy());
	}

public IEnumerator Destroy()
{
	explosion.active = true;
	// Clearing isactive also stops the trigger from starting the coroutine a second time during
	// the wait.
	script.isactive = false;
	mesh.active = false;
	
	
	yield return new WaitForSeconds(1.5f);
	Destroy(gameObject);
}
}
