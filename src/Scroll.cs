/*
 * Shows a full-screen message texture in place of the crosshair. Each of the four coroutines picks
 * its texture, and the next left click hides the scroll and brings the crosshair back.
 */
using System.Collections;
using UnityEngine;

public class Scroll : MonoBehaviour
{
public GameObject scroll;
public GameObject crosshair;
public Texture cellarDoor;
public Texture enterHouse;
public Texture foundKey;
public Texture win;

/// <summary>
/// This is true only from half a second after a scroll opens until the scroll closes.
/// </summary>
private bool scrollActive;

public void Update ()
{
if(Input.GetMouseButtonDown(0))
	if(scrollActive == true)
	{
	CloseScroll();
	}
}

public void CloseScroll()
{
scroll.active = false;
crosshair.active = true;
scrollActive = false;
}

public IEnumerator Cellar () {
scroll.guiTexture.texture = cellarDoor;
scroll.active = true;
crosshair.active = false;
// The half-second delay keeps the click that opened the scroll from closing it in the same frame.
yield return new WaitForSeconds(0.5f);
scrollActive = true;
}

public IEnumerator Enter () {
scroll.guiTexture.texture = enterHouse;
scroll.active = true;
crosshair.active = false;
yield return new WaitForSeconds(0.5f);
scrollActive = true;
}

public IEnumerator Key () {
scroll.guiTexture.texture = foundKey;
scroll.active = true;
crosshair.active = false;
yield return new WaitForSeconds(0.5f);
scrollActive = true;
}

public IEnumerator Win () {
scroll.guiTexture.texture = win;
scroll.active = true;
crosshair.active = false;
yield return new WaitForSeconds(0.5f);
scrollActive = true;
}
}
