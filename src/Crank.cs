using UnityEngine;

public class Crank : MonoBehaviour
{
public bool isDragged;
public float revMultiplier = 1.0f;
public GameObject motor;

public void Start () {
// Stores the starting local X so dragging can't slide the crank sideways.
tx = transform.localPosition.x;
}

public void Update () {

}

// The player drags the crank with the mouse; Motor reads isDragged.
public void OnMouseDown () {
isDragged = true;
}

public void OnMouseUp () {
isDragged = false;
}

/// <summary>
/// Runs after the joint has moved the crank, so the X is put back every frame.
/// </summary>
public void LateUpdate ()
{
Vector3 localPosition = transform.localPosition;
localPosition.x = tx;
transform.localPosition = localPosition;
}

private float tx;
}
