using UnityEngine;

public class SmoothFollow : MonoBehaviour {
	// The runner, which the scene assigns.
	public Transform target;
	public float distance = 10f;
	public float height = 5f;
	// Under a cave's roof the camera comes lower and closer.
	public float caveDistance = 6f;
	public float caveHeight = 2f;
	public float damping = 5f;
	public float shakeTime = 0.3f;
	public float shakeAmount = 0.5f;

	private float currentDistance;
	private float currentHeight;
	private float shakeEnd = -1f;
	private Vector3 smoothPosition;

	// Use this for initialization
	void Start () {
		outCave();
		smoothPosition = transform.position;
	}

	// Runs after the scripts' Update, so the runner has already moved this frame.
	void LateUpdate () {
		if (!target) return;
		Vector3 wanted = target.position - target.rotation * Vector3.forward * currentDistance + Vector3.up * currentHeight;
		smoothPosition = Vector3.Lerp(smoothPosition, wanted, damping * Time.deltaTime);
		transform.rotation = Quaternion.Slerp(transform.rotation, target.rotation, damping * Time.deltaTime);
		transform.position = smoothPosition;
		if (Time.time < shakeEnd)
		{
			transform.position += new Vector3(Random.Range(-shakeAmount, shakeAmount), Random.Range(-shakeAmount, shakeAmount), 0f);
		}
	}

	public void inCave()
	{
		currentDistance = caveDistance;
		currentHeight = caveHeight;
	}

	public void outCave()
	{
		currentDistance = distance;
		currentHeight = height;
	}

	void CamShake()
	{
		shakeEnd = Time.time + shakeTime;
	}
}
