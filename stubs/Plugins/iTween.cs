// Plain stand-in for the iTween plug-in: the tweens src starts, each run as an iTween component driven by its Update.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Each call adds an iTween component to the target. After its delay the tween takes the object's
/// pose as its start, stops a running tween of the same kind (move, rotate, shake, value) on that
/// object, and plays for its time. At the end it sets the final value exactly, sends oncomplete
/// and removes itself. Keys are case-insensitive; numbers of any type read as float. Defaults:
/// time 1 s, delay 0, easeType easeInOutQuad (real iTween's default, easeOutExpo, is not used by
/// src and has no stand-in).
/// </summary>
public class iTween : MonoBehaviour {
	public enum EaseType { linear, easeInOutQuad, easeOutQuad, easeOutSine }

	enum Op { MoveTo, MoveBy, RotateTo, RotateAdd, ShakePosition, ValueTo }

	Op op;
	Dictionary<string, object> args;
	float time = 1f;
	float delay;
	EaseType easeType = EaseType.easeInOutQuad;
	bool isLocal;
	double waited, running;
	bool begun, finished;

	// Captured when the tween begins.
	bool useLocal;        // moves and shakes: localPosition rather than position
	Vector3[] points;     // moves: start, then the points to pass (MoveBy in the parent's space)
	Vector3 fromV, toV;   // RotateTo: euler angles; RotateAdd: amount; ShakePosition: start and amplitude
	float turned;         // RotateAdd: the eased part of the amount turned so far (as iTween, a Rotate each frame)
	float fromF, toF;     // ValueTo

	/// <summary>Real iTween warms itself up here; the stand-in needs nothing.</summary>
	public static void Init(GameObject target) {
	}

