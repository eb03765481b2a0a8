using UnityEngine;

[System.Serializable]
public class Health_Meter : MonoBehaviour {//used to determine meter status /// ie is at zero or below, then start gameover screen/////////
	
	public Transform GameOverGUI;
	
	public virtual void  Update (){
		
		// The meter height is the player's health in pixels; at zero or below the game-over GUI
		// appears once and the meter is removed.
		if (guiTexture.pixelInset.height<=0){
			Instantiate(GameOverGUI,gameObject.transform.position,Quaternion.identity);
			Destroy(gameObject);
		}
	}
	
	public virtual void Main (){}
}
