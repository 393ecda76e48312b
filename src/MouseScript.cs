/*
 * Locks the cursor while the left mouse button is held and releases it when Escape is pressed.
 */
using System;
using UnityEngine;

[Serializable]
public class MouseScript : MonoBehaviour
{
	public virtual void Update()
	{
		if (Input.GetMouseButton(0))
		{
			Screen.lockCursor = true;
		}
		if (Input.GetKeyDown("escape"))
		{
			Screen.lockCursor = false;
		}
	}
}
