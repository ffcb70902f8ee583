/*
 * Moves a CharacterController each physics step under gravity that accumulates while airborne,
 * jumping when grounded and either the Jump button is held or a Jump message has set nJump.
 */
using UnityEngine;
 
[RequireComponent(typeof(CharacterController))]
public class FPSWalker : MonoBehaviour
{
     private bool grounded = false;
     public bool nJump = false;
     public float speed = 6.0f, jumpSpeed = 8.0f, gravity = 20.0f;
     private Vector3 moveDirection = Vector3.zero;
     
     void Jump()
     {
     	nJump=true;
     }
     
     void FixedUpdate()
     {
         
         // grounded reflects the previous step's Move flags, so an nJump set in the air stays
         // pending and fires on the first grounded step.
         if(grounded)
         {
              moveDirection.y = 0f;
              if (Input.GetButton ("Jump") || nJump)
              {
                      moveDirection.y = jumpSpeed;
                      nJump=false;
              }
            
         }
         moveDirection.y -= gravity * Time.deltaTime;
         
         CharacterController controller =
                  (CharacterController) GetComponent (typeof(CharacterController));
         var flags = controller.Move(moveDirection * Time.deltaTime);
 
         grounded = (flags & CollisionFlags.CollidedBelow) != 0;
     }
}
