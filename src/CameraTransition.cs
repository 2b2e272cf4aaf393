using UnityEngine;

/// <summary>
/// A camera of its own that moves from one named camera to another over some seconds of game time,
/// reporting progress each frame and, at the end, handing the view to the destination camera.
/// </summary>
public class CameraTransition : MonoBehaviour
{
	Vector3 fromPos, toPos, fromDir, toDir;
	Camera toCamera;
	float seconds, elapsed;
	System.Action<float> onUpdate;
	System.Action onDone;

	/// <summary>
	/// Starts a transition from the object named fromCamera to the one named toCamera. A missing end takes
	/// the other end's place. update gets t from 0 to 1 each frame; done runs once at the end.
	/// </summary>
	public static CameraTransition Trans(string fromCamera, string toCamera, float seconds, CameraTransitionType type, System.Action<float> update, System.Action done, object data)
	{
		GameObject from = GameObject.Find(fromCamera);
		GameObject to = GameObject.Find(toCamera);
		GameObject go = new GameObject("CameraTransition");
		go.AddComponent<Camera>();
		CameraTransition trans = go.AddComponent<CameraTransition>();
		Transform a = from != null ? from.transform : (to != null ? to.transform : go.transform);
		Transform b = to != null ? to.transform : a;
		trans.fromPos = a.position;
		trans.fromDir = a.forward;
		trans.toPos = b.position;
		trans.toDir = b.forward;
		trans.toCamera = to != null ? to.camera : null;
		trans.seconds = seconds;
		trans.onUpdate = update;
		trans.onDone = done;
		go.transform.localPosition = trans.fromPos;
		go.transform.forward = trans.fromDir;
		if (from != null && from.camera != null)
			from.camera.enabled = false;
		return trans;
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		float t = seconds > 0 ? Mathf.Clamp(elapsed / seconds, 0f, 1f) : 1f;
		transform.localPosition = fromPos + (toPos - fromPos) * t;
		Vector3 dir = fromDir + (toDir - fromDir) * t;
		if (dir.magnitude > 0.001f)
			transform.forward = dir;
		if (onUpdate != null)
			onUpdate(t);
		if (t < 1f)
			return;
		enabled = false;
		camera.enabled = false;
		if (toCamera != null)
			toCamera.enabled = true;
		if (onDone != null)
			onDone();
	}
}
