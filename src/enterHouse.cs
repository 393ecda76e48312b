/*
 * When any collider enters, it shows the inside objects and hides the outside ones, along with
 * their children.
 */
using UnityEngine;

public class enterHouse : MonoBehaviour
{
public GameObject inside;
public GameObject outside;

public void OnTriggerEnter(Collider other){
inside.SetActiveRecursively(true);
outside.SetActiveRecursively(false);
}
}
