// Stand-in for iTween, not the real library: a small working replacement with the three calls that the
// game makes. A tween takes its object evenly from where it is to the target over that many seconds of
// game time, a frame at a time; a new call of the same kind on the same object replaces the running one.
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
	bool rotate;
	Vector3 from, to;
	float time, elapsed;

	public static void MoveTo (GameObject target, Vector3 position, float time) { Launch (target, false, position, time); }
	public static void MoveBy (GameObject target, Vector3 amount, float time) { Launch (target, false, target.transform.position + amount, time); }
	public static void RotateTo (GameObject target, Vector3 eulerAngles, float time) { Launch (target, true, eulerAngles, time); }

	static void Launch (GameObject target, bool rotate, Vector3 to, float time)
	{
		var tween = target.GetComponents<iTween> ().FirstOrDefault (t => t.rotate == rotate) ?? target.AddComponent<iTween> ();
		tween.rotate = rotate;
		tween.from = rotate ? target.transform.eulerAngles : target.transform.position;
		tween.to = to;
		tween.time = time;
		tween.elapsed = 0;
	}

	void Update ()
	{
		if (elapsed >= time)
			return;
		elapsed += Time.deltaTime;
		var at = from + (to - from) * Mathf.Clamp01 (elapsed / time);
		if (rotate)
			transform.eulerAngles = at;
		else
			transform.position = at;
	}
}
