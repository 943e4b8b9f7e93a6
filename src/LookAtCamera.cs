/*
 * Copies the main camera's rotation every frame, so the object faces the same way as that camera.
 */
using UnityEngine;

public class LookAtCamera : MonoBehaviour
{
	public Camera cameraToLookAt;

	void Start()
	{
		cameraToLookAt = Camera.main;
	}

	void Update()
	{
		this.transform.rotation = cameraToLookAt.transform.rotation;
	}
}
