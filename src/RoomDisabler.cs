/*
 * When the player leaves this trigger, it closes the door if one is set. It then shows the rooms
 * on the side where the player ended up and hides the rooms on the other side.
 */
using UnityEngine;

public class RoomDisabler : MonoBehaviour
{
	public GameObject[] roomsPZ;
	public GameObject[] roomsNZ;
	public Transform player;
	public Door door;

	public void OnTriggerExit (Collider collider) {
		if(collider.tag == "Player") {
			if (door) door.CloseDoor();		
			// The side is the player's z in this object's local space. A value of exactly 0 counts
			// as the positive side.
			float posZ = transform.InverseTransformPoint(player.position).z;
			if(posZ >= 0) {
				for(var i = 0; i < roomsPZ.Length; ++i)
					roomsPZ[i].SetActiveRecursively(true);
				for(var j = 0; j < roomsNZ.Length; ++j)
					roomsNZ[j].SetActiveRecursively(false);
			} else {
				for(var p = 0; p < roomsNZ.Length; ++p)
					roomsNZ[p].SetActiveRecursively(true);
				for(var pp = 0; pp < roomsPZ.Length; ++pp)
					roomsPZ[pp].SetActiveRecursively(false);
			}
		}		
	}
}
