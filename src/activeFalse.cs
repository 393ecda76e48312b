/*
 * Turns this component off on its first Start, while the object itself stays active.
 */
using UnityEngine;

public class activeFalse : MonoBehaviour
{
public void Start () {
enabled = false;
}
}
