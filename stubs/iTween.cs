// Stand-in for iTween (a free tweening plug-in that no package registry serves), written from its callers in
// src/Assets: each tween is a MonoBehaviour on the tweened object that moves, scales or rotates it frame by frame.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum LoopType { none, pingPong }
	public enum EaseType { linear, easeOutQuart, spring }

	string type;
	Hashtable args;
	float age, delay, time;
	bool begun;
	Vector3 from, to;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i < args.Length; i += 2)
		{
			hash[args[i]] = args[i + 1];
		}
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "MoveTo", args); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, "ScaleTo", args); }
	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, "RotateTo", args); }
	public static void RotateBy(GameObject target, Hashtable args) { Launch(target, "RotateBy", args); }

	public static void RotateTo(GameObject target, Vector3 rotation, float time)
	{
		RotateTo(target, Hash("x", rotation.x, "y", rotation.y, "z", rotation.z, "time", time));
	}

	public static void Stop(GameObject target)
	{
		Stop(target, null);
	}

	public static void Stop(GameObject target, string type)
	{
		foreach (iTween tween in target.GetComponents<iTween>())
		{
			if (type == null || tween.type == type)
			{
				Destroy(tween);
			}
		}
	}

	static void Launch(GameObject target, string type, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.type = type;
		tween.args = args;
		tween.delay = Number("delay", args, 0f);
	}

	static float Number(string key, Hashtable args, float otherwise)
	{
		return args.Contains(key) ? Convert.ToSingle(args[key]) : otherwise;
	}

	bool Local { get { return args.Contains("islocal") && (bool)args["islocal"]; } }

	Vector3 Value
	{
		get
		{
			if (type == "MoveTo") return Local ? transform.localPosition : transform.position;
			return type == "ScaleTo" ? transform.localScale : transform.eulerAngles;
		}
		set
		{
			if (type == "MoveTo" && Local) transform.localPosition = value;
			else if (type == "MoveTo") transform.position = value;
			else if (type == "ScaleTo") transform.localScale = value;
			else transform.eulerAngles = value;
		}
	}

	void Begin()
	{
		begun = true;
		from = Value;
		if (type == "ScaleTo")
		{
			// Only a Vector3 under "scale" is read, so a ScaleTo given x, y and z keys instead
			// throws here, unlike iTween, which accepts them.
			to = (Vector3)args["scale"];
		}
		else if (type == "RotateBy")
		{
			to = from + new Vector3(Number("x", args, 0f), Number("y", args, 0f), Number("z", args, 0f));
		}
		else
		{
			to = new Vector3(Number("x", args, from.x), Number("y", args, from.y), Number("z", args, from.z));
		}
		Vector3 way = to - from;
		float distance = (float)Math.Sqrt(way.x * way.x + way.y * way.y + way.z * way.z);
		time = args.Contains("speed") ? distance / Number("speed", args, 1f) : Number("time", args, 1f);
	}

	void Update()
	{
		age += Time.deltaTime;
		if (age < delay) return;
		if (!begun) Begin();
		float done = time > 0f ? (age - delay) / time : 1f;
		if (Loop == LoopType.pingPong)
		{
			done = done % 2f;
			Value = from + (to - from) * Ease(done > 1f ? 2f - done : done);
			return;
		}
		Value = from + (to - from) * Ease(Math.Min(done, 1f));
		if (done < 1f) return;
		Destroy(this);
		string message = args.Contains("oncomplete") ? (string)args["oncomplete"] : "";
		if (message != "")
		{
			GameObject target = args.Contains("oncompletetarget") ? (GameObject)args["oncompletetarget"] : gameObject;
			target.SendMessage(message);
		}
	}

	LoopType Loop
	{
		get
		{
			object loop = args["looptype"];
			return loop is string ? (LoopType)Enum.Parse(typeof(LoopType), (string)loop, true) : loop == null ? LoopType.none : (LoopType)loop;
		}
	}

	float Ease(float t)
	{
		// Without an easetype key the tween is linear, whereas iTween defaults to easeOutExpo, an
		// ease this stub has no case for.
		EaseType ease = args.Contains("easetype") ? (EaseType)args["easetype"] : EaseType.linear;
		if (ease == EaseType.easeOutQuart) return 1f - (float)Math.Pow(1f - t, 4);
		if (ease == EaseType.spring) return 1f - (float)(Math.Cos(t * Math.PI * 2.5) * (1f - t) * (1f - t));
		return t;
	}
}
