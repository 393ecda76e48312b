/*
 * Logs a message on every physics step while anything stays inside this trigger.
 */
using UnityEngine;

public class ontriggerstay : MonoBehaviour
{
public void OnTriggerStay () {
Debug.Log ("staying");
}
}
