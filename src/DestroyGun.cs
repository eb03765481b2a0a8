/*
 * Destroys this object in any frame where more than one object tagged Guns exists.
 */
using UnityEngine;

[System.Serializable]
public class DestroyGun : MonoBehaviour {
	
	public virtual void  Update (){
		GameObject[] gos;
		gos = GameObject.FindGameObjectsWithTag("Guns"); 
		 
		 if (gos.Length>1){Destroy(gameObject); } 
	}
	
	public virtual void Main (){}
}
