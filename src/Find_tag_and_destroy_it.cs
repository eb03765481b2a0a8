/*
 * Every frame, destroys each object tagged TagName, then removes only this component after 0.2
 * seconds, so the sweep repeats until then.
 */
using UnityEngine;

[System.Serializable]
public class Find_tag_and_destroy_it : MonoBehaviour {

public string TagName;

	public virtual void  Update (){
	
		GameObject[] gos;
		gos = GameObject.FindGameObjectsWithTag(TagName); 
		foreach (GameObject taggedObject in gos) 
		DestroyObject(taggedObject);
		Destroy(this, 0.2f); 
	}

	public virtual void Main (){}
}
