/*
 * When WhatKey is pressed, spawns Prefabs at this position and destroys this object, so it can
 * only fire once.
 */
using UnityEngine;

[System.Serializable]
public class Decoy_Explode : MonoBehaviour {
	
	public Transform Prefabs;
	public string WhatKey;
	
	public virtual void  Update (){
		
		if (Input.GetKeyDown(WhatKey)){
			Instantiate(Prefabs,transform.position,Quaternion.identity);
			Destroy(gameObject);
		}
	}
	
	
	
	public virtual void Main (){}
}
