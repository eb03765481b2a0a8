/*
 * Drives the required CharacterController from the Horizontal and Vertical axes at the static
 * WalkSpeed, adding a run key, jumping and gravity.
 */
using UnityEngine;


[System.Serializable]
[RequireComponent(typeof(CharacterController))]
public class Player_Movement : MonoBehaviour {
   
   public float Speed = 8.0f;
   public float AddedSpeedToRun = 3;
   [System.NonSerialized]
   public static int WalkSpeed = 8;
   public float jumpSpeed = 8.0f;
   public float gravity = 20.0f;
    private Vector3 moveDirection = Vector3.zero;
    private bool grounded;

    //start
    public virtual void  Main (){WalkSpeed = (int)Speed;}

        //update
        public virtual void  Update (){

        if (Input.GetKeyDown("f")){
            // Pressing f adds AddedSpeedToRun and releasing it takes it away; the int cast
            // truncates, so 8 becomes 11 and returns to 8.
            WalkSpeed = (int)(WalkSpeed + AddedSpeedToRun);
            }


        if (Input.GetKeyUp("f")){
            WalkSpeed = (int)(WalkSpeed - AddedSpeedToRun);
            
        }

        // grounded comes from the previous frame's Move, so steering and jumping only work after
        // touching ground; in the air the last direction is kept.
        if (grounded) {
            // We are grounded, so recalculate movedirection directly from axes
            moveDirection = new Vector3(Input.GetAxis("Horizontal"), 0, Input.GetAxis("Vertical"));
            moveDirection = transform.TransformDirection(moveDirection);
            // The axes range from -1 to 1, so full forward at WalkSpeed 8 gives 8 units per
            // second.
            moveDirection *= WalkSpeed;
            
            if (Input.GetButtonDown ("Jump")) {
                moveDirection.y = jumpSpeed;
            }
        }
        
        // Apply gravity
        moveDirection.y -= gravity * Time.deltaTime;
        
        // Move the controller
        CharacterController controller = (CharacterController)GetComponent(typeof(CharacterController));
         CollisionFlags flags = controller.Move(moveDirection * Time.deltaTime);
        // CollidedBelow is tested as a bit because Move can report several collision sides at
        // once.
        grounded = (flags & CollisionFlags.CollidedBelow) != 0;
    }
}
