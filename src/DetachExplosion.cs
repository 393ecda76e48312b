/*
 * Unparents the object each time it is enabled, so it no longer follows its former parent or is
 * destroyed with it.
 */
using UnityEngine;

public class DetachExplosion : MonoBehaviour
{
public void OnEnable () {
transform.parent = null;
}
}
