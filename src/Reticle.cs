using UnityEngine;

public class Reticle : MonoBehaviour
{
public string reticleName = "Default";
public Texture2D reticleTexture;
/// <summary>
/// Set by ReticleChanger each frame; only a visible reticle is drawn.
/// </summary>
public bool visible;

public string GetName () {
return reticleName;
}

public void OnGUI () {
if (visible)
    GUI.DrawTexture(new Rect((Screen.width - reticleTexture.width) / 2, (Screen.height - reticleTexture.height) / 2, reticleTexture.width, reticleTexture.height), reticleTexture);
}
}
