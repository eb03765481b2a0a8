/*
 * Places this object at the configured coordinates once, at Start.
 */
using System;
using UnityEngine;

[Serializable]
public class World_Position : MonoBehaviour
{
	public float XPosition;

	public float YPosition;

	public float ZPosition;

	public virtual void Start()
	{
		base.transform.position = new Vector3(XPosition, YPosition, ZPosition);
	}

	public virtual void Main()
	{
	}
}
