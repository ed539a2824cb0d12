// Stand-in for the iTween tween library: only the calls the game makes (Hash, MoveTo, ScaleTo,
// ScaleFrom, ShakePosition, ValueTo), written anew for this build. Each call adds an iTween
// component to its target; the component runs the tween in its Update and removes itself when
// the tween is over. Every ease type moves linearly; each tween ends exactly on its target value.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {

	public enum EaseType { linear, easeOutExpo, easeInExpo, easeOutBounce, easeInBounce, easeOutElastic, easeInCubic }

	enum Kind { Move, Scale, Shake, Value }

	static readonly string[] AxisNames = { "x", "y", "z" };
	static readonly System.Random random = new System.Random();
	static readonly System.Collections.Generic.List<iTween> running = new System.Collections.Generic.List<iTween>();

	Kind kind;
	float duration, delay, elapsed;
	bool begun, finished;
	// The axes named in the Hash, and their values (target position or scale, or shake amount).
	readonly bool[] named = new bool[3];
	readonly float[] goal = new float[3];
	// Position or scale when the delay has passed.
	Vector3 start;
	// ValueTo's range.
	float from, to;
	string onUpdate, onComplete;
	GameObject completeTarget;

	/// <summary>Builds a Hashtable from key, value pairs.</summary>
	public static Hashtable Hash(params object[] args) {
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
			table[args[i]] = args[i + 1];
		return table;
	}

	/// <summary>Moves the named axes of localPosition to x, y, z.</summary>
	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Move); }

	/// <summary>Scales the named axes of localScale to x, y, z.</summary>
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Scale); }

	/// <summary>Jumps at once to the given scale on the named axes, then tweens back to the old scale.</summary>
	public static void ScaleFrom(GameObject target, Hashtable args) {
		iTween tween = Launch(target, args, Kind.Scale);
		Vector3 old = target.transform.localScale;
		target.transform.localScale = tween.Blend(old, 1f);
		for (int i = 0; i < 3; i++)
			tween.goal[i] = Axis(old, i);
	}

	/// <summary>Shakes localPosition by random offsets up to x, y, z, then puts it back.</summary>
	public static void ShakePosition(GameObject target, Hashtable args) { Launch(target, args, Kind.Shake); }

	/// <summary>Sends onupdate to the target with a value going from "from" to "to" each frame.</summary>
	public static void ValueTo(GameObject target, Hashtable args) {
		iTween tween = Launch(target, args, Kind.Value);
		tween.from = Number(args, "from", 0f);
		tween.to = Number(args, "to", 0f);
	}

	static iTween Launch(GameObject target, Hashtable args, Kind kind) {
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.duration = Number(args, "time", 1f);
		tween.delay = Number(args, "delay", 0f);
		for (int i = 0; i < 3; i++) {
			tween.named[i] = args.ContainsKey(AxisNames[i]);
			tween.goal[i] = Number(args, AxisNames[i], 0f);
		}
		tween.onUpdate = args["onupdate"] as string;
		tween.onComplete = args["oncomplete"] as string;
		GameObject completeTarget = args["oncompletetarget"] as GameObject;
		tween.completeTarget = completeTarget != null ? completeTarget : target;
		return tween;
	}

	static float Number(Hashtable args, string key, float fallback) {
		object value = args[key];
		return value == null ? fallback : System.Convert.ToSingle(value);
	}

	static float Axis(Vector3 v, int i) {
		return i == 0 ? v.x : i == 1 ? v.y : v.z;
	}

	// origin with the named axes moved the fraction t of the way to goal (exactly goal at t = 1).
	Vector3 Blend(Vector3 origin, float t) {
		float[] c = new float[3];
		for (int i = 0; i < 3; i++) {
			float a = Axis(origin, i);
			c[i] = !named[i] ? a : t >= 1f ? goal[i] : a + (goal[i] - a) * t;
		}
		return new Vector3(c[0], c[1], c[2]);
	}

	void Update() {
		if (finished)
			return;
		elapsed += Time.deltaTime;
		if (elapsed < delay)
			return;
		if (!begun) {
			begun = true;
			// As in iTween, a move or scale that begins stops the one of its kind still running on
			// the object, so the newest call wins.
			if (kind == Kind.Move || kind == Kind.Scale) {
				running.RemoveAll(other => other == null || other.finished);
				foreach (iTween other in running.ToArray())
					if (other.gameObject == gameObject && other.kind == kind) {
						other.finished = true;
						Destroy(other);
					}
				running.Add(this);
			}
			if (kind == Kind.Move || kind == Kind.Shake)
				start = transform.localPosition;
			else if (kind == Kind.Scale)
				start = transform.localScale;
		}
		float run = elapsed - delay;
		if (run >= duration)
			Finish();
		else
			Step(run / duration);
	}

	void Step(float t) {
		switch (kind) {
		case Kind.Move:
			transform.localPosition = Blend(start, t);
			break;
		case Kind.Scale:
			transform.localScale = Blend(start, t);
			break;
		case Kind.Shake:
			float[] c = new float[3];
			for (int i = 0; i < 3; i++)
				c[i] = Axis(start, i) + (named[i] ? goal[i] * (float)(random.NextDouble() * 2.0 - 1.0) : 0f);
			transform.localPosition = new Vector3(c[0], c[1], c[2]);
			break;
		case Kind.Value:
			if (onUpdate != null)
				gameObject.SendMessage(onUpdate, from + (to - from) * t);
			break;
		}
	}

	void Finish() {
		finished = true;
		if (kind == Kind.Shake)
			transform.localPosition = start;
		else if (kind == Kind.Value) {
			if (onUpdate != null)
				gameObject.SendMessage(onUpdate, to);
		}
		else
			Step(1f);
		if (onComplete != null)
			completeTarget.SendMessage(onComplete, null);
		Destroy(this);
	}
}
