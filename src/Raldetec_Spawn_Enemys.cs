/*
 * Keeps the number of "Enemy"-tagged objects up to HowManyEnemys by spawning PrefabEnemy here
 * after a 0.5 s delay.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class Raldetec_Spawn_Enemys : MonoBehaviour
{
	public Transform PrefabEnemy;

	public float HowManyEnemys = 5;

	public virtual void Update()
	{
		GameObject[] enemies = GameObject.FindGameObjectsWithTag("Enemy");
		if (enemies.Length < HowManyEnemys)
		{
			// This runs on every frame the count is low, so several spawn coroutines may be
			// pending.
			StartCoroutine("SpawnEnemy");
		}
	}

	public virtual IEnumerator SpawnEnemy()
	{
		yield return new WaitForSeconds(0.5f);
		Instantiate(PrefabEnemy, gameObject.transform.position, transform.rotation);
		StopCoroutine("SpawnEnemy");
	}

	public virtual void Main()
	{
	}
}
