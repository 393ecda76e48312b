/*
 * Each frame, shows the Reticle components on this object whose GetName matches ReticleType and
 * hides the rest. If no name matches, every reticle is hidden.
 */
using System;
using UnityEngine;

[Serializable]
public class ReticleChanger : MonoBehaviour
{
	public string ReticleType;

	public ReticleChanger()
	{
		ReticleType = "Default";
	}

	public virtual void Update()
	{
		Component[] reticles = gameObject.GetComponents(typeof(Reticle));
		for (int i = 0; i < reticles.Length; i++)
		{
			Reticle reticle = (Reticle)reticles[i];
			if (reticle.GetName() == ReticleType)
			{
				reticle.visible = true;
			}
			else
			{
				reticle.visible = false;
			}
		}
	}
}
