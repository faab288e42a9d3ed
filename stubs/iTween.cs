// Stand-in for the iTween tweening library: MoveTo, RotateTo and ScaleTo with x/y/z, time, delay,
// islocal and oncomplete/oncompletetarget, tweened linearly over the frames; Stop.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear }

	string kind;
	Hashtable args;
	float elapsed;
	bool began, stopped;
	Vector3 from, to;

	public static Hashtable Hash(params object[] args)
	{
		var h = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1];
		return h;
	}

	public static void MoveTo(GameObject target, Hashtable args) => Launch(target, "move", args);
	public static void RotateTo(GameObject target, Hashtable args) => Launch(target, "rotate", args);
	public static void ScaleTo(GameObject target, Hashtable args) => Launch(target, "scale", args);

	public static void Stop(GameObject target)
	{
		foreach (var t in Running(target)) t.Finish();
	}

	static iTween[] Running(GameObject target) => target.components.OfType<iTween>().Where(t => !t.stopped && !t.destroyed).ToArray();

	/// As iTween does, a tween of the same kind with the same arguments is left running; one with
	/// other arguments replaces it.
	static void Launch(GameObject target, string kind, Hashtable args)
	{
		foreach (var old in Running(target).Where(t => t.kind == kind))
		{
			if (old.args.Count == args.Count && args.Keys.Cast<object>().All(k => old.args.ContainsKey(k) && Equals(old.args[k], args[k]))) return;
			old.Finish();
		}
		var tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
	}

	void Finish()
	{
		stopped = true;
		Destroy(this);
	}

	float Number(string key, float otherwise) => args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;
	bool Local => args.ContainsKey("islocal") && (bool)args["islocal"];

	Vector3 Value
	{
		get => kind == "move" ? (Local ? transform.localPosition : transform.position)
			: kind == "scale" ? transform.localScale
			: (Local ? transform.localRotation : transform.rotation).eulerAngles;
		set
		{
			if (kind == "move") { if (Local) transform.localPosition = value; else transform.position = value; }
			else if (kind == "scale") transform.localScale = value;
			else if (Local) transform.localRotation = Quaternion.Euler(value);
			else transform.rotation = Quaternion.Euler(value);
		}
	}

	public virtual void Update()
	{
		if (stopped) return;
		elapsed += Time.deltaTime;
		float delay = Number("delay", 0), time = Number("time", 1);
		if (elapsed < delay) return;
		if (!began)
		{
			began = true;
			from = Value;
			to = new Vector3(Number("x", from.x), Number("y", from.y), Number("z", from.z));
			if (kind == "rotate") to = from + new Vector3(Mathf.DeltaAngle(from.x, to.x), Mathf.DeltaAngle(from.y, to.y), Mathf.DeltaAngle(from.z, to.z));
		}
		float t = time <= 0 ? 1 : Mathf.Clamp01((elapsed - delay) / time);
		// Motion is always linear and any easetype argument is ignored, unlike iTween, whose
		// default ease is easeOutExpo.
		Value = Vector3.Lerp(from, to, t);
		if (t < 1) return;
		Finish();
		if (args["oncomplete"] is string message)
			((args["oncompletetarget"] as GameObject) ?? gameObject).SendMessage(message);
	}
}
