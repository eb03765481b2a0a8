/*
 * Reloads the currently loaded level when WhichKey is pressed.
 */
using UnityEngine;

[System.Serializable]
public class RESET_SAME_LEVEL : MonoBehaviour {
	
	public string WhichKey;
	public virtual void Update(){
	
	  if (Input.GetKeyDown(WhichKey)){
          Application.LoadLevel(Application.loadedLevel);
        }
	}
	public virtual void Main(){}
}
