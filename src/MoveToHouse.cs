/*
 * At start, if a persistent object named hasDied exists and its flag is set, this object is moved
 * to a fixed position and facing.
 */
using System;
using UnityEngine;

[Serializable]
public class MoveToHouse : MonoBehaviour
{
	public HasDied hasDied;

	public virtual void Start()
	{
		GameObject findHasDied = GameObject.Find("hasDied");
		if (findHasDied != null)
		{
			hasDied = (HasDied)findHasDied.GetComponent("HasDied");
			if (hasDied.hasDied)
			{
				Debug.Log("has Died!");
				transform.position = new Vector3(117.5f, 68.33f, 37f);
				transform.eulerAngles = new Vector3(0f, 160f, 0f);
			}
		}
	}
}
