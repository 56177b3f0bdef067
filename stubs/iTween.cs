// A stand-in of the iTween library: MoveTo moves y linearly frame by frame; ease types are not rebuilt.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {

	float fromY, toY, start, time;

	public static Hashtable Hash(params object[] args) {
		Hashtable hash = new Hashtable();
		for (int i = 0; i < args.Length; i += 2) {
			hash[args[i]] = args[i + 1];
		}
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args) {
		iTween tween = target.AddComponent<iTween>();
		tween.fromY = target.transform.position.y;
		tween.toY = (float)args["y"];
		tween.time = (float)args["time"];
		tween.start = Time.time;
	}

	void Update () {
		float done = Math.Min(1f, (Time.time - start) / time);
		transform.position.y = fromY + (toY - fromY) * done;
	}
}
