/*
 * Tracks an enemy's Health, which ApplyDamage and hits from tagged bullets lower, and handles
 * death in Update. Once Health is below 1, it adds one to EnemyCount.Amount, grows every
 * Killstreakmeter texture, spawns EnemyDeadFab and destroys itself.
 */
using UnityEngine;

[System.Serializable]
public class Enemy_Health : MonoBehaviour {

	public int Health = 100;
	public float KillstreakMeterAmount = 10;
	public string xx;
	public float DamageFromInfantrybullet = 30;
	public float DamageFromLauncher = 101;
	public Transform EnemyDeadFab;
	
	public virtual void  Update (){
		
		if (Health<1){
			
			EnemyCount.Amount++;
			
			GameObject[] FindAllKillStreakMeters;
			FindAllKillStreakMeters = GameObject.FindGameObjectsWithTag("Killstreakmeter");
			foreach (GameObject KillStreak in FindAllKillStreakMeters ){
				// Rect is a struct, so the inset is changed on a copy and assigned back, growing
				// the meter by KillstreakMeterAmount pixels.
				Rect inset = KillStreak.guiTexture.pixelInset;
				inset.height += KillstreakMeterAmount;
				KillStreak.guiTexture.pixelInset = inset;
			}
			
			
			Instantiate(EnemyDeadFab,transform.position,Quaternion.identity);
			Destroy(gameObject);
			
			
		}
	}
	public virtual void  ApplyDamage ( int  damage  ){
		Health -= damage;
	}
	
	
	
	public virtual void  OnTriggerEnter ( Collider  collision  ){


		
		if(collision.gameObject.tag == "Infantrybullet"){
			// The float damage is subtracted and then truncated, so 100 - 30 leaves 70.
			Health = (int)(Health - DamageFromInfantrybullet);
			Destroy(collision.gameObject);
		}
		
		
		if(collision.gameObject.tag == "launcherbullet"){
			Health = (int)(Health - DamageFromLauncher);
		}
		
		
	}
	
	
	
	public virtual void Main (){}
}
