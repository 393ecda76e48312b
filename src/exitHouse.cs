/*
 * When any collider enters, it hides the inside objects and shows the outside ones again.
 */
using UnityEngine;

public class exitHouse : MonoBehaviour
{
public GameObject inside;
public GameObject outside;

public void OnTriggerEnter(Collider other){
inside.SetActiveRecursively(false);
outside.SetActiveRecursively(true);
}
}
