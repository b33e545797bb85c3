// Stand-in for the iTween tweening library: MoveBy and PunchPosition only, run by the frames as a
// component on the moved object.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { easeOutQuad, easeOutBack }

	Hashtable args;
	bool punch;
	float elapsed, lastValue;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	/// <summary>Moves by x/y/z over "time" after "delay", then sends "oncomplete" to "oncompletetarget".</summary>
	public static void MoveBy(GameObject target, Hashtable args) { Launch(target, args, false); }

	/// <summary>Shakes x by the amount over "time" after "delay" and settles back; "looptype" "loop" repeats.</summary>
	public static void PunchPosition(GameObject target, Hashtable args) { Launch(target, args, true); }

	static void Launch(GameObject target, Hashtable args, bool punch)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.args = args;
		tween.punch = punch;
	}

	float Get(string key) { return args.Contains(key) ? Convert.ToSingle(args[key]) : 0; }

	void Update()
	{
		elapsed += Time.deltaTime;
		float t = Mathf.Clamp((elapsed - Get("delay")) / Get("time"), 0, 1);
		float value = punch ? (float)(Math.Sin(t * Math.PI * 6) * (1 - t)) : Ease(t);
		transform.position = transform.position + new Vector3(Get("x"), Get("y"), Get("z")) * (value - lastValue);
		lastValue = value;
		if (t < 1) return;
		if ("loop".Equals(args["looptype"])) { elapsed = lastValue = 0; return; }
		Destroy(this);
		if (!args.Contains("oncomplete")) return;
		GameObject target = args["oncompletetarget"] as GameObject ?? gameObject;
		if (args.Contains("oncompleteparams")) target.SendMessage((string)args["oncomplete"], args["oncompleteparams"]);
		else target.SendMessage((string)args["oncomplete"]);
	}

	float Ease(float t)
	{
		if ((EaseType)args["easetype"] == EaseType.easeOutQuad) return -t * (t - 2);
		t -= 1;
		return t * t * (2.70158f * t + 1.70158f) + 1;
	}
}
