/*
 * Clicking waits four seconds and fades out, then loads the Menu scene two seconds later.
 */
using System.Collections;
using UnityEngine;

public class WinExit : MonoBehaviour
{
public IEnumerator OnMouseDown () {
yield return new WaitForSeconds (4);
Camera.main.SendMessage("fadeOut");
yield return new WaitForSeconds (2);
Debug.Log("Quitting to Menu");
Application.LoadLevel ("Menu");
}
}
