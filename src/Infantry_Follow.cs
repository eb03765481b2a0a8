using UnityEngine;

[System.Serializable]
public class Infantry_Follow : MonoBehaviour{	
	
	public string xxxxxxx;
	
	/// <summary>
	/// Health is compared against 1 in Update, so any value of zero or below counts as dead.
	/// </summary>
	public int Health = 100;
	public float DamageTakenFromGuns = 10;
	public float DamageTakenFromLauncher = 25;
	public string xx;
	public Transform EnemyDeadFab;
	public float InfantryLifeSpan = 30.0f;
	public Transform InfantryTimedOut;
	public string xxx;
	//------------------MOVEMENT-----------------
	public float MinimumMoveSpeed = 3;
	public float MaximumMoveSpeed = 8;
	public string xxxx;
	//------------------ROTATION-----------------
	public float MinimumRotateSpeed = 1;
	public float MaximumRotateSpeed = 5;
	private float moveSpeed;
	private float rotationSpeed;
 // others
	public string xxxxx;
	 public float FollowPlayerDistance = 10.0f;
	 public float StopFollowingPlayerDistance = 5.0f;
	// private
	private bool chasing;
	private string searchTag = "Enemy";
	// fix issues with slowdown as number of enemies increase
	private float scanFrequency = 0.05f; 
	// where the stuff happens
	private Transform target;


	/// <summary>
	/// The lifespan timer starts in Awake, so each infantry unit is replaced by InfantryTimedOut
	/// after InfantryLifeSpan seconds even if it never finds an enemy.
	/// </summary>
	public virtual void Awake(){
		Invoke("DestroyInfantry", InfantryLifeSpan);
	}
	
	public virtual void DestroyInfantry(){
		Instantiate(InfantryTimedOut,gameObject.transform.position,transform.rotation);
		Destroy(gameObject);
	}
	
	
	public virtual void  Start (){

		// Rescanning every 0.05 seconds keeps the target on the nearest enemy as enemies die or
		// move.
		InvokeRepeating("ScanForTarget", 0, scanFrequency);
		// With no object tagged Enemy yet, the target stays empty until a scan finds one.
		GameObject firstEnemy = GameObject.FindWithTag(searchTag);
		if(firstEnemy != null) target = firstEnemy.transform;
	
		// randomize our movement & rotation speed
		moveSpeed = Random.Range(MinimumMoveSpeed, MaximumMoveSpeed);
		rotationSpeed = Random.Range(MinimumRotateSpeed, MaximumRotateSpeed);


	}

	public virtual void  Update (){

		// if we have a target
		if(target != null)
		{
			// store our transform reference
			Transform thisTransform = transform;


			// Death is only checked while a target exists, so with no enemies left a unit with no
			// health stays alive until its lifespan runs out.
			if(Health<1){
			
			EnemyCount.Amount++;//add total killed
			
			Instantiate(EnemyDeadFab,gameObject.transform.position,Quaternion.identity);
			Destroy(gameObject);
			
			}

			// look at our target
			thisTransform.rotation = Quaternion.Slerp(thisTransform.rotation, Quaternion.LookRotation(target.position - thisTransform.position), rotationSpeed * Time.deltaTime);
			
			// measure distance to target
			float distance = (target.position - thisTransform.position).magnitude;
			
			// The gap between StopFollowingPlayerDistance and FollowPlayerDistance is a dead band:
			// with 5 and 10, the unit stops and shoots inside 5 and only chases again beyond 10,
			// so it does not flicker at one edge.
			if(chasing)
			{
				// move in a straight line
				thisTransform.position += thisTransform.forward * moveSpeed * Time.deltaTime;
				
				// if we're in our follow stop distance
				if(distance < StopFollowingPlayerDistance)
				{
					// update flag
					chasing = false;
					((Behaviour)GetComponent("Raldetec_EnemyShoot")).enabled = true;

				}				
				
			}else{
			
				// if we're outside of our follow distance
				if(distance > FollowPlayerDistance)
				{
					// update flag
					chasing = true;
					((Behaviour)GetComponent("Raldetec_EnemyShoot")).enabled = false;

				}
			}
		}
	}

	public virtual void  ScanForTarget (){
		target = GetNearestTaggedObject();
	}

	/// <summary>
	/// Returns null when nothing carries searchTag, which pauses Update until a later scan finds
	/// something.
	/// </summary>
	public virtual Transform  GetNearestTaggedObject (){
		// used to keep track of our distance to objects in the array
		float Distance = Mathf.Infinity;
		
		// get all our objects based on tag
		GameObject[] Objects = GameObject.FindGameObjectsWithTag(searchTag);
		
		// this'll keep track of our nearest object
		Transform NearestObject = null;
		
		// look through all of our objects
		for(int i = 0; i < Objects.Length; i++)
		{
			// work out the distance in the loop, simple way
			var DistanceHolder = Objects[i].transform.position - transform.position;
			// Squared distances give the same ordering as real distances without a square root per
			// object.
			var DistanceSqrd = DistanceHolder.sqrMagnitude;
			
			// if the new object is closer than the last one
			if(DistanceSqrd < Distance)
			{
				// set the new nearest object
				NearestObject = Objects[i].transform;
				// update the last distance for the next loop
				Distance = DistanceSqrd;

				}


			
		}
		
		// return the nearest transform
		return NearestObject;
	}
public virtual void  OnTriggerEnter ( Collider  collision  ){


		
		// Infantry take damage from the bullet tag, while enemies take damage from Infantrybullet,
		// so the two sides use separate bullet tags.
		if(collision.gameObject.tag == "bullet"){
			Destroy(collision.gameObject);
			Health = (int)(Health - DamageTakenFromGuns);
		}
		
		if(collision.gameObject.tag == "launcherbullet"){
			Health = (int)(Health - DamageTakenFromLauncher);
		}
		
		
	}	
	
	
	
	
	
	
	public virtual void Main (){}
}
