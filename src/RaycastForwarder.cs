/*
 * Caches the Camera on this object at Start and exposes it; CanForward always returns true.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

[RequireComponent(typeof(Camera))]
public class RaycastForwarder : MonoBehaviour
{
	private Camera cam;

	public bool CanForward()
	{
		return true;
	}

	public Camera GetCamera()
	{
		return cam;
	}

	void Start()
	{
		cam = GetComponent<Camera>();
	}

	void Update()
	{
	}
}
