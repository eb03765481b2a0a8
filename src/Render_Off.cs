/*
 * Main hides this object's renderer, then removes this component.
 */
using UnityEngine;

[System.Serializable]
public class Render_Off : MonoBehaviour {
	
	public virtual void Main () {renderer.enabled = false; Destroy(this);}
}
