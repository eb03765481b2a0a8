/*
 * Fires hitscan shots from this object's forward direction. Holding Fire2 lengthens the ray, and
 * releasing it restores the shorter range. While Fire1 is held, a shot fires at most once per
 * BulletShootRate seconds. Each shot plays a flash, a sound and an animation and lowers the shared
 * Ammo.Counter. It then casts a ray and, depending on the hit collider's tag, spawns an impact
 * prefab, sends ApplyDamage, or both.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class Raldetec_Raycast : MonoBehaviour
{
	/// <summary>
	/// Current range for the ray; Update overwrites it from the zoomed-in or zoomed-out value on
	/// Fire2 press and release.
	/// </summary>
	public float RayCastDistance = 50;

	public float RayCastDistanceZoomedIn = 100;

	public float RayCastDistanceZoomedOut = 50;

	public string xx;

	public AudioClip BulletSound;

	public float BulletShootRate = 1f;

	public float AmmoDeductAmount = 1;

	public string xxx;

	public string AnimationName;

	/// <summary>
	/// Time after which the next shot may fire.
	/// </summary>
	private float NextShoot;

	public Renderer MuzzleFlashPlane;

	public string xxxx;

	public float EnemyDamage = 30;

	public Transform BloodFabEnemy;

	public string xxxxx;

	public Transform WallHit;

	public Transform GrassHitFab;

	public Transform DirtHitFab;

	public Transform WaterHitFab;

	public virtual void Update()
	{
		Vector3 direction = base.transform.TransformDirection(Vector3.forward);
		RaycastHit hitInfo;
		if (Input.GetButtonDown("Fire2"))
		{
			RayCastDistance = RayCastDistanceZoomedIn;
		}
		if (Input.GetButtonUp("Fire2"))
		{
			RayCastDistance = RayCastDistanceZoomedOut;
		}
		if (!Input.GetButton("Fire1"))
		{
			return;
		}
		if (Time.time > NextShoot)
		{
			// With a rate of 1, a shot at 3.2 s blocks further shots until after 4.2 s.
			NextShoot = Time.time + BulletShootRate;
			// Stopping first restarts the flash, so a new shot gets a full 0.1 s of flash.
			StopCoroutine("MuzzleFlashRender");
			StartCoroutine("MuzzleFlashRender");
			// Pitch varies randomly between 0.9 and 1.1.
			audio.pitch = 0.9f + 0.2f * UnityEngine.Random.value;
			audio.PlayOneShot(BulletSound);
			animation.Play(AnimationName);
			// The cast truncates, so counter 10 minus 1.5 becomes 8.
			Ammo.Counter = (int)(Ammo.Counter - AmmoDeductAmount);
			Debug.DrawRay(base.transform.position, direction * RayCastDistance, Color.magenta);
			// A miss still spends ammo and plays the effects above.
			if (!Physics.Raycast(base.transform.position, direction, out hitInfo, RayCastDistance))
			{
				return;
			}
			if (hitInfo.collider.gameObject.tag == "Wall")
			{
				Quaternion rotation = Quaternion.FromToRotation(Vector3.up, hitInfo.normal);
				UnityEngine.Object.Instantiate(WallHit, hitInfo.point, rotation);
			}
			if (hitInfo.collider.gameObject.tag == "Enemy")
			{
				Quaternion rotation2 = Quaternion.FromToRotation(Vector3.up, hitInfo.normal);
				UnityEngine.Object.Instantiate(BloodFabEnemy, hitInfo.point, rotation2);
				// DontRequireReceiver means no error is raised if the hit object has no
				// ApplyDamage handler.
				hitInfo.transform.SendMessage("ApplyDamage", EnemyDamage, SendMessageOptions.DontRequireReceiver);
			}
			if (hitInfo.collider.gameObject.tag == "Water")
			{
				Quaternion rotation3 = Quaternion.FromToRotation(Vector3.up, hitInfo.normal);
				UnityEngine.Object.Instantiate(WaterHitFab, hitInfo.point, rotation3);
			}
			if (hitInfo.collider.gameObject.tag == "Dirt")
			{
				Quaternion rotation4 = Quaternion.FromToRotation(Vector3.up, hitInfo.normal);
				UnityEngine.Object.Instantiate(DirtHitFab, hitInfo.point, rotation4);
			}
			if (hitInfo.collider.gameObject.tag == "Grass")
			{
				Quaternion rotation5 = Quaternion.FromToRotation(Vector3.up, hitInfo.normal);
				UnityEngine.Object.Instantiate(GrassHitFab, hitInfo.point, rotation5);
			}
			if (hitInfo.collider.gameObject.tag == "Carepackage")
			{
				// Sends a fixed 101 damage rather than EnemyDamage.
				hitInfo.transform.SendMessage("ApplyDamage", 101, SendMessageOptions.DontRequireReceiver);
			}
		}
	}

	public virtual IEnumerator MuzzleFlashRender()
	{
		// Adds a random yaw on each shot, so rotations accumulate.
		MuzzleFlashPlane.transform.Rotate(new Vector3(0f, UnityEngine.Random.Range(-180f, 180f), 0f));
		MuzzleFlashPlane.enabled = true;
		yield return new WaitForSeconds(0.1f);
		MuzzleFlashPlane.enabled = false;
	}

	public virtual void Main()
	{
	}
}
