/*
 * Turns this pickup into GunPrefab when the Player enters its trigger. Main starts PickUps, which
 * waits 0.05 seconds and then destroys this pickup if more than one Pickupguns object exists.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Gun_Pickup_Collide : MonoBehaviour {
	
	public Transform GunPrefab;
	
	public virtual void  OnTriggerEnter ( Collider  collision  ){

		if(collision.gameObject.tag == "Player"){
			
			Instantiate(GunPrefab,gameObject.transform.position,transform.rotation);
			Destroy(gameObject);

	}
}

	public virtual IEnumerator  PickUps (){
	yield return new WaitForSeconds(0.05f);
	GameObject[] guitag;
	guitag = GameObject.FindGameObjectsWithTag("Pickupguns"); 
	 if (guitag.Length>1){
	 	Destroy(gameObject);
	 	}
	}

	public virtual void Main (){StartCoroutine("PickUps");}
}
