/*
 * Holds the gotKey flag that Door reads to unlock locked doors.
 */
using System;
using UnityEngine;

[Serializable]
public class Inventory : MonoBehaviour
{
	public bool gotKey;

	public virtual void Update()
	{
	}
}
