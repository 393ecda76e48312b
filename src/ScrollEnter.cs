/*
 * When any collider enters this trigger, it shows the enter-house scroll, running the coroutine on
 * the Scroll.
 */
using UnityEngine;

public class ScrollEnter : MonoBehaviour
{
public Scroll Gui;

public void OnTriggerEnter (Collider other) {
Gui.StartCoroutine(Gui.Enter());
}
}