	public static Hashtable Hash(params object[] args) {
		Hashtable table = new Hashtable();
		if (args.Length % 2 != 0) Debug.LogError("iTween: Hash requires an even number of arguments!");
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, Op.MoveTo); }
	public static void MoveBy(GameObject target, Hashtable args) { Launch(target, args, Op.MoveBy); }
	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, args, Op.RotateTo); }
	public static void RotateAdd(GameObject target, Hashtable args) { Launch(target, args, Op.RotateAdd); }
	public static void ShakePosition(GameObject target, Hashtable args) { Launch(target, args, Op.ShakePosition); }
	public static void ValueTo(GameObject target, Hashtable args) { Launch(target, args, Op.ValueTo); }

	static void Launch(GameObject target, Hashtable args, Op op) {
		iTween tween = target.AddComponent<iTween>();
		tween.op = op;
		tween.args = new Dictionary<string, object>();
		if (args != null) {
			foreach (DictionaryEntry entry in args) tween.args[entry.Key.ToString().ToLowerInvariant()] = entry.Value;
		}
		tween.time = tween.GetFloat("time", 1f);
		tween.delay = tween.GetFloat("delay", 0f);
		object ease = tween.Get("easetype");
		if (ease is EaseType) tween.easeType = (EaseType)ease;
		else if (ease != null) Debug.LogError("iTween: unknown easeType " + ease);
		tween.isLocal = tween.Get("islocal") is bool && (bool)tween.Get("islocal");
	}

	static int Kind(Op op) {
		switch (op) {
		case Op.MoveTo: case Op.MoveBy: return 0;
		case Op.RotateTo: case Op.RotateAdd: return 1;
		case Op.ShakePosition: return 2;
		default: return 3;
		}
	}

	void Update() {
		if (finished) return;
		float dt = Time.deltaTime;
		if (!begun) {
			waited += dt;
			if (waited < delay - 1e-4) return;
			Begin();
			running = waited - delay;
		} else {
			running += dt;
		}
		if (running >= time - 1e-4) {
			Finish();
		} else {
			Apply((float)(running / time));
		}
	}

	void Begin() {
		begun = true;
		foreach (iTween other in gameObject.GetComponents<iTween>()) {
			if (other != this && other.begun && !other.finished && Kind(other.op) == Kind(op)) other.Stop();
		}
		Transform t = transform;
		switch (op) {
		case Op.MoveTo: {
			useLocal = isLocal;
			Vector3 start = useLocal ? t.localPosition : t.position;
			Vector3[] path = Get("path") as Vector3[];
			if (path != null && path.Length > 0) {
				// As iTween's movetopath: from the current position through every point in order.
				points = new Vector3[path.Length + 1];
				points[0] = start;
				Array.Copy(path, 0, points, 1, path.Length);
			} else {
				Vector3 end = start;
				object position = Get("position");
				if (position is Vector3) end = (Vector3)position;
				points = new Vector3[] { start, Axes(end) };
			}
			break;
		}
		case Op.MoveBy: {
			// The amount is along the object's own axes; the move is kept in the parent's space so
			// it ends exactly where it should even if the parent moves meanwhile.
			Vector3 amount = Axes(Vector3.zero);
			useLocal = true;
			Vector3 startLocal = t.localPosition;
			t.position = t.position + t.TransformDirection(amount);
			points = new Vector3[] { startLocal, t.localPosition };
			t.localPosition = startLocal;
			break;
		}
		case Op.RotateTo: {
			fromV = isLocal ? t.localEulerAngles : t.eulerAngles;
			Vector3 end = fromV;
			object rotation = Get("rotation");
			if (rotation is Vector3) end = (Vector3)rotation;
			toV = Axes(end);
			break;
		}
		case Op.RotateAdd:
			toV = Axes(Vector3.zero);
			break;
		case Op.ShakePosition:
			// Offsets are applied to localPosition (real iTween shakes the world position; for these
			// small amplitudes it makes no difference), so the object ends exactly where it began.
			fromV = t.localPosition;
			toV = Axes(Vector3.zero);
			break;
		case Op.ValueTo:
			fromF = GetFloat("from", 0f);
			toF = GetFloat("to", 0f);
			break;
		}
	}

	/// <summary>Sets the pose for raw progress p (0 to 1, before easing).</summary>
	void Apply(float p) {
		float e = Ease(easeType, p);
		Transform t = transform;
		switch (op) {
		case Op.MoveTo:
		case Op.MoveBy:
			SetPosition(PathPoint(e));
			break;
		case Op.RotateTo: {
			Vector3 angles = new Vector3(Mathf.LerpAngle(fromV.x, toV.x, e), Mathf.LerpAngle(fromV.y, toV.y, e), Mathf.LerpAngle(fromV.z, toV.z, e));
			if (isLocal) t.localEulerAngles = angles;
			else t.eulerAngles = angles;
			break;
		}
		case Op.RotateAdd:
			t.localRotation = t.localRotation * Quaternion.Euler(toV * (e - turned));
			turned = e;
			break;
		case Op.ShakePosition: {
			// Random offsets within the amplitude, shrinking linearly to nothing (as iTween, unaffected by easeType).
			float left = 1f - p;
			t.localPosition = fromV + new Vector3(
				UnityEngine.Random.Range(-toV.x * left, toV.x * left),
				UnityEngine.Random.Range(-toV.y * left, toV.y * left),
				UnityEngine.Random.Range(-toV.z * left, toV.z * left));
			break;
		}
		case Op.ValueTo:
			SendUpdate(Mathf.Lerp(fromF, toF, e));
			break;
		}
	}

	void Finish() {
		finished = true;
		try {
			Transform t = transform;
			switch (op) {
			case Op.MoveTo:
			case Op.MoveBy:
				SetPosition(points[points.Length - 1]);
				break;
			case Op.RotateTo:
				if (isLocal) t.localEulerAngles = toV;
				else t.eulerAngles = toV;
				break;
			case Op.RotateAdd:
				t.localRotation = t.localRotation * Quaternion.Euler(toV * (1f - turned));
				break;
			case Op.ShakePosition:
				t.localPosition = fromV;
				break;
			case Op.ValueTo:
				SendUpdate(toF);
				break;
			}
			string method = Get("oncomplete") as string;
			if (method != null) {
				GameObject target = Target("oncompletetarget");
				if (target != null) {
					target.SendMessage(method, Get("oncompleteparams"), SendMessageOptions.DontRequireReceiver);
				}
			}
		} finally {
			Destroy(this);
		}
	}

	/// <summary>Stopped by a newer tween of the same kind: stays where it is, sends nothing.</summary>
	void Stop() {
		finished = true;
		Destroy(this);
	}

	void SetPosition(Vector3 v) {
		if (useLocal) transform.localPosition = v;
		else transform.position = v;
	}

	/// <summary>The point at fraction e of the way along the points (piecewise-linear, even speed).</summary>
	Vector3 PathPoint(float e) {
		if (points.Length == 2) return Vector3.Lerp(points[0], points[1], e);
		float total = 0f;
		for (int i = 0; i + 1 < points.Length; i++) total += Length(points[i + 1] - points[i]);
		float d = e * total;
		for (int i = 0; i + 1 < points.Length; i++) {
			float len = Length(points[i + 1] - points[i]);
			if (d <= len || i + 2 == points.Length) return Vector3.Lerp(points[i], points[i + 1], len > 0f ? d / len : 1f);
			d -= len;
		}
		return points[points.Length - 1];
	}

	static float Length(Vector3 v) {
		return (float)Math.Sqrt(v.x * v.x + v.y * v.y + v.z * v.z);
	}

	void SendUpdate(float value) {
		string method = Get("onupdate") as string;
		if (method == null) return;
		GameObject target = Target("onupdatetarget");
		if (target != null) target.SendMessage(method, value, SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>The callback target named by key, by default the tweened object.</summary>
	GameObject Target(string key) {
		if (!args.ContainsKey(key)) return gameObject;
		GameObject target = Get(key) as GameObject;
		if (target == null) Debug.LogError("iTween: " + key + " is not a live GameObject");
		return target;
	}

	/// <summary>v with the axes that "x", "y" and "z" give replaced.</summary>
	Vector3 Axes(Vector3 v) {
		v.x = GetFloat("x", v.x);
		v.y = GetFloat("y", v.y);
		v.z = GetFloat("z", v.z);
		return v;
	}

	object Get(string key) {
		object value;
		return args.TryGetValue(key, out value) ? value : null;
	}

	float GetFloat(string key, float fallback) {
		object value = Get(key);
		if (value == null) return fallback;
		if (value is float) return (float)value;
		if (value is IConvertible && !(value is string) && !(value is bool)) return Convert.ToSingle(value, CultureInfo.InvariantCulture);
		Debug.LogError("iTween: " + key + " should be a number, not " + value);
		return fallback;
	}

	/// <summary>Robert Penner's easing curves, from 0 at t 0 to 1 at t 1.</summary>
	static float Ease(EaseType type, float t) {
		t = Mathf.Clamp01(t);
		switch (type) {
		case EaseType.easeInOutQuad: return t < 0.5f ? 2f * t * t : -1f + (4f - 2f * t) * t;
		case EaseType.easeOutQuad: return -t * (t - 2f);
		case EaseType.easeOutSine: return Mathf.Sin(t * (Mathf.PI / 2f));
		default: return t;
		}
	}
}
