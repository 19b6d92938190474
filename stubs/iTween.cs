// Stand-in for the iTween animation plugin, not its code: a small working replacement with only
// what the scripts in src/ call. Each tween is a component of the tweened object, so it runs
// while that object is active. Keys are read without regard to case.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeOutBack, easeInBack }
	public enum LoopType { none, loop }

	string kind;
	Hashtable args;
	float elapsed;
	object from, to;
	bool stopped;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < args.Length; i += 2)
			table[args[i]] = args[i + 1];
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args) => Launch(target, args, "move", false);
	public static void MoveFrom(GameObject target, Hashtable args) => Launch(target, args, "move", true);
	public static void ScaleTo(GameObject target, Hashtable args) => Launch(target, args, "scale", false);
	public static void ScaleFrom(GameObject target, Hashtable args) => Launch(target, args, "scale", true);
	public static void RotateAdd(GameObject target, Hashtable args) => Launch(target, args, "rotate", false);

	/// <summary>Sends "onupdate" each frame with a value between "from" and "to" (Color or Vector3).</summary>
	public static void ValueTo(GameObject target, Hashtable args)
	{
		iTween tween = Launch(target, args, "value", false);
		tween.from = args["from"];
		tween.to = args["to"];
	}

	public static void Stop(GameObject target)
	{
		foreach (iTween tween in target.GetComponents<iTween>())
		{
			tween.stopped = true;
			Destroy(tween);
		}
	}

	/// <summary>A From tween starts at once at the given values and goes back to where the object was.</summary>
	static iTween Launch(GameObject target, Hashtable args, string kind, bool isFrom)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
		if (isFrom)
		{
			tween.to = tween.Current();
			tween.from = tween.Given((Vector3)tween.to);
			tween.Apply(tween.from);
		}
		return tween;
	}

	float Number(string key, float fallback) => args.ContainsKey(key) ? Convert.ToSingle(args[key]) : fallback;

	Vector3 Current() => kind == "move" ? transform.position : kind == "scale" ? transform.localScale : transform.eulerAngles;

	/// <summary>The vector with the hash's x, y and z in place (added to it for RotateAdd); the others stay.</summary>
	Vector3 Given(Vector3 v) => new Vector3(Axis("x", v.x), Axis("y", v.y), Axis("z", v.z));

	float Axis(string key, float now) => args.ContainsKey(key) ? Convert.ToSingle(args[key]) + (kind == "rotate" ? now : 0) : now;

	void Apply(object value)
	{
		if (kind == "value")
			gameObject.SendMessage((string)args["onupdate"], value);
		else if (kind == "move")
			transform.position = (Vector3)value;
		else if (kind == "scale")
			transform.localScale = (Vector3)value;
		else
			transform.eulerAngles = (Vector3)value;
	}

	float Ease(float p)
	{
		const float s = 1.70158f;
		switch (args["easeType"] is EaseType e ? e : EaseType.linear)
		{
			case EaseType.easeOutBack:
				p -= 1;
				return p * p * ((s + 1) * p + s) + 1;
			case EaseType.easeInBack:
				return p * p * ((s + 1) * p - s);
			default:
				return p;
		}
	}

	object Between(float t)
	{
		if (from is Color a)
		{
			Color b = (Color)to;
			return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
		}
		return (Vector3)from + ((Vector3)to - (Vector3)from) * t;
	}

	void Update()
	{
		if (stopped)
			return;
		float delay = Number("delay", 0), time = Number("time", 1);
		elapsed += args["ignoretimescale"] is true ? Time.unscaledDeltaTime : Time.deltaTime;
		if (elapsed < delay)
			return;
		if (from == null)
		{
			from = Current();
			to = Given(Current());
		}
		float p = time > 0 ? Math.Min((elapsed - delay) / time, 1) : 1;
		Apply(Between(Ease(p)));
		if (p < 1)
			return;
		if (args["loopType"] is LoopType.loop)
		{
			elapsed = delay;
			return;
		}
		stopped = true;
		Destroy(this);
		if (args["onComplete"] is string method)
			((args["onCompleteTarget"] as GameObject) ?? gameObject).SendMessage(method);
	}
}
