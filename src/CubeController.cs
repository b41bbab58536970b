using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
/// <summary>
/// Moves the cube on a grid by easing it toward the target transform, and uses rays in four flat
/// directions and one downward to stop at walls, round, fall and land.
/// </summary>
public class CubeController : MonoBehaviour {
    public Transform cubeTransform;
    public Transform target;
    public Material cubeColor; 
    
    public float speed;
    private float startTime;
    private float journeyLength;
    //keeps if in a jumping state
    private bool jumping;
    //keeps what direction jump is called, turns into an integer.
    private int jumpDirection;
    // keeps track if the player has jumped, yet checks after the playre has reset into the jumping position, if so its false.
    private bool movedDirection;
    //keeps track of rounding state, not falling but rounding.
    private bool rounding;
    // keeps track of falling state
    private bool falling;
    // these are articles of code that help a cube controller check its surrounding colliders.
    private int raycastDistance;
    /// <summary>
    /// The downward hits are refreshed in FixedUpdate and the four flat hits in Update, so a move
    /// command reads whatever the most recent frame recorded.
    /// </summary>
    private RaycastHit farHit;
    private RaycastHit closeHit;
    private RaycastHit forwardHit;
    private RaycastHit backwardHit;
    private RaycastHit leftHit;
    private RaycastHit rightHit;
    
    //Easteregg Disco, keeps track if easteregg is active, and stores colour green and blue to be changed, and red has a default value of 255 because all code always sets it to 0 in the code, so the disco could not start.
    public bool disco;
    /// <summary>
    /// Starts at 255 so the first disco branch, red 255 and blue 0, can match and begin the colour
    /// cycle.
    /// </summary>
    private float red = 255;
    private float green;
    private float blue;
    //how fast colours change during the easteregg.
    private int discoSpeed = 200;
    // reference to the transmission manager, is set in start function by code.
    public GameObject transmissionLibrary;

    private void Awake() {
        //sets the cubeTransform to the cubes' transform.
        cubeTransform = gameObject.transform;
        //set target postion to the players own position to not automatically animate towards origon.
        target = gameObject.transform;
    }

    // Start is called before the first frame update
    void Start() {
        //finds the target gameObject and sets all required variables, however GameManager may put it in the wrong position if the target spawns after player.
        target = GameObject.FindGameObjectWithTag("Target").transform;
        startTime = Time.time;
        // Every move keeps startTime and journeyLength together so that distCovered /
        // journeyLength runs from 0 upward, and the Lerp reaches the target once it passes 1.
        journeyLength = Vector3.Distance(cubeTransform.position, target.position);

        transmissionLibrary = GameObject.Find("TransmissionManager");
    }

