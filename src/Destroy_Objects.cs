/*
 * Destroys this object timeOut seconds after Awake, first detaching its children when
 * detachChildren is set so they stay in the scene.
 */
using UnityEngine;

[System.Serializable]
public class Destroy_Objects : MonoBehaviour {

    public float timeOut = 0.1f;
    public bool detachChildren = false;
    
    public virtual void  Awake (){
    Invoke("DestroyNow", timeOut);
    }
   
    public virtual void  DestroyNow(){
    if (detachChildren) {
    transform.DetachChildren();
    }
    Destroy(gameObject);
    }
	
	public virtual void Main (){}
}
