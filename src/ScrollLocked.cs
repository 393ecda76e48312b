using UnityEngine;

/// <summary>
/// Clicking shows the cellar-door scroll, but only while this object's Door is locked.
/// </summary>
public class ScrollLocked : MonoBehaviour
{
public Scroll Gui;

public void OnMouseDown () {
if (GetComponent<Door>().isLocked == true)
Gui.StartCoroutine(Gui.Cellar());
}
}
