using UnityEngine;

public class Enemy : MonoBehaviour
{
public Transform player;
public GameObject mesh;
public bool isactive;
public float speed = 1.0f;

private Vector3 ePosition;
/// <summary>
/// The blend weight; it never goes back down, even if the enemy is switched off.
/// </summary>
private float i; 

public void Start ()
{
    ePosition = transform.forward;
    ePosition.y = 0;
}

public void Update () {

	CharacterController controller = GetComponent<CharacterController>();
	
	// when is active than move to the player
	
	if(isactive == true)
	{
	Vector3 target;
	Vector3 temp;
	target = player.position - transform.position;
    target.y = 0;
    // Lerp blends from the start facing to the player over time; i climbs 0.3 per second, so after
    // about 3.3 s it follows fully.
    temp = Vector3.Lerp(ePosition,target,i);
	transform.forward =  temp;
	controller.Move(temp.normalized * Time.deltaTime * speed);
	i = Mathf.Min (1.0f, i + Time.deltaTime * 0.3f); 
	}
	
	// Squared speed above 0.2, about 0.45 units per second, plays walk; below that, idle.
	if(controller.velocity.sqrMagnitude > 0.2f)
	mesh.animation.CrossFade("walk");
	
	else
	mesh.animation.CrossFade("idle");
}
}
