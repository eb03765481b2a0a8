using UnityEngine;

[System.Serializable]
public class Raldetec_Enemy_Follow : MonoBehaviour{	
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
	 public float FollowPlayerDistance = 10.5f;
	 public float StopFollowingPlayerDistance = 5.0f;
	// private
	private bool chasing;
	/// <summary>
	/// Enemies chase whichever Player-tagged object is nearest, rechecked every 0.05 seconds.
	/// </summary>
	private string searchTag = "Player";
	// fix issues with slowdown as number of enemies increase
	private float scanFrequency = 0.05f; 
	// where the stuff happens
	private Transform target;

	public virtual void  Start (){

		InvokeRepeating("ScanForTarget", 0, scanFrequency);
		// This throws if no Player exists when the enemy starts.
		target = GameObject.FindWithTag(searchTag).transform;
	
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

			// look at our target
			thisTransform.rotation = Quaternion.Slerp(thisTransform.rotation, Quaternion.LookRotation(target.position - thisTransform.position), rotationSpeed * Time.deltaTime);
			
			// measure distance to target
			float distance = (target.position - thisTransform.position).magnitude;
			
			// With stop at 5 and follow at 10.5, an enemy halts and shoots inside 5 units and only
			// chases again past 10.5; shooting is off while it moves.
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
	/// Returns null when no Player exists, which stops movement until one appears.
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
	 
	public virtual void Main (){}
}
