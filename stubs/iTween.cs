// Stand-in for the iTween tweening plugin, not iTween itself: a tween is an iTween component on
// the object it moves, run frame by frame (linear easing only) and removed at the end, when it
// sends "oncomplete" to "oncompletetarget" (by default the tweened object).
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeInOutBack }

	string method;
	Hashtable args;
	float elapsed;
	bool begun;
	Vector3 from;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	// By "position", by "x"/"y"/"z" or along "path".
	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "MoveTo", args); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, "ScaleTo", args); }
	// Timing only: there is no renderer to fade.
	public static void FadeTo(GameObject target, Hashtable args) { Launch(target, "FadeTo", args); }

	static void Launch(GameObject target, string method, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.method = method;
		tween.args = args;
	}

	public static void PutOnPath(GameObject target, Vector3[] path, float percent)
	{
		target.transform.position = PointOnPath(path, percent);
	}

	public static Vector3 PointOnPath(Vector3[] path, float percent)
	{
		if (path.Length == 1) return path[0];
		float at = Mathf.Clamp(percent, 0, 1) * (path.Length - 1);
		int i = Math.Min((int)at, path.Length - 2);
		return Vector3.Lerp(path[i], path[i + 1], at - i);
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		float delay = Number("delay", 0), time = Number("time", 1);
		if (elapsed < delay) return;
		if (!begun) from = method == "ScaleTo" ? transform.localScale : transform.position;
		begun = true;
		float percent = time > 0 ? Mathf.Clamp((elapsed - delay) / time, 0, 1) : 1;
		if (method == "MoveTo")
			transform.position = args.Contains("path") ? PointOnPath((Vector3[])args["path"], percent) : Vector3.Lerp(from, Target(), percent);
		else if (method == "ScaleTo")
			transform.localScale = Vector3.Lerp(from, Target(), percent);
		if (percent < 1) return;
		Destroy(this);
		if (args.Contains("oncomplete"))
		{
			GameObject target = args.Contains("oncompletetarget") ? (GameObject)args["oncompletetarget"] : gameObject;
			target.SendMessage((string)args["oncomplete"], SendMessageOptions.DontRequireReceiver);
		}
	}

	Vector3 Target()
	{
		if (args.Contains("position")) return (Vector3)args["position"];
		return new Vector3(Number("x", from.x), Number("y", from.y), Number("z", from.z));
	}

	float Number(string key, float fallback) { return args.Contains(key) ? Convert.ToSingle(args[key]) : fallback; }
}

// Holds a path's nodes on the object named after the path.
public class iTweenPath : MonoBehaviour
{
	public Vector3[] nodes;

	public static Vector3[] GetPath(string requestedName)
	{
		GameObject go = GameObject.Find(requestedName);
		return go ? go.GetComponent<iTweenPath>().nodes : null;
	}
}
