/*
 * Combines the static child meshes under this object into batches when the scene starts.
 */
using UnityEngine;

public class StaticBatching : MonoBehaviour
{
public void Start () {
StaticBatchingUtility.Combine(gameObject);
}
}
