/*
 * When a "MainCharacter" object enters this trigger, spawns the WhiteScreen prefab here and moves
 * every MainCharacter to the given coordinates.
 */
using System;
using UnityEngine;

[Serializable]
public class Teleport : MonoBehaviour
{
	public Transform WhiteScreen;

	public float XPosition;

	public float YPosition;

	public float ZPosition;

	public virtual void OnTriggerEnter(Collider collision)
	{
		// Colliders with any other tag are ignored.
		if (collision.gameObject.tag != "MainCharacter")
		{
			return;
		}
		Instantiate(WhiteScreen, gameObject.transform.position, transform.rotation);
		GameObject[] characters = GameObject.FindGameObjectsWithTag("MainCharacter");
		foreach (GameObject character in characters)
		{
			character.transform.position = new Vector3(XPosition, YPosition, ZPosition);
		}
	}

	public virtual void Main()
	{
	}
}
