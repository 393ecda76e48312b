/*
 * Clicking fades the main camera out, waits two seconds, then quits the application.
 */
using System.Collections;
using UnityEngine;

public class QuitGame : MonoBehaviour
{
public IEnumerator OnMouseDown () {
Camera.main.SendMessage("fadeOut");
yield return new WaitForSeconds (2);
Debug.Log("is Quitting");
Application.Quit();
}
}