    // checks if close usually but not exclusively because close collider is NULL, if so does not rotate, checks if far if not null rounds and falls.
    void Update() {
        Debug.Log("CUBE CREATED");
        // closeHit reaches only 0.51 units down, so this branch runs only while the cube rests on
        // something and the far ray has not reached a deathFall.
        if(closeHit.collider != null && farHit.collider.tag != "deathFall" && cubeTransform.position != target.position ){
            float distCovered = (Time.time - startTime) * speed;
            // The Lerp starts from the cube's current position and not its start, so the cube
            // closes in faster than linear: at speed 2 over 4 units, half a second gives a
            // fraction of 0.25 of the remaining gap.
            float fracJourney= distCovered / journeyLength;
            transform.position = Vector3.Lerp(cubeTransform.position, target.position, fracJourney);
        }
        // With nothing directly below but solid ground further down, the cube first snaps to whole
        // coordinates, then drops one unit per step.
        if(closeHit.collider == null && farHit.collider != null && farHit.collider.tag != "deathFall" && jumping == false) {
            //sets rounding to true bool to keep track of state.
            if(rounding == false) {
                Round();
            }
            float distCovered = (Time.time - startTime) * speed;
            float fracJourney= distCovered / journeyLength;
            transform.position = Vector3.Lerp(cubeTransform.position, target.position, fracJourney);
            //as soon as it reaches floor, claims it has fallen to the respective square and falls.
            if(cubeTransform.position == target.position) {
                falling = true;
                Fall(1);
            }            
        } 
        //animates the cube as towards target so all jumps to players preset target which technically does not move however do for the animation after it returns to the ground land in from of player.
        if(jumping == true) {
            // Jumping is done in two legs: up one unit, then one sideways step in jumpDirection
            // while the height stays the same.
            if(cubeTransform.position.x != target.position.x || cubeTransform.position.y != target.position.y || cubeTransform.position.z != target.position.z) {
                float distCovered = (Time.time - startTime) * speed;
                float fracJourney= distCovered / journeyLength;
                transform.position = Vector3.Lerp(cubeTransform.position, target.position, fracJourney);
            }
            //as soon as it reaches the archived position then is checks the input from player for which direction is being jumped into, if none pressed , no movement, however the player must still press of the edge of the circle anyway.
            if(cubeTransform.position.y == target.position.y && movedDirection == false) {
                //list of directions and movements including jump forward for each direction which assisgn the jump to that position in code.
                switch (jumpDirection) {
                    case 1:
                        JumpForward();                        
                        break;
                    case 2:
                        JumpRight();
                        break;
                    case 3:
                        JumpBackwards();                        
                        break;
                    case 4:
                        JumpLeft();                        
                        break;
                }
            }
            //after it has reach negative position being jumped back down, bool changes for a second to designate a state on land, if there is ground it lands there, if not it falls.
            if(cubeTransform.position == target.position && movedDirection == true) {
                // Ends the jump only when there is ground within 0.51 units; otherwise it drops a
                // unit and tests again on a later frame.
                if(closeHit.collider != null) {
                    jumping = false;
                } else {
                    Fall(1);
                }
            }

        } 
        //lerp to position while falling.
        if(falling == true) {
            float distCovered = (Time.time - startTime) * speed;
            float fracJourney= distCovered / journeyLength;
            transform.position = Vector3.Lerp(cubeTransform.position, target.position, fracJourney);
            //as soon as it reaches fallen position, it sets rounding and falling to false in case it has fallen of the playable space.
            if(cubeTransform.position == target.position) {
                rounding = false;
                falling = false;
            }
        }
        //sets gravity to true on the player rigidBody as soon as Rigidbody is set to dead zone. Could be a collider so the player does not have to physically touch the death plane.
        if(farHit.collider != null && farHit.collider.tag == "deathFall") {
            jumping = false;
            cubeTransform.GetComponent<Rigidbody>().useGravity = true;

        }
        //checks disco state has been activated, and then shifts through colors, note cant go through more than 2 RGBs or the disco will repeastdly toggle between these 2, which was a stranger behaviour but and easteregg of its own.
        if(disco == true) {
            Debug.Log("DISCO------------");
            // Steps around the hue wheel one channel at a time: green up, red down, blue up, green
            // down, red up, blue down. Each is clamped to 0..255 so the exact equality checks can
            // match the next state.
            if(red == 255 && green < 255 && blue == 0) {
                // At discoSpeed 200 a channel needs about 1.3 seconds to cross from 0 to 255.
                green += Time.deltaTime * discoSpeed;
                if(green > 255) {
                    green = 255;
                }
            } else if(red > 0 && green == 255) {
                red -= Time.deltaTime * discoSpeed;
                if(red < 0) {
                    red = 0;
                }
            } else if(green == 255 && blue < 255) {
                blue += Time.deltaTime * discoSpeed;
                if(blue > 255) {
                    blue = 255;
                }
            } else if(blue == 255 && green > 0) {
                green -= Time.deltaTime * discoSpeed;
                if(green < 0) {
                    green = 0;
                }
            } else if(blue == 255 && red < 255) {
                red += Time.deltaTime * discoSpeed;
                if(red > 255) {
                    red = 255;
                }
            } else if(red == 255 && blue > 0) {
                blue -= Time.deltaTime * discoSpeed;
                if(blue < 0) {
                    blue = 0;
                }
            }
                
            
            SetColorRBG(red, green, blue);
        }

        //sets the castsByMeDirections.
        Physics.Raycast(transform.position, Vector3.forward, out forwardHit);
        Debug.DrawRay(transform.position, new Vector3(0,0,raycastDistance+0.51f), Color.white);
        Physics.Raycast(transform.position, Vector3.back, out backwardHit);
        Debug.DrawRay(transform.position, new Vector3(0,0,-(raycastDistance+0.51f)), Color.cyan);
        Physics.Raycast(transform.position, Vector3.left, out leftHit);
        Debug.DrawRay(transform.position, new Vector3(-(raycastDistance+0.51f),0,0), Color.magenta);
        Physics.Raycast(transform.position, Vector3.right, out rightHit);
        Debug.DrawRay(transform.position, new Vector3((raycastDistance+0.51f),0,0), Color.yellow);


    }
    
