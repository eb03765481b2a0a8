/*
 * Waits for WhatKey, then enables the enemy spawner, plays the parent's "15" animation, and
 * removes itself.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class Start_Enemy_Spawn : MonoBehaviour
{
	public string WhatKey;

	public virtual void Update()
	{
		if (Input.GetKeyDown(WhatKey))
		{
			RuntimeServices.SetProperty(GetComponent("Raldetec_Spawn_Enemys"), "enabled", true);
			base.transform.parent.gameObject.animation.Play("15");
			// Destroying this component makes the trigger work only once.
			UnityEngine.Object.Destroy(this);
		}
	}

	public virtual void Main()
	{
	}
}
