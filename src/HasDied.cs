/*
 * Holds a hasDied flag on an object that is kept across scene loads.
 */
using System;
using UnityEngine;

[Serializable]
public class HasDied : MonoBehaviour
{
	public bool hasDied;

	public virtual void Awake()
	{
		UnityEngine.Object.DontDestroyOnLoad(transform.gameObject);
	}
}
