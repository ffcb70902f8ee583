/*
 * Moves and turns the camera from touch drags: for each moving touch, the vertical delta slides it
 * along z and the horizontal delta turns it about y, both held within inspector limits.
 */
using UnityEngine;

public class RotatesCamera : MonoBehaviour {
    public float cameraLeft = 0.9f, cameraRight = 1.4f;
    public float rotateLeft = 165, rotateRight = 190;
    void Update()
    {
        if (Input.touchCount > 0) {
            for (int i = 0; i < Input.touchCount; i++) {
                Vector2 touchDeltaP = Input.GetTouch(i).deltaPosition;
                if (Input.GetTouch(i).phase == TouchPhase.Moved) {
                    RightLeft(touchDeltaP.y);
                    RotateRightLeft(touchDeltaP.x);
                }
            }
        }
    }
    void RightLeft(float _transform)
    {
        // Dragging up 20 pixels lowers z by 0.2, and the result is clamped to
        // cameraLeft–cameraRight.
        transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z - _transform*0.01f);
        if (transform.position.z < cameraLeft) {
            transform.position = new Vector3(transform.position.x, transform.position.y, cameraLeft);
        }else if(transform.position.z > cameraRight){
            transform.position = new Vector3(transform.position.x, transform.position.y, cameraRight);
        }
        Debug.Log(transform.position.x);
    }
    void RotateRightLeft(float _transform)
    {
        transform.Rotate(0, _transform * 0.1f, 0);
        // eulerAngles.y reads back in the 0–360 range, so the 165–190 clamp works for a camera
        // facing backwards; writing eulerAngles also zeroes any x and z tilt.
        if (transform.eulerAngles.y < rotateLeft) {
            transform.eulerAngles = new Vector3(0, rotateLeft, 0);
        }
        if (transform.eulerAngles.y > rotateRight) {
            transform.eulerAngles = new Vector3(0, rotateRight, 0);
        }
    }
}
