/*
 * Offsets FPS_Hand_Gun from this object's starting local position by mouse movement and eases it
 * toward that point each frame.
 */
using UnityEngine;

[System.Serializable]
public class Gun_Sway : MonoBehaviour {
	
    public float MovementSpeed = 1;
    public float MovementAmount = 1;
 public GameObject FPS_Hand_Gun;
    private float MovementX;
    private float MovementY;
    private Vector3 NewGunPosition;
    private Vector3 DefaultPosition;
   
    public virtual void  Start () {
        DefaultPosition = transform.localPosition;
    }
   
    public virtual void  Update () {
        // Input is scaled by frame time, so at 60 fps a Mouse X of 3 with MovementAmount 1 gives
        // an offset of 0.05.
        MovementX = Input.GetAxis("Mouse X") * Time.deltaTime * MovementAmount;
        MovementY = Input.GetAxis("Mouse Y") * Time.deltaTime * MovementAmount;
       
        NewGunPosition = new Vector3(DefaultPosition.x+MovementX,DefaultPosition.y+MovementY,DefaultPosition.z);
        // Lerp covers MovementSpeed*deltaTime of the gap each frame, so the gun drifts back to
        // DefaultPosition when the mouse stops.
        FPS_Hand_Gun.transform.localPosition = Vector3.Lerp(FPS_Hand_Gun.transform.localPosition,NewGunPosition,MovementSpeed * Time.deltaTime);
    }
	
	public virtual void Main (){}
}
