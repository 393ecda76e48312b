/*
 * The first time the hinge motor force lands in [3.5, 4), Win runs once. It activates the master
 * light hierarchy and deactivates every enemy. It also sets _EmisStr to 0.8 on each light's shared
 * material, which changes every renderer using that material.
 */
using System;
using UnityEngine;

[Serializable]
public class WinController : MonoBehaviour
{
	public GameObject masterLight;

	public GameObject[] lights;

	public GameObject[] enemies;

	public GameObject motor;

	private bool won;

	public virtual void Update()
	{
		if (motor.hingeJoint.motor.force >= 3.5f)
		{
			if (motor.hingeJoint.motor.force < 4 && !won)
			{
				won = true;
				Win();
			}
		}
	}

	public virtual void Win()
	{
		masterLight.SetActiveRecursively(true);
		for (int i = 0; i < enemies.Length; i++)
		{
			enemies[i].SetActiveRecursively(false);
		}
		for (int j = 0; j < lights.Length; j++)
		{
			lights[j].renderer.sharedMaterial.SetFloat("_EmisStr", 0.8f);
		}
	}
}
