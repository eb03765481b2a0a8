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
		// The tag is compared with an exact, case-sensitive string.
		if (!(collision.gameObject.tag == "MainCharacter"))
		{
			return;
		}
		// The screen effect spawns at the trigger's own position and rotation.
		Transform transform = (Transform)UnityEngine.Object.Instantiate(WhiteScreen, base.gameObject.transform.position, base.transform.rotation);
		GameObject[] array = GameObject.FindGameObjectsWithTag("MainCharacter");
		int num = 0;
		GameObject[] array2 = array;
		// Every object tagged MainCharacter is moved to the same point, not only the one that
		// entered.
		for (int length = array2.Length; num < length; num++)
		{
			array2[num].transform.position = new Vector3(XPosition, YPosition, ZPosition);
		}
	}

	public virtual void Main()
	{
	}
}
