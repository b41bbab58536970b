/*
 * Keeps the camera at one of four diagonal corners around the player and turns it to face that
 * corner's view. Each frame it looks up the player by tag, computes all four corner points, and
 * moves toward the one chosen by cameraDirection. Comma and period cycle that choice.
 * positionChanged marks a switch in progress: while it is set, the camera glides toward the new
 * corner, and after that it snaps to the corner every frame so it follows the player rigidly.
 */
using UnityEngine;

public class CameraController : MonoBehaviour
{
    public Transform player;
    public Transform cameraTransform;
    public float speed;
    /// <summary>
    /// Corner targets, each offset 8.5 on both x and z from the player at the camera's own height;
    /// rebuilt every frame.
    /// </summary>
    private Vector3 position0;
    private Vector3 position1;
    private Vector3 position2;
    private Vector3 position3;
    
    //if cameraDirection == 0, camera faces northEast and will move to PlayerPosition + 8.5 if == 1 then northWest, if 2 then southWest, if 3 then southEast
    private int cameraDirection = 2;
    //same as other cubeControllers but bool for if the camera is moving
    private bool positionChanged;

    // Start is called before the first frame update
    void Start()
    {
        // Update repeats this lookup, so the camera follows the new player instance after
        // GameManager destroys and respawns it.
        player = GameObject.FindGameObjectWithTag("Player").transform;
    }

    // Update is called once per frame
    void Update()
    {
        player = GameObject.FindGameObjectWithTag("Player").transform;
        // For example, with the player at (2, 0, 3), position0 is (10.5, y, 11.5) and position2 is
        // (-6.5, y, -5.5).
        position0 = new Vector3(player.position.x + 8.5f, gameObject.transform.position.y, player.position.z + 8.5f);
        
        
        position1 = new Vector3(player.position.x + 8.5f, gameObject.transform.position.y, player.position.z - 8.5f);
        position2 = new Vector3(player.position.x - 8.5f, gameObject.transform.position.y, player.position.z - 8.5f);
        position3 = new Vector3(player.position.x - 8.5f, gameObject.transform.position.y, player.position.z + 8.5f);
        
        //checks what direction camera is looking, movement and sets rotation to were it should look.
        switch (cameraDirection) {
            case 0:
                // Vector3 inequality in Unity is approximate, so the glide ends once the camera is
                // within a tiny distance of the corner.
                if(gameObject.transform.position != position0 && positionChanged == true) {
                        // The factor is Time.deltaTime * speed, so each frame covers that fraction
                        // of the remaining gap. With deltaTime 0.02 and speed 5, the camera closes
                        // 10% per frame and slows as it nears the corner. Lerp clamps the factor
                        // at 1, so a large value jumps straight there.
                        gameObject.transform.position = Vector3.Lerp(
                        gameObject.transform.position, 
                        position0,
                        Time.deltaTime * speed
                    );
                } else {
                    // Reached when the glide finishes or no switch is pending. Snapping here keeps
                    // the camera locked to the player between switches.
                    gameObject.transform.position = position0;
                    positionChanged = false;
                }
                // Rotation always eases toward this direction's fixed yaw at the same rate, even
                // after the position has snapped.
                if(cameraTransform.rotation != Quaternion.Euler(45, -135, 0))
                {
                    cameraTransform.rotation = Quaternion.Lerp(cameraTransform.rotation, Quaternion.Euler(45, -135, 0), Time.deltaTime * speed);
                }
                break;

            case 1:
            if(gameObject.transform.position != position1 && positionChanged == true) {
                    gameObject.transform.position = Vector3.Lerp(
                    gameObject.transform.position, 
                    position1,
                    Time.deltaTime * speed
                );
            } else {
                gameObject.transform.position = position1;
                positionChanged = false;
            }
            if(cameraTransform.rotation != Quaternion.Euler(45, -45, 0))
            {
                cameraTransform.rotation = Quaternion.Lerp(cameraTransform.rotation, Quaternion.Euler(45, -45, 0), Time.deltaTime * speed);
            }
            break;

            case 2:
            if(gameObject.transform.position != position2 && positionChanged == true) {
                    gameObject.transform.position = Vector3.Lerp(
                    gameObject.transform.position, 
                    position2,
                    Time.deltaTime * speed
                );
            } else {
                gameObject.transform.position = position2;
                positionChanged = false;
            }
            if(cameraTransform.rotation != Quaternion.Euler(45, 45, 0))
            {
                cameraTransform.rotation = Quaternion.Lerp(cameraTransform.rotation, Quaternion.Euler(45, 45, 0), Time.deltaTime * speed);
            }
            break;

            case 3:
            if(gameObject.transform.position != position3 && positionChanged == true) {
                    gameObject.transform.position = Vector3.Lerp(
                    gameObject.transform.position, 
                    position3,
                    Time.deltaTime * speed
                );
            } else {
                gameObject.transform.position = position3;
                positionChanged = false;
            }
            if(cameraTransform.rotation != Quaternion.Euler(45, 135, 0))
            {
                cameraTransform.rotation = Quaternion.Lerp(cameraTransform.rotation, Quaternion.Euler(45, 135, 0), Time.deltaTime * speed);
            }
            break;
        }
        // allows rotation of player and camera for input.
        if(Input.GetKeyDown(",") == true) {
            positionChanged = true;
            // Comma steps forward through 0..3 and wraps from 3 back to 0.
            if (cameraDirection < 3){
                cameraDirection++;
            } else {
                cameraDirection = 0;
            }
        }
        if(Input.GetKeyDown(".") == true) {
            positionChanged = true;
            // Period steps backward and wraps from 0 back to 3. Both keys are read after the
            // switch, so the new corner takes effect on the next frame.
            if (cameraDirection > 0){
                cameraDirection--;
            } else {
                cameraDirection = 3;
            }
        }
    }
}
