/*
 * Pins this object to a bottom screen corner at depth 8 in front of the main camera: type 1 left,
 * type 2 right, other types untouched.
 */
using System;
using UnityEngine;

[Serializable]
public class bord : MonoBehaviour
{
	public int type;

	private Camera cam;

	public virtual void Start()
	{
		cam = GameObject.FindGameObjectWithTag("MainCamera").camera;
		if (type != 1)
		{
			if (type == 2)
			{
				transform.position = cam.ScreenToWorldPoint(new Vector3(Screen.width, 0, 8));
			}
		}
		else
		{
			transform.position = cam.ScreenToWorldPoint(new Vector3(0, 0, 8));
		}
	}

	public virtual void Main()
	{
	}
}
