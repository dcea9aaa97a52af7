// Stand-in for iTween: a small working replacement written from its callers, not iTween's own
// code. Each tween is a component on its target that eases linearly on the frame loop and ends
// exactly on the target value; a new tween of the same kind replaces the running one.
using UnityEngine;

public class iTween : MonoBehaviour
{
	string kind;
	float duration;
	float elapsed;
	bool stopped;
	Vector3 fromVector, toVector;
	Color fromColor, toColor;

	public static void MoveTo(GameObject target, Vector3 position, float time)
	{
		iTween tween = Launch(target, "move", time);
		tween.fromVector = target.transform.position;
		tween.toVector = position;
	}

	public static void RotateTo(GameObject target, Vector3 rotation, float time)
	{
		iTween tween = Launch(target, "rotate", time);
		tween.fromVector = target.transform.eulerAngles;
		tween.toVector = rotation;
	}

	public static void ColorTo(GameObject target, Color color, float time)
	{
		iTween tween = Launch(target, "color", time);
		tween.fromColor = target.renderer.material.color;
		tween.toColor = color;
	}

	static iTween Launch(GameObject target, string kind, float time)
	{
		foreach (iTween running in target.GetComponents<iTween>())
		{
			if (running.kind == kind && !running.stopped)
			{
				running.stopped = true;
				Destroy(running);
			}
		}
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.duration = time;
		return tween;
	}

	void Update()
	{
		if (stopped) return;
		elapsed += Time.deltaTime;
		float t = duration > 0f ? Mathf.Clamp01(elapsed / duration) : 1f;
		switch (kind)
		{
			case "move":
				transform.position = t < 1f ? Vector3.Lerp(fromVector, toVector, t) : toVector;
				break;
			case "rotate":
				transform.eulerAngles = t < 1f ? new Vector3(Mathf.LerpAngle(fromVector.x, toVector.x, t),
					Mathf.LerpAngle(fromVector.y, toVector.y, t), Mathf.LerpAngle(fromVector.z, toVector.z, t)) : toVector;
				break;
			case "color":
				renderer.material.color = t < 1f ? Color.Lerp(fromColor, toColor, t) : toColor;
				break;
		}
		if (t >= 1f)
		{
			stopped = true;
			Destroy(this);
		}
	}
}
