// Stand-in for iTween (the tweening library): MoveTo, ScaleTo, PunchScale and ShakePosition move the transform over time on the frame loop, then send "oncomplete".
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
	public enum EaseType {
		linear,
		easeInCubic,
		easeOutCubic,
		easeInOutCubic,
		easeInBack,
		easeOutBack,
		easeOutBounce
	}

	enum Kind { Move, Scale, Punch, Shake }

	// The tween's state, serialized so that a copy of the object goes on with it.
	[SerializeField] Kind kind;
	[SerializeField] float time;
	[SerializeField] float elapsed;
	[SerializeField] EaseType easeType;
	[SerializeField] bool isLocal;
	[SerializeField] string onComplete;
	[SerializeField] bool stopped;
	// Move: the points from where the object was; Scale: from and to; Punch and Shake: the rest value and the amount.
	[SerializeField] Vector3[] points;
	[SerializeField] Vector3 from;
	[SerializeField] Vector3 amount;

	public static Hashtable Hash(params object[] args) {
		Hashtable Ht = new Hashtable();
		for(int i=0; i+1<args.Length; i+=2)
			Ht[args[i]] = args[i+1];
		return Ht;
	}

	public static void MoveTo(GameObject target, Hashtable args) {
		iTween Tmp = Launch(target, Kind.Move, args);
		Vector3 Start = Tmp.isLocal ? target.transform.localPosition : target.transform.position;
		Vector3[] Path = args.Contains("path") ? (Vector3[])args["path"] : new Vector3[] { (Vector3)args["position"] };
		// The path starts from where the object is, when its first point is elsewhere.
		if(Path.Length > 0 && Path[0] == Start) {
			Tmp.points = Path;
		}
		else {
			Tmp.points = new Vector3[Path.Length + 1];
			Tmp.points[0] = Start;
			Path.CopyTo(Tmp.points, 1);
		}
	}

	public static void ScaleTo(GameObject target, Hashtable args) {
		iTween Tmp = Launch(target, Kind.Scale, args);
		Tmp.from = target.transform.localScale;
		Tmp.amount = (Vector3)args["scale"];
	}

	public static void PunchScale(GameObject target, Vector3 amount, float time) {
		iTween Tmp = Launch(target, Kind.Punch, Hash("time", time));
		Tmp.from = target.transform.localScale;
		Tmp.amount = amount;
	}

	public static void ShakePosition(GameObject target, Hashtable args) {
		iTween Tmp = Launch(target, Kind.Shake, args);
		Tmp.from = Tmp.isLocal ? target.transform.localPosition : target.transform.position;
		Tmp.amount = (Vector3)args["amount"];
	}

	public static void Stop(GameObject target) {
		foreach(iTween Tmp in target.GetComponents<iTween>())
			Tmp.Finish();
	}

	// A new tween replaces a running one of the same kind on the object.
	static iTween Launch(GameObject target, Kind kind, Hashtable args) {
		foreach(iTween Old in target.GetComponents<iTween>())
			if(Old.kind == kind)
				Old.Finish();
		iTween Tmp = target.AddComponent<iTween>();
		Tmp.kind = kind;
		Tmp.time = args.Contains("time") ? Convert.ToSingle(args["time"]) : 1f;
		Tmp.isLocal = args.Contains("islocal") && (bool)args["islocal"];
		Tmp.onComplete = args["oncomplete"] as string;
		object Ease = args.Contains("easetype") ? args["easetype"] : args["easeType"];
		if(Ease is EaseType)
			Tmp.easeType = (EaseType)Ease;
		else if(Ease is string)
			Enum.TryParse((string)Ease, true, out Tmp.easeType);
		else
			Tmp.easeType = EaseType.easeOutCubic;
		return Tmp;
	}

	void Finish() {
		stopped = true;
		Destroy(this);
	}

	void Update() {
		if(stopped)
			return;
		elapsed += Time.deltaTime;
		float T = time > 0f ? Mathf.Clamp01(elapsed / time) : 1f;
		Apply(T);
		if(T >= 1f) {
			Finish();
			if(!string.IsNullOrEmpty(onComplete))
				gameObject.SendMessage(onComplete);
		}
	}

	// Puts the transform where the tween is at T (0 to 1); at 1 it is exactly at the target.
	void Apply(float T) {
		switch(kind) {
		case Kind.Move:
			SetPosition(PointOnPath(Ease(T)));
			break;
		case Kind.Scale:
			transform.localScale = T >= 1f ? amount : from + (amount - from) * Ease(T);
			break;
		case Kind.Punch:
			transform.localScale = T >= 1f ? from : from + amount * (Mathf.Sin(T * Mathf.PI * 4f) * (1f - T));
			break;
		case Kind.Shake:
			Vector3 Offset = Vector3.zero;
			if(T < 1f) {
				Offset.x = UnityEngine.Random.Range(-amount.x, amount.x) * (1f - T);
				Offset.y = UnityEngine.Random.Range(-amount.y, amount.y) * (1f - T);
				Offset.z = UnityEngine.Random.Range(-amount.z, amount.z) * (1f - T);
			}
			SetPosition(from + Offset);
			break;
		}
	}

	void SetPosition(Vector3 p) {
		if(isLocal)
			transform.localPosition = p;
		else
			transform.position = p;
	}

	// The path is walked one segment per equal share of T.
	Vector3 PointOnPath(float T) {
		int Segments = points.Length - 1;
		if(T >= 1f || Segments < 1)
			return points[points.Length - 1];
		float F = Mathf.Clamp(T, 0f, 1f) * Segments;
		int I = Mathf.Min((int)F, Segments - 1);
		return points[I] + (points[I + 1] - points[I]) * (F - I);
	}

	float Ease(float T) {
		switch(easeType) {
		case EaseType.easeInCubic:
			return T * T * T;
		case EaseType.easeOutCubic:
			return 1f - (1f - T) * (1f - T) * (1f - T);
		case EaseType.easeInOutCubic:
			return T < 0.5f ? 4f * T * T * T : 1f - 4f * (1f - T) * (1f - T) * (1f - T);
		case EaseType.easeInBack:
			return T * T * (2.70158f * T - 1.70158f);
		case EaseType.easeOutBack:
			T -= 1f;
			return T * T * (2.70158f * T + 1.70158f) + 1f;
		default:
			return T;
		}
	}
}
