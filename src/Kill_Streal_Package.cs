/*
 * A package damaged through ApplyDamage. When Health falls below 1, it spawns KillStreakExplode
 * and one random CarePackageOpened rigidbody, then destroys itself.
 */
using UnityEngine;

[System.Serializable]
public class Kill_Streal_Package : MonoBehaviour {
	
	private int Health = 100;
	public Transform KillStreakExplode;
	public Rigidbody [] CarePackageOpened; 
	
	public virtual void  ApplyDamage ( int  damage  ){
		Health -= damage;
		if(Health<1){
			
			Instantiate(KillStreakExplode,gameObject.transform.position,transform.rotation);
			
			// Integer Random.Range excludes its maximum, so the index runs from 0 to Length-1.
			Instantiate ( CarePackageOpened[Random.Range(0,CarePackageOpened.Length)],transform.TransformPoint (new Vector3(0,0,Random.Range (0,0))), Quaternion.identity);

			Destroy(gameObject);
		}
	}
	
	public virtual void Main (){}
}
