using UnityEngine;

[System.Serializable]
public class Raldetec_EnemyShoot : MonoBehaviour {
 
 //	Bullet Spawner
 public GameObject BulletSpawn;
public Transform EnemyMuzzleFab;
public Transform EnemyBullet;
	public float ShootSpeed;
	public float MinimumFireRate = 0.3f;//minimum amount of seconds
  	public float MaximumFireRate = 1; //maximum amount of seconds
  	private float nextFire;


  public virtual void  Update (){
  // A new random delay is drawn every frame, so the firing gaps vary between shots.
  float WaitTime = Random.Range(MinimumFireRate, MaximumFireRate);
  
  // A shot fires once Time.time passes nextFire, one random delay after the last shot.
  if (Time.time > nextFire) {
       nextFire = Time.time + WaitTime;
      //Instantiate the gun muzzle flash
		Instantiate (EnemyMuzzleFab, BulletSpawn.gameObject.transform.position, transform.rotation);
		
		Transform Bullet;
		Bullet = (Transform)Instantiate (EnemyBullet, BulletSpawn.gameObject.transform.position, transform.rotation);
		// The bullet prefab needs a Rigidbody; ShootSpeed is a force along the enemy's facing.
		Bullet.rigidbody.AddForce(transform.forward * ShootSpeed);
    }
  }
	
	public virtual void Main (){}
}
