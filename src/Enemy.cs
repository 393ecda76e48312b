using UnityEngine;

public class Enemy : MonoBehaviour
{
public Transform player;
public GameObject mesh;
public bool isactive;
public float speed = 1.0f;

private Vector3 startFacing;
/// <summary>
/// The blend weight; it never goes back down, even if the enemy is switched off.
/// </summary>
private float blend; 

public void Start ()
{
    startFacing = transform.forward;
    startFacing.y = 0;
}

public void Update () {

	CharacterController controller = GetComponent<CharacterController>();
	
	// when is active than move to the player
	
	if(isactive == true)
	{
	Vector3 target;
	Vector3 facing;
	target = player.position - transform.position;
    target.y = 0;
    // Lerp blends from the start facing to the player over time; blend climbs 0.3 per second, so after
    // about 3.3 s it follows fully.
    facing = Vector3.Lerp(startFacing,target,blend);
	transform.forward =  facing;
	controller.Move(facing.normalized * Time.deltaTime * speed);
	blend = Mathf.Min (1.0f, blend + Time.deltaTime * 0.3f); 
	}
	
	// Squared speed above 0.2, about 0.45 units per second, plays walk; below that, idle.
	if(controller.velocity.sqrMagnitude > 0.2f)
	mesh.animation.CrossFade("walk");
	
	else
	mesh.animation.CrossFade("idle");
}
}
