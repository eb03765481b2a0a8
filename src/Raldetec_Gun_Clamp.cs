/*
 * Keeps this gun positioned and facing along the first object found with the WhatTagToFollow tag,
 * re-looking that object up every frame after Start has found it once. LateUpdate copies the
 * target's position and forward direction. The height is blended toward the target's height, and
 * the yaw blend result is not used for the facing. Main starts a coroutine that, 0.1 s later,
 * switches on the components named Raldetec_Raycast and DestroyGun.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class Raldetec_Gun_Clamp : MonoBehaviour
{
	public string WhatTagToFollow;

	private Transform target;

	public virtual void Start()
	{
		// Needs an object with this tag at startup, since the result's transform is read directly.
		target = GameObject.FindWithTag(WhatTagToFollow).transform;
	}

	public virtual void LateUpdate()
	{
		// Stops following once the cached target has been destroyed.
		if (!target)
		{
			return;
		}
		target = GameObject.FindWithTag(WhatTagToFollow).transform;
		float targetYaw = target.eulerAngles.y;
		float targetHeight = target.position.y + 0f;
		float yaw = transform.eulerAngles.y;
		float height = transform.position.y;
		// A blend factor of 0 leaves yaw at its current value.
		yaw = Mathf.LerpAngle(yaw, targetYaw, 0f * Time.deltaTime);
		// At 60 fps, 200 × 0.0167 ≈ 3.3; Lerp clamps that to 1, so the height snaps to the target.
		height = Mathf.Lerp(height, targetHeight, 200f * Time.deltaTime);
		Quaternion rotation = Quaternion.Euler(0f, yaw, 0f);
		transform.position = target.position;
		transform.position -= rotation * Vector3.forward * 0f;
		Vector3 position = transform.position;
		position.y = height;
		transform.position = position;
		transform.forward = target.forward;
	}

	public virtual IEnumerator DestroyGunWhenAnotherIsPickedUp()
	{
		yield return new WaitForSeconds(0.1f);
		// The components are looked up by name and enabled through late-bound property setting.
		RuntimeServices.SetProperty(GetComponent("Raldetec_Raycast"), "enabled", true);
		RuntimeServices.SetProperty(GetComponent("DestroyGun"), "enabled", true);
	}

	public virtual void Main()
	{
		StartCoroutine("DestroyGunWhenAnotherIsPickedUp");
	}
}
