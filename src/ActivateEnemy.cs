/*
 * Wakes every enemy in the list, once only, the first time an object tagged Player enters this
 * trigger.
 */
using UnityEngine;

public class ActivateEnemy : MonoBehaviour
{
public Enemy[] enemies;
public bool isactive;

public void OnTriggerEnter(Collider collider)
{
	if(isactive == false && collider.tag == "Player")
	{	
		isactive = true;
		for (var i = 0; i < enemies.Length; ++i)
		enemies[i].isactive = true;
	}
}
}
