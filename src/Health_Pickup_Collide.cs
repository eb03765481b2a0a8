/*
 * When the Player enters this pickup's trigger, spawns HealthScreenPrefab, sets every HealthMeter
 * texture's height to 200 pixels and destroys the pickup.
 */
using UnityEngine;

[System.Serializable]
public class Health_Pickup_Collide : MonoBehaviour {
	
	public Transform HealthScreenPrefab;
	public virtual void  OnTriggerEnter ( Collider  collision  ){
		
		if(collision.gameObject.tag == "Player"){
			
			Instantiate(HealthScreenPrefab,gameObject.transform.position,Quaternion.identity);
			
			GameObject[] FindAllUpdatedHealthMeters;
				FindAllUpdatedHealthMeters = GameObject.FindGameObjectsWithTag("HealthMeter");
				foreach (GameObject UpdateHealthMeters in FindAllUpdatedHealthMeters ){
					// Rect is a struct, so the inset is changed on a copy and then written back.
					Rect inset = UpdateHealthMeters.guiTexture.pixelInset;
					inset.height = 200;
					UpdateHealthMeters.guiTexture.pixelInset = inset;
				}
			Destroy(gameObject);
	}
}
	
	public virtual void Main (){}
}
