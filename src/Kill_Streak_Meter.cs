using UnityEngine;



[System.Serializable]
public class Kill_Streak_Meter : MonoBehaviour {//used to determine meter status /// ie is full, then give the killstreak reward/////////

	public Transform KillStreakAward;
	public Transform KillStreakGui;
	
	
	public virtual void  Update (){
		
		
		// The meter fills at heights of 200 or more, which is 20 kills at 10 per kill when
		// starting from 1.
		if (guiTexture.pixelInset.height>199){
			Instantiate(KillStreakAward,gameObject.transform.position,Quaternion.identity);
			// Both the reward and its GUI are spawned before the meter resets to 1, so one full
			// meter gives one reward.
			Instantiate(KillStreakGui,gameObject.transform.position,Quaternion.identity);
			
			Rect inset = guiTexture.pixelInset;
			inset.height = 1;//reseting the meter
			guiTexture.pixelInset = inset;
		}
	}

	/// <summary>
	/// Main starts the meter at height 1 instead of 0.
	/// </summary>
	public virtual void Main (){Rect inset = guiTexture.pixelInset; inset.height = 1; guiTexture.pixelInset = inset;}//reseting the meter
}
