/*
 * Draws the crosshair texture centred on the screen, using a rectangle computed once in Start.
 */
using UnityEngine;

public class Crosshair : MonoBehaviour
{
public Texture2D crosshairTexture;
public Rect position;

public void Start () {
    // If the screen size changes after Start, the crosshair is not recentred.
    position = new Rect ((Screen.width - crosshairTexture.width) / 2, (Screen.height - crosshairTexture.height) / 2, crosshairTexture.width, crosshairTexture.height);
}

public void OnGUI () {
    GUI.DrawTexture(position, crosshairTexture);
}
}
