// A small working replacement for the iTween tweening library (not its source): the five calls the
// game's scripts make. Each tween is a component on the object that it moves, rotates or scales from
// where it is at the call to the target over `time` seconds of Time.deltaTime, ends exactly on the
// target, then removes itself. A new tween of the same kind on an object replaces the old one.
using UnityEngine;

public class iTween : MonoBehaviour {
	enum Kind { Move, Rotate, Scale, Shake }

	Kind kind;
	Vector3 from, to;
	Quaternion startRotation;
	float time, elapsed;
	bool stopped;

	public static void MoveTo(GameObject target, Vector3 position, float time)
	{
		Launch(target, Kind.Move, target.transform.position, position, time);
	}
	public static void RotateTo(GameObject target, Vector3 eulerAngles, float time)
	{
		Vector3 from = target.transform.rotation.eulerAngles;
		// Each angle turns the short way round to its target.
		Vector3 to = new Vector3(Near(from.x, eulerAngles.x), Near(from.y, eulerAngles.y), Near(from.z, eulerAngles.z));
		Launch(target, Kind.Rotate, from, to, time);
	}
	public static void ScaleTo(GameObject target, Vector3 scale, float time)
	{
		Launch(target, Kind.Scale, target.transform.localScale, scale, time);
	}
	/// <summary>Turns by random offsets of up to amount degrees that shrink to nothing, and ends where it started.</summary>
	public static void ShakeRotation(GameObject target, Vector3 amount, float time)
	{
		Launch(target, Kind.Shake, amount, amount, time);
	}
	/// <summary>Removes the object's tweens at once and leaves the transform where it is.</summary>
	public static void Stop(GameObject target)
	{
		foreach (iTween tween in target.GetComponents<iTween>()) {
			tween.stopped = true;
			Destroy(tween);
		}
	}

	static float Near(float from, float to)
	{
		return from + ((to - from) % 360 + 540) % 360 - 180;
	}

	static void Launch(GameObject target, Kind kind, Vector3 from, Vector3 to, float time)
	{
		foreach (iTween old in target.GetComponents<iTween>()) {
			if (old.kind == kind && !old.stopped) {
				old.Finish();
			}
		}
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.from = from;
		tween.to = to;
		tween.time = time;
		tween.startRotation = target.transform.rotation;
	}

	void Update () {
		if (stopped) {
			return;
		}
		elapsed += Time.deltaTime;
		float t = elapsed >= time ? 1 : elapsed / time;
		Vector3 v = from + (to - from) * t;
		switch (kind) {
		case Kind.Move:
			transform.position = v;
			break;
		case Kind.Scale:
			transform.localScale = v;
			break;
		case Kind.Rotate:
			transform.rotation = Quaternion.Euler(v);
			break;
		case Kind.Shake:
			float left = 1 - t;
			transform.rotation = startRotation * Quaternion.Euler(Random.Range(-to.x, to.x) * left, Random.Range(-to.y, to.y) * left, Random.Range(-to.z, to.z) * left);
			break;
		}
		if (t >= 1) {
			Finish();
		}
	}

	/// <summary>Stops this tween and removes it; a shake goes back to its starting rotation.</summary>
	void Finish()
	{
		if (kind == Kind.Shake) {
			transform.rotation = startRotation;
		}
		stopped = true;
		Destroy(this);
	}
}
