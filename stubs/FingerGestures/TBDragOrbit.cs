// Stand-in for the gesture package's orbit camera. It holds the values the scripts steer and,
// each LateUpdate, places its own object (the camera) at target + IdealPanOffset, IdealDistance
// back along z. Yaw and pitch are kept as data only. Start begins at initialDistance; the distance
// stays within [1, maxDistance], the limits the scripts keep their own distances in.
using System;
using UnityEngine;

public class TBDragOrbit : MonoBehaviour
{
	public Transform target;
	public float initialDistance = 10f;
	public float maxDistance = 20f;
	public bool smoothZoom = true;
	public bool assistedZoom = true;

	const float minDistance = 1f;
	float idealDistance;

	public float IdealDistance
	{
		get { return idealDistance; }
		set { idealDistance = Math.Min(Math.Max(value, minDistance), maxDistance); }
	}

	public float IdealYaw;
	public float IdealPitch;
	public Vector3 IdealPanOffset;

	void Start()
	{
		IdealDistance = initialDistance;
	}

	void LateUpdate()
	{
		if (target == null) return;
		transform.position = target.position + IdealPanOffset - new Vector3(0f, 0f, IdealDistance);
	}
}
