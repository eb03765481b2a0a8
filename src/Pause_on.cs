/*
 * While paused, releasing P sets timeScale back to 1, spawns PauseOffFab and destroys this object;
 * Main sets timeScale to 0.
 */
using UnityEngine;

[System.Serializable]
public class Pause_on : MonoBehaviour {
	
	public Transform PauseOffFab;
	
	public virtual void  Update (){
		
		if (Input.GetKeyUp("p")){
			
			Time.timeScale = 1;
			
			Instantiate(PauseOffFab,transform.position,Quaternion.identity);
			Destroy(gameObject);
		}
	}
	
	public virtual void Main (){Time.timeScale=0;}
}