    //casts the downward rays in fixedUpdate, which helped with falling.
    void FixedUpdate()
    {
        // 0.51 reaches just past the cube's half height of 0.5, so closeHit is set only when the
        // cube is standing on a surface.
        Physics.Raycast(transform.position, -Vector3.up, out closeHit, 0.51f);   
        Debug.DrawRay(transform.position, new Vector3(0,-0.51f,0), Color.green);
        Physics.Raycast(transform.position, -Vector3.up, out farHit);  
        Debug.DrawRay(transform.position, new Vector3(0,-1.51f,0), Color.red);  
    }
    //for all cube movement, checks if the counterpart raycast is not colliding with anything, rounds to the direction and assigns animation direction. Important, for all below movement, the player should never be able to move into thin air.
    public void Forward(int amount) {        
        raycastDistance = amount;
        Debug.Log(forwardHit.distance);
        if(forwardHit.collider != null && forwardHit.collider.tag != "finishTrigger" && amount > forwardHit.distance){
            // A hit 3.5 away with amount 5 gives (int)(3.0) = 3, so the cube's centre stops half a
            // unit short of the wall face.
            amount = (int)(forwardHit.distance - 0.5f);
        }
        startTime = Time.time;
        target.position = new Vector3(cubeTransform.position.x, cubeTransform.position.y, cubeTransform.position.z+amount);
        journeyLength = Vector3.Distance(cubeTransform.position, target.position);
    }

    public void Left(int amount) {
        raycastDistance = amount;
        Debug.Log(leftHit.distance);
        if(leftHit.collider != null && leftHit.collider.tag != "finishTrigger" && amount > leftHit.distance){
            amount = (int)(leftHit.distance - 0.5f);
        }
        startTime = Time.time;
        target.position = new Vector3(cubeTransform.position.x - amount, cubeTransform.position.y, cubeTransform.position.z);
        journeyLength = Vector3.Distance(cubeTransform.position, target.position);
    }
    public void Right(int amount) {
        raycastDistance = amount;
        Debug.Log(rightHit.distance);
        if(rightHit.collider != null && rightHit.collider.tag != "finishTrigger" && amount > rightHit.distance){
            amount = (int)(rightHit.distance - 0.5f);
        }
        startTime = Time.time;
        target.position = new Vector3(cubeTransform.position.x + amount, cubeTransform.position.y, cubeTransform.position.z);
        journeyLength = Vector3.Distance(cubeTransform.position, target.position);
    }
    public void Backwards(int amount) {
        raycastDistance = amount;
        Debug.Log(backwardHit.distance);
        if(backwardHit.collider != null && backwardHit.collider.tag != "finishTrigger" && amount > backwardHit.distance){
            amount = (int)(backwardHit.distance - 0.5f);
        }
        startTime = Time.time;
        target.position = new Vector3(cubeTransform.position.x, cubeTransform.position.y, cubeTransform.position.z-amount);
        journeyLength = Vector3.Distance(cubeTransform.position, target.position);
    }
    
    //lerps back to ground level ending fall.
    
    public void Fall(int amount) {    
        // amount is not used; a fall always drops exactly one unit.
        startTime = Time.time;
        target.position = new Vector3(cubeTransform.position.x, cubeTransform.position.y-1, cubeTransform.position.z);
        journeyLength = Vector3.Distance(cubeTransform.position, target.position);
    }
    //rounds to a whole number so its not in the middle of two collider, for things like input.
    public void Round() {
        rounding = true;
        startTime = Time.time;
        // Rounds each axis to the nearest integer, for example 2.6 to 3, so later ray tests start
        // from a grid cell centre.
        target.position = new Vector3(Mathf.RoundToInt(cubeTransform.position.x), Mathf.RoundToInt(cubeTransform.position.y), Mathf.RoundToInt(cubeTransform.position.z));
        journeyLength = Vector3.Distance(cubeTransform.position, target.position);
    }
    //handles the sideways part of a jump, one step in the direction unless something blocks it closer than that.
    public void JumpForward() {
        // One unit sideways, or none when a blocking collider is less than one unit away.
        int forwardOut = 1;
        Debug.Log(forwardHit.distance);
        if(forwardHit.collider != null && forwardHit.collider.tag != "finishTrigger" && forwardOut > forwardHit.distance){
            forwardOut = 0;
        }
        startTime = Time.time;
        target.position = new Vector3(cubeTransform.position.x, cubeTransform.position.y, cubeTransform.position.z+forwardOut);
        journeyLength = Vector3.Distance(cubeTransform.position, target.position);
        movedDirection = true;
    }

