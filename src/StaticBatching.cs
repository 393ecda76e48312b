using UnityEngine;

public class StaticBatching : MonoBehaviour
{
public void Main () {
// Called as Main, which Unity does not run as an event in C#.
StaticBatchingUtility.Combine(gameObject);
}
}
