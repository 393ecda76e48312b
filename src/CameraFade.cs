using UnityEngine;

/// <summary>
/// Sits on the main camera and receives "fadeOut": the screen darkens to black over fadeTime seconds.
/// </summary>
public class CameraFade : MonoBehaviour
{
public Texture2D fadeTexture;
public float fadeTime = 2.0f;

private bool fading;
private float alpha;

public void fadeOut () {
fading = true;
}

public void Update () {
if (fading)
    alpha = Mathf.Min(1.0f, alpha + Time.deltaTime / fadeTime);
}

public void OnGUI () {
if (alpha > 0)
	{
	GUI.color = new Color(0, 0, 0, alpha);
	GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), fadeTexture);
	}
}
}
