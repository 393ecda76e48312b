/*
 * Clicking fades the main camera out and loads the scene named in scene two seconds later.
 */
using System.Collections;
using UnityEngine;

public class WaitGoToScene : MonoBehaviour
{
public string scene = "name";

public IEnumerator OnMouseDown () {
Debug.Log("Changing Scene");
Camera.main.SendMessage("fadeOut");
yield return new WaitForSeconds (2);
Application.LoadLevel (scene);
}
}
