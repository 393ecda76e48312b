// Small replacement for the iTween tweening library: RotateTo and ShakeRotation, as the doors use them.
// Each tween runs over game time as a component on its target; every ease type runs as linear.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	Vector3 from;
	Vector3 turn;
	Quaternion start;
	bool shake;
	float time;
	float elapsed;

	// Turns the euler angles named "x", "y" or "z" to the given degrees the shortest way; the others stay.
	public static void RotateTo(GameObject target, Hashtable args)
	{
		Add(target, args, false);
	}

	// Shakes about the named axes by up to the given degrees, fading over time, then puts the rotation back.
	public static void ShakeRotation(GameObject target, Hashtable args)
	{
		Add(target, args, true);
	}

	static void Add(GameObject target, Hashtable args, bool shake)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.shake = shake;
		tween.time = args.ContainsKey("time") ? System.Convert.ToSingle(args["time"]) : 1;
		tween.start = target.transform.rotation;
		tween.from = target.transform.eulerAngles;
		for (int i = 0; i < 3; i++)
		{
			string axis = "xyz".Substring(i, 1);
			if (args.ContainsKey(axis))
				tween.turn[i] = shake ? System.Convert.ToSingle(args[axis]) : Mathf.DeltaAngle(tween.from[i], System.Convert.ToSingle(args[axis]));
		}
	}

	public void Update()
	{
		elapsed += Time.deltaTime;
		float t = Mathf.Min(1, elapsed / time);
		Vector3 offset = turn * t;
		if (shake)
			offset = new Vector3(turn.x * Random.Range(-1f, 1f), turn.y * Random.Range(-1f, 1f), turn.z * Random.Range(-1f, 1f)) * (1 - t);
		transform.eulerAngles = from + offset;
		if (t < 1)
			return;
		if (shake)
			transform.rotation = start;
		Destroy(this);
	}
}
