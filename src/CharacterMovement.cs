using UnityEngine;

/* This file is used for manipulation of character(Dog) in Endless runner.
 *   
 * This script uses CharacterController to move the character.
 * Horizontal movement follows the static horizontal value.
 * And for vertical movement the static jump flag makes the character jump once.
 * 
 */
public class CharacterMovement : MonoBehaviour
{
    public static float horizontal;
    public static bool jump;
    public float speed = 1.0f;
    public float jumpSpeed = 8.0f;
    public float gravity = 20.0f;
    private Vector3 moveDirection = Vector3.zero;
    void Update(){
        CharacterController controller = GetComponent<CharacterController>();
        // Input is read only while grounded, so the direction is held in the air.
        if (controller.isGrounded) {
            moveDirection = new Vector3(horizontal, 0, 0);
            // horizontal is treated as local X and turned into world space.
            moveDirection = transform.TransformDirection(moveDirection);
            moveDirection *= speed;
			if(jump)
            {
                moveDirection.y = jumpSpeed;
				// The jump flag is consumed only on the ground, so a jump requested in the air
				// fires on landing.
				jump =false;
            }
        }
            // Gravity is applied every frame, also on the ground, keeping the controller pressed
            // down so isGrounded stays true.
            moveDirection.y -= gravity * Time.deltaTime;
            controller.Move(moveDirection * Time.deltaTime);
    }
}
