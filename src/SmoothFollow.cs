/*
 * Camera rig that trails a target from behind at a fixed distance, easing its yaw and height
 * toward the target's each frame.
 */
using System;
using UnityEngine;

[Serializable]
[AddComponentMenu("Camera-Control/Smooth Follow")]
public class SmoothFollow : MonoBehaviour
{
	public Transform target;

	public float distance;

	public float height;

	public float heightDamping;

	public float rotationDamping;

	public SmoothFollow()
	{
		distance = 10f;
		height = 5f;
		heightDamping = 2f;
		rotationDamping = 3f;
	}

	/// <summary>
	/// Runs in LateUpdate, so it reads the target after this frame's Update movement.
	/// </summary>
	public virtual void LateUpdate()
	{
		if (!target)
		{
			return;
		}
		float targetAngle = target.eulerAngles.y;
		float targetHeight = target.position.y + height;
		float currentAngle = transform.eulerAngles.y;
		float currentHeight = transform.position.y;
		// With rotationDamping 3 and deltaTime 0.02, t is 0.06, so each frame closes 6% of the
		// angle gap. LerpAngle takes the short way across 360.
		currentAngle = Mathf.LerpAngle(currentAngle, targetAngle, rotationDamping * Time.deltaTime);
		currentHeight = Mathf.Lerp(currentHeight, targetHeight, heightDamping * Time.deltaTime);
		Quaternion rotation = Quaternion.Euler(0, currentAngle, 0);
		transform.position = target.position;
		transform.position = transform.position - rotation * Vector3.forward * distance;
		transform.position = new Vector3(transform.position.x, currentHeight, transform.position.z);
		transform.LookAt(target);
	}

	public virtual void Main()
	{
	}
}
