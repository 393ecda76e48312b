using UnityEngine;

/// <summary>
/// Clicking shows the found-key scroll on the linked Scroll.
/// </summary>
public class ScrollKey : MonoBehaviour
{
public Scroll Gui;

public void OnMouseDown () {
Gui.StartCoroutine(Gui.Key());
}
}
