// Stand-in for iTween (a tweening asset): ValueTo, ScaleTo and MoveTo as a component on the target
// that tweens each frame in game time and removes itself at the end.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { easeInOutSine }

	Hashtable args;
	float elapsed;
	Vector3 fromScale;
	float fromX;

	public static Hashtable Hash(params object[] args)
	{
		var hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			hash[args[i]] = args[i + 1];
		}
		return hash;
	}

	/// <summary>Calls "onupdate" on the target's scripts each frame with the value, last with "to".</summary>
	public static void ValueTo(GameObject target, Hashtable args)
	{
		target.AddComponent<iTween>().args = args;
	}

	public static void ScaleTo(GameObject target, Vector3 scale, float time)
	{
		ScaleTo(target, Hash("scale", scale, "time", time));
	}

	public static void ScaleTo(GameObject target, Hashtable args)
	{
		target.AddComponent<iTween>().args = args;
	}

	/// <summary>Moves the target's position on x.</summary>
	public static void MoveTo(GameObject target, Hashtable args)
	{
		target.AddComponent<iTween>().args = args;
	}

	void Start()
	{
		fromScale = transform.localScale;
		fromX = transform.position.x;
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		float time = Convert.ToSingle(args["time"]);
		float t = time <= 0.0f ? 1.0f : Math.Min(1.0f, elapsed / time);
		float k = EaseType.easeInOutSine.Equals(args["easetype"]) ? (1.0f - MathF.Cos(MathF.PI * t)) / 2.0f : t;
		if (args.ContainsKey("onupdate"))
		{
			gameObject.SendMessage((string)args["onupdate"], Lerp(Convert.ToSingle(args["from"]), Convert.ToSingle(args["to"]), k));
		}
		if (args["scale"] is Vector3 scale)
		{
			transform.localScale = new Vector3(Lerp(fromScale.x, scale.x, k), Lerp(fromScale.y, scale.y, k), Lerp(fromScale.z, scale.z, k));
		}
		if (args.ContainsKey("x"))
		{
			transform.position.x = Lerp(fromX, Convert.ToSingle(args["x"]), k);
		}
		if (t >= 1.0f)
		{
			Destroy(this);
		}
	}

	static float Lerp(float from, float to, float k)
	{
		return k >= 1.0f ? to : from + (to - from) * k;
	}
}