    public void JumpLeft() {
        int leftOut = 1;
        Debug.Log(leftHit.distance);
        if(leftHit.collider != null && leftHit.collider.tag != "finishTrigger" && leftOut > leftHit.distance){
            leftOut = 0;
        }
        startTime = Time.time;
        target.position = new Vector3(cubeTransform.position.x - leftOut, cubeTransform.position.y, cubeTransform.position.z);
        journeyLength = Vector3.Distance(cubeTransform.position, target.position);
        movedDirection = true;
    }
    public void JumpRight() {
        int rightOut = 1;
        Debug.Log(rightHit.distance);
        if(rightHit.collider != null && rightHit.collider.tag != "finishTrigger" && rightOut > rightHit.distance){
            rightOut = 0;
        }
        startTime = Time.time;
        target.position = new Vector3(cubeTransform.position.x + rightOut, cubeTransform.position.y, cubeTransform.position.z);
        journeyLength = Vector3.Distance(cubeTransform.position, target.position);
        movedDirection = true;
    }
    public void JumpBackwards() {
        int backwardOut = 1;
        Debug.Log(backwardHit.distance);
        if(backwardHit.collider != null && backwardHit.collider.tag != "finishTrigger" && backwardOut > backwardHit.distance){
            backwardOut = 0;
        }
        startTime = Time.time;
        target.position = new Vector3(cubeTransform.position.x, cubeTransform.position.y, cubeTransform.position.z- backwardOut);
        journeyLength = Vector3.Distance(cubeTransform.position, target.position);
        movedDirection = true;
    }
    //sets jumping, and jumping direction based on input, however if player does not move into the direction it pops into.
    public void Jump(string direction) {
        // Sets up only the upward leg; the sideways leg is picked in Update once the cube reaches
        // the raised height.
        jumping = true;
        movedDirection = false;
        startTime = Time.time;
        target.position = new Vector3(cubeTransform.position.x, cubeTransform.position.y + 1, cubeTransform.position.z);
        journeyLength = Vector3.Distance(cubeTransform.position, target.position);
        switch (direction)
        {
            case "forward":
                jumpDirection = 1;
                break;
            case "right":
                jumpDirection = 2;
                break;
            case "backward":
                jumpDirection = 3;
                break;
            case "left":
                jumpDirection = 4;
                break;
            default:
                // Any other text leaves jumpDirection at 0, so the cube rises and moves no further
                // sideways.
                jumpDirection = 0;
                break;
        }

    }
    //set color using keycodes if typed correct.
    public void SetColor(string color) {
        Debug.Log(color);
        switch(color) {
            case "red":
                // Writes to the shared material, so every renderer using that material changes
                // colour as well.
                cubeColor.color = new Color32(220,60,60,255);
                // A known colour counts as a correct input; anything else calls ErrorInput and
                // leaves the colour as it is.
                transmissionLibrary.GetComponent<TransmissionLibrary>().CorrectInput();
                break;
            case "blue":
                cubeColor.color = new Color32(60,114,219,255);
                transmissionLibrary.GetComponent<TransmissionLibrary>().CorrectInput();
                break;
            case "yellow":
                cubeColor.color = new Color32(219,189,60,255);
                transmissionLibrary.GetComponent<TransmissionLibrary>().CorrectInput();
                break;
            case "orange":
                cubeColor.color = new Color32(219,122,60,255);
                transmissionLibrary.GetComponent<TransmissionLibrary>().CorrectInput();
                break;
            case "purple":
                cubeColor.color = new Color32(131,60,219,255);
                transmissionLibrary.GetComponent<TransmissionLibrary>().CorrectInput();
                break;
            case "green":
                cubeColor.color = new Color32(92,219,60,255);
                transmissionLibrary.GetComponent<TransmissionLibrary>().CorrectInput();
                break;
            default:
                transmissionLibrary.GetComponent<TransmissionLibrary>().ErrorInput();
                break;
            
        }
    }
    //sets the color of the RGB if numbers put in are correct.
    public void SetColorRBG(float r, float g, float b) {
        // Values outside 0..255 are ignored rather than wrapped by the byte cast.
        if(r >= 0 && r <=255 && g >= 0 && g <=255 && b >= 0 && b <= 255) {
            cubeColor.color = new Color32((byte)r, (byte)g, (byte)b, 255);    
        }    
    }
}
