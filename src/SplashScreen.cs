/*
 * Waits one second and plays the splash sound. Three seconds later it fades out, and two seconds
 * after that it loads Menu.
 */
using System.Collections;
using UnityEngine;

public class SplashScreen : MonoBehaviour
{
public IEnumerator Start () {
yield return new WaitForSeconds (1);
audio.Play();
yield return new WaitForSeconds (3);
Camera.main.SendMessage("fadeOut");
yield return new WaitForSeconds (2);
Debug.Log("Going to Menu");
Application.LoadLevel ("Menu");
}
}
