/*
 * Component whose Start, Update and Main are all empty, so it does nothing.
 */
using System;
using UnityEngine;

[Serializable]
public class spawnermanager : MonoBehaviour
{
	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void Main()
	{
	}
}
