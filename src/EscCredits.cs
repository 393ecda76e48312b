/*
 * Pressing Escape starts the main camera's fade-out and loads the Menu scene in the same frame.
 */
using UnityEngine;

public class EscCredits : MonoBehaviour
{
public void Update () {
	if (Input.GetKeyDown("escape"))
		{
    	Camera.main.SendMessage("fadeOut");
    	Debug.Log("Quitting to Menu");
    	Application.LoadLevel ("Menu");
    	}
}
}
