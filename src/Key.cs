/*
 * Clicking the key sets gotKey on the Inventory of the object named First Person Controller, then
 * removes the key.
 */
using UnityEngine;

public class Key : MonoBehaviour
{
private Transform player;

public void Start () {
player = GameObject.Find ("First Person Controller").transform;
}

public void OnMouseDown () {
Inventory inventory = player.GetComponent<Inventory>();
inventory.gotKey = true;
Destroy (gameObject);
}
}
