using UnityEngine;

[System.Serializable]
public class Destroy_With_Keys : MonoBehaviour {
	
	public string WhatKey;
	public virtual void  Update (){	
		
	// WhatKey must name a valid input key.
	if (Input.GetKeyDown(WhatKey)){Destroy(gameObject);}//destroy the object when key is pressed
	}
	public virtual void Main (){}
}
