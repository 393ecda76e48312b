using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class ReticleChanger : MonoBehaviour
{
	public string ReticleType;

	public ReticleChanger()
	{
		ReticleType = "Default";
	}

	/// <summary>
	/// Each frame, only the Reticles whose GetName equals ReticleType are shown and the rest are
	/// hidden. With no match, none show.
	/// </summary>
	public virtual void Update()
	{
		object[] reticles = gameObject.GetComponents(typeof(Reticle));
		int i = 0;
		object reticle = null;
		for (i = 0; RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThan", i, UnityRuntimeServices.GetProperty(reticles, "length"))); i = checked(i + 1))
		{
			reticle = RuntimeServices.GetSlice(reticles, string.Empty, new object[1]
			{
				i
			});
			if (RuntimeServices.EqualityOperator(RuntimeServices.Invoke(reticle, "GetName", new object[0]), ReticleType))
			{
				// Every Reticle is written each frame, so visibility set elsewhere is overridden.
				RuntimeServices.SetProperty(reticle, "visible", true);
			}
			else
			{
				RuntimeServices.SetProperty(reticle, "visible", false);
			}
		}
	}
}
