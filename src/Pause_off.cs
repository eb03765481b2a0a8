/*
 * While the game runs, releasing P sets timeScale to 0, spawns PauseOnFab and destroys this
 * object; Main sets timeScale to 1.
 */
using UnityEngine;

[System.Serializable]
public class Pause_off : MonoBehaviour {
	
	public Transform PauseOnFab;
	
	public virtual void  Update (){
		
		if (Input.GetKeyUp("p")){
			
			Time.timeScale = 0;
			
			Instantiate(PauseOnFab,transform.position,Quaternion.identity);
			Destroy(gameObject);
		}
	}
	
	public virtual void Main (){Time.timeScale=1;}
}
