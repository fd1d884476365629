// Stands in for the iTween plug-in: each tween is a component on its target that moves, turns,
// shakes or fades it a little every frame and, when it ends, sends its OnComplete message.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType
	{
		linear,
		easeOutSine,
		easeInOutSine
	}

	enum Kind
	{
		Move,
		Rotate,
		RotateAdd,
		Shake,
		Fade
	}

	Kind kind;
	Hashtable args;
	string tweenName;
	float time;
	float delay;
	bool isLocal;
	bool ignoreTimeScale;
	EaseType easeType;
	string onComplete;
	GameObject onCompleteTarget;

	bool started;
	bool finished;
	float elapsed;

	Vector3[] path;
	float pathLength;
	Vector3 startVector;
	Vector3 endVector;
	Vector3 added;
	Quaternion startRotation;
	bool fadeFrom;
	float startAlpha;
	float endAlpha;

	/// <summary>
	/// An odd final argument is dropped here, while iTween's Hash logs an error and returns null
	/// when given an odd number of arguments.
	/// </summary>
	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			table[args[i]] = args[i + 1];
		}
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		Launch(target, args, Kind.Move);
	}

	public static void RotateTo(GameObject target, Hashtable args)
	{
		Launch(target, args, Kind.Rotate);
	}

	public static void RotateAdd(GameObject target, Hashtable args)
	{
		Launch(target, args, Kind.RotateAdd);
	}

	public static void ShakeRotation(GameObject target, Hashtable args)
	{
		Launch(target, args, Kind.Shake);
	}

	public static void FadeTo(GameObject target, Hashtable args)
	{
		Launch(target, args, Kind.Fade);
	}

	public static void FadeFrom(GameObject target, Hashtable args)
	{
		iTween tween = Launch(target, args, Kind.Fade);
		tween.fadeFrom = true;
		tween.endAlpha = tween.GetAlpha();
		tween.startAlpha = GetFloat(args, "a", GetFloat(args, "alpha", tween.endAlpha));
		tween.SetAlpha(tween.startAlpha);
	}

	public static void Stop()
	{
		EndAll(FindObjectsOfType<iTween>());
	}

	public static void Stop(GameObject target)
	{
		EndAll(target.GetComponents<iTween>());
	}

	static void EndAll(iTween[] tweens)
	{
		foreach (iTween tween in tweens)
		{
			if (!tween.finished)
			{
				tween.End();
			}
		}
	}

	public static void StopByName(string name)
	{
		foreach (iTween tween in FindObjectsOfType<iTween>())
		{
			if (!tween.finished && tween.tweenName == name)
			{
				tween.End();
			}
		}
	}

	public static int Count(GameObject target)
	{
		int count = 0;
		foreach (iTween tween in target.GetComponents<iTween>())
		{
			if (!tween.finished)
			{
				count++;
			}
		}
		return count;
	}

	static iTween Launch(GameObject target, Hashtable args, Kind kind)
	{
		// A new tween of the same kind takes over from a running one; added turns add up.
		if (kind != Kind.RotateAdd)
		{
			foreach (iTween old in target.GetComponents<iTween>())
			{
				if (!old.finished && old.kind == kind)
				{
					old.End();
				}
			}
		}

		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
		tween.tweenName = args["name"] as string;
		tween.time = GetFloat(args, "time", 1);
		tween.delay = GetFloat(args, "delay", 0);
		tween.isLocal = args["islocal"] != null && Convert.ToBoolean(args["islocal"]);
		tween.ignoreTimeScale = args["IgnoreTimeScale"] != null && Convert.ToBoolean(args["IgnoreTimeScale"]);
		// With no easetype this stub eases linearly and knows only three ease types, whereas
		// iTween has many more and defaults to easeOutExpo.
		tween.easeType = args["easetype"] != null ? (EaseType)args["easetype"] : EaseType.linear;
		tween.onComplete = args["OnComplete"] as string;
		tween.onCompleteTarget = args.Contains("OnCompleteTarget") ? args["OnCompleteTarget"] as GameObject : target;
		return tween;
	}

	static float GetFloat(Hashtable args, string key, float fallback)
	{
		if (args[key] == null)
		{
			return fallback;
		}
		return Convert.ToSingle(args[key]);
	}

	void Update()
	{
		if (finished)
		{
			return;
		}
		float step = ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
		if (delay > 0)
		{
			delay -= step;
			if (delay > 0)
			{
				return;
			}
			step = -delay;
			delay = 0;
		}
		if (!started)
		{
			started = true;
			Begin();
		}
		elapsed += step;
		float fraction = 1;
		if (time > 0 && elapsed < time)
		{
			fraction = elapsed / time;
		}
		Apply(fraction);
		if (fraction >= 1)
		{
			Complete();
		}
	}

	// Start values are taken when the delay is over.
	void Begin()
	{
		switch (kind)
		{
			case Kind.Move:
				path = args["path"] as Vector3[];
				if (path != null && path.Length == 0)
				{
					path = null;
				}
				float length;
				if (path != null)
				{
					pathLength = 0;
					for (int i = 0; i + 1 < path.Length; i++)
					{
						pathLength += (path[i + 1] - path[i]).magnitude;
					}
					length = pathLength;
				}
				else
				{
					startVector = isLocal ? transform.localPosition : transform.position;
					endVector = Axes(startVector);
					length = (endVector - startVector).magnitude;
				}
				float speed = GetFloat(args, "speed", 0);
				if (speed > 0)
				{
					time = length / speed;
				}
				break;
			case Kind.Rotate:
				startVector = GetEuler();
				endVector = Axes(startVector);
				break;
			case Kind.RotateAdd:
				endVector = Axes(new Vector3(0, 0, 0));
				added = new Vector3(0, 0, 0);
				break;
			case Kind.Shake:
				startVector = GetEuler();
				startRotation = isLocal ? transform.localRotation : transform.rotation;
				endVector = Axes(new Vector3(0, 0, 0));
				break;
			case Kind.Fade:
				if (!fadeFrom)
				{
					startAlpha = GetAlpha();
					endAlpha = GetFloat(args, "a", GetFloat(args, "alpha", startAlpha));
				}
				break;
		}
	}

	Vector3 Axes(Vector3 current)
	{
		return new Vector3(GetFloat(args, "x", current.x), GetFloat(args, "y", current.y), GetFloat(args, "z", current.z));
	}

	void Apply(float fraction)
	{
		bool end = fraction >= 1;
		float t = Ease(easeType, fraction);
		switch (kind)
		{
			case Kind.Move:
				Vector3 position;
				if (path != null)
				{
					position = end ? path[path.Length - 1] : PointOnPath(t);
				}
				else
				{
					position = end ? endVector : startVector + (endVector - startVector) * t;
				}
				if (isLocal)
				{
					transform.localPosition = position;
				}
				else
				{
					transform.position = position;
				}
				break;
			case Kind.Rotate:
				SetEuler(end ? endVector : startVector + (endVector - startVector) * t);
				break;
			case Kind.RotateAdd:
				Vector3 total = end ? endVector : endVector * t;
				SetEuler(GetEuler() + (total - added));
				added = total;
				break;
			case Kind.Shake:
				if (end)
				{
					if (isLocal)
					{
						transform.localRotation = startRotation;
					}
					else
					{
						transform.rotation = startRotation;
					}
				}
				else
				{
					float left = 1 - t;
					Vector3 offset = new Vector3(Shake(endVector.x, left), Shake(endVector.y, left), Shake(endVector.z, left));
					SetEuler(startVector + offset);
				}
				break;
			case Kind.Fade:
				SetAlpha(end ? endAlpha : startAlpha + (endAlpha - startAlpha) * t);
				break;
		}
	}

	static float Ease(EaseType type, float t)
	{
		switch (type)
		{
			case EaseType.easeOutSine:
				return (float)Math.Sin(t * Math.PI / 2);
			case EaseType.easeInOutSine:
				return (float)(1 - Math.Cos(t * Math.PI)) / 2;
			default:
				return t;
		}
	}

	// The point at fraction t of the path's length, so the path is run at an even speed.
	Vector3 PointOnPath(float t)
	{
		float distance = pathLength * t;
		for (int i = 0; i + 1 < path.Length; i++)
		{
			Vector3 segment = path[i + 1] - path[i];
			float segmentLength = segment.magnitude;
			if (segmentLength > 0 && distance <= segmentLength)
			{
				return path[i] + segment * (distance / segmentLength);
			}
			distance -= segmentLength;
		}
		return path[path.Length - 1];
	}

	static float Shake(float amount, float scale)
	{
		if (amount == 0)
		{
			return 0;
		}
		return UnityEngine.Random.Range(-amount, amount) * scale;
	}

	Vector3 GetEuler()
	{
		return isLocal ? transform.localEulerAngles : transform.eulerAngles;
	}

	void SetEuler(Vector3 euler)
	{
		if (isLocal)
		{
			transform.localEulerAngles = euler;
		}
		else
		{
			transform.eulerAngles = euler;
		}
	}

	float GetAlpha()
	{
		if (guiTexture != null)
		{
			return guiTexture.color.a;
		}
		if (renderer != null && renderer.material != null)
		{
			return renderer.material.color.a;
		}
		return 1;
	}

	void SetAlpha(float alpha)
	{
		if (guiTexture != null)
		{
			Color color = guiTexture.color;
			color.a = alpha;
			guiTexture.color = color;
		}
		else if (renderer != null && renderer.material != null)
		{
			Color color = renderer.material.color;
			color.a = alpha;
			renderer.material.color = color;
		}
	}

	void Complete()
	{
		finished = true;
		if (onComplete != null && onCompleteTarget != null)
		{
			// Only the method name is sent: oncompleteparams is ignored, and this SendMessage
			// requires a receiver, whereas iTween passes the params and sends with
			// DontRequireReceiver.
			onCompleteTarget.SendMessage(onComplete);
		}
		Destroy(this);
	}

	// Ends the tween without its OnComplete.
	void End()
	{
		finished = true;
		Destroy(this);
	}
}
