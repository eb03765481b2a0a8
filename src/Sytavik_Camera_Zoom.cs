using UnityEngine;

[System.Serializable]
public class Sytavik_Camera_Zoom : MonoBehaviour {
 
//  Public FOV variables
public int ZoomIn = 40;
	public int ZoomOut = 60;
	public float Smooth = 8;
 
    private bool isZoomed = false;

    public virtual void  Update (){

   if( Input.GetButtonDown("Fire2"))
   {
      // The press and the release both flip isZoomed, so zoom lasts only while Fire2 is held.
      isZoomed = ! isZoomed;
      
      //	ASSIGN CROSSHAIR TO HOLD 
		GameObject[] CrosshairHold;
		CrosshairHold = GameObject.FindGameObjectsWithTag("Crosshair");
		foreach (GameObject Crosshair in CrosshairHold )
		((Behaviour)Crosshair.GetComponent("GUITexture")).enabled = true;
   }
   
   if(isZoomed){
   //	 Determine if isZoomed is true or false 
   camera.fieldOfView = Mathf.Lerp(camera.fieldOfView, ZoomIn, Time.deltaTime * Smooth);
   }
   
   if( Input.GetButtonUp("Fire2"))
   {
      isZoomed = ! isZoomed;
    //	ASSIGN CROSSHAIR TO HOLD 
		GameObject[] CrosshairHold02;
		CrosshairHold02 = GameObject.FindGameObjectsWithTag("Crosshair");
		foreach (GameObject Crosshair in CrosshairHold02 )
		((Behaviour)Crosshair.GetComponent("GUITexture")).enabled = false;
   }
   
   if(!isZoomed){//Determine if isZoomed is true or false  
   camera.fieldOfView = Mathf.Lerp(camera.fieldOfView, ZoomOut, Time.deltaTime * Smooth);
   }
   
 }
	
	public virtual void Main (){}
}
