/*
 * Empty component: Main has no body and no Unity callbacks are defined.
 */
using System;
using UnityEngine;

[Serializable]
public class J_EasyTouchTemplate : MonoBehaviour
{
	public virtual void Main()
	{
	}
}
