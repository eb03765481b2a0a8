/*
 * Replaces this object with the DefaultGun prefab once the shared Ammo.Counter drops below 1; Main
 * sets Counter from this gun's AmmoAmount.
 */
using UnityEngine;

[System.Serializable]
public class Ammo_Dry : MonoBehaviour {
public float AmmoAmount = 20.0f;
public Transform DefaultGun;

	public virtual void  Update (){
		if (Ammo.Counter<1){
			Instantiate(DefaultGun,gameObject.transform.position,Quaternion.identity);
			Destroy(gameObject);
		}
		
	}
	
	
	
	public virtual void Main (){Ammo.Counter = (int)AmmoAmount;}
}
