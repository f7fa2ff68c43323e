using UnityEngine;

public class PlayerController : MonoBehaviour
{
    GameManager gm;

    public GameObject front;    // Game object used to take input. Used as a Transform Reference
    Transform frontTransform;
    public GameObject right;    // Game object used to take input. Used as a Transform Reference
    Transform rightTransform;

    public float mouseSensitivity = 1;      // Mouse Sensitivity for camera angle and pitch
    public float speed = 1;                 // Walking and running speed
    public float gravity = -9.81f;          // Gravity
    public float climbSpeed = 10;           // Climbing Speed

    public GameObject cameraPosition;       // GameObject used as a reference position to rotate the camera around the character
    Transform camTransform;

    CharacterController charCon;            // Character Controller component, used to move the player
    Transform playerTransform;              // Transform of the Player    

    public float jumpForce = 10;            // Force of a full jump
    public float axisAdjust = 0.7f;         // Adjustments of the player axis input
    public float timePowerUpScale = 0.5f;   // Time scale on Time power ups
    public float timePowerUpDuration = 5f;  // duration of Time power ups

    // Model Stuff
    public GameObject model;                // Model of the character (Animation)
    private Animator anim;                  // Animator of the character
    
    // Key items
    GameObject key;
    GameObject key1;
    GameObject key2;

    int onKey;          // Amount of keys placed on the noticeboard
    float jumpSpeed;    // Current vertical jump speed
    int jumpState;      // Current state of jumping
    float timePupTimer; // Amount of time left on a Time Power Up
    int keyCount;       // The amount of keys currently held
    int gates;          // The amount of gates the player has unlocked
    
    public bool climbingPossible;   // Whether the player is in a climbing area
    // Start is called before the first frame update
    void Start()
    {
        gm = GameObject.FindWithTag ("GameController").GetComponent (typeof(GameManager)) as GameManager;
        anim = model.GetComponent (typeof(Animator)) as Animator;
        charCon = GetComponent<CharacterController> ();
        playerTransform = GetComponent<Transform> ();
        frontTransform = front.GetComponent (typeof(Transform)) as Transform;
        rightTransform = right.GetComponent (typeof(Transform)) as Transform;
        camTransform = cameraPosition.GetComponent (typeof(Transform)) as Transform;

        // Hides the three HUD key icons at start. Each tag must exist in the scene, or SetActive
        // below fails.
        key = GameObject.FindGameObjectWithTag ("HUDKey1");
        key1 = GameObject.FindGameObjectWithTag ("HUDKey2");
        key2 = GameObject.FindGameObjectWithTag ("HUDKey3");
        key.SetActive (false);
        key1.SetActive (false);
        key2.SetActive (false);
    }

    // Update is called once per frame
    void Update()
    {
        // Horizontal and vertical movement
        Vector3 vertV3 = frontTransform.position - playerTransform.position;
        Vector3 horiV3 = rightTransform.position - playerTransform.position;
        vertV3.Normalize ();
        horiV3.Normalize ();
        vertV3 *= speed * modAxis (Input.GetAxis ("Vertical"));
        horiV3 *= speed * modAxis (Input.GetAxis ("Horizontal"));
        Vector3 vel = vertV3 + horiV3;
        // Stops diagonal input from going faster: full forward plus full right would otherwise be
        // about 1.41 times speed.
        vel = Vector3.ClampMagnitude (vel, speed);
        // Vertical movement
        if (climbingPossible && Input.GetKey (KeyCode.Space)) {
            // Climbing adds a constant upward speed and skips the jump states, so jumpState and
            // jumpSpeed stay as they were.
            vel.y += climbSpeed;
        }
        else {
            // States: 0 grounded, 1 rising, 2 falling. Walking off an edge enters rising with
            // jumpSpeed 0, and the next frame switches to falling.
            switch (jumpState) {
                case 0: // GROUNDED
                    if (Input.GetKey (KeyCode.Space)) {
                        jumpState = 1;
                        jumpSpeed = jumpForce;
                        gm.playSound("jump", 0.5f);
                    }
                    else if (!charCon.isGrounded) {
                        jumpState = 1;
                    }
                    break;
                case 1: // RISING
                    // gravity is negative, so this lowers the upward speed each frame.
                    jumpSpeed += gravity * Time.deltaTime;
                    if (jumpSpeed <= 0) jumpState = 2;
                    break;
                case 2: // FALLING
                    jumpSpeed += gravity * Time.deltaTime;
                    if (charCon.isGrounded) {
                        jumpState = 0;
                        jumpSpeed = 0;
                    }
                    break;
            }
            // Vertical speed comes only from jumpSpeed, which stays 0 while grounded.
            vel.y += jumpSpeed;
        }
        // Skipped while paused, so mouse movement behind the pause menu does not turn the player
        // or move the camera.
        if (Time.timeScale > 0) {
            // Adjust relative camera position
            playerTransform.Rotate (new Vector3 (0, Input.GetAxis ("Mouse X") * mouseSensitivity ,0), Space.World);
            // Inverted and scaled by 0.1: moving the mouse up lowers the camera anchor.
            float my = Input.GetAxis ("Mouse Y") * mouseSensitivity * -0.1f;
            // Keeps the anchor height roughly between 0.75 and 3. Only movement further out is
            // blocked, so one step may overshoot slightly.
            if (((camTransform.localPosition.y < 0.75) && (my < 0)) || ((camTransform.localPosition.y > 3f) && (my > 0))) {
                my = 0;
            }
            camTransform.localPosition = camTransform.localPosition + new Vector3 (0, my, 0);
        }
        // Walk Animation
        if (vel.magnitude > 0) {
            anim.SetBool("walking", true);
        }
        else {
            anim.SetBool("walking", false);
        }
        // deltaTime is scaled, so the time power-up also slows the player.
        charCon.Move (vel * Time.deltaTime);

        // Decrements power up time
        if (Time.timeScale == timePowerUpScale) {
            if (timePupTimer <= 0) {
                timePupTimer = 0;
                Time.timeScale = 1;
            }
            else {
                timePupTimer -= Time.deltaTime;
            }
        }
    }

    /// <summary>
    /// Signed power curve that makes small inputs stronger. With axisAdjust 0.7, an input of 0.5
    /// gives about 0.62. Zero takes the else branch and stays 0.
    /// </summary>
    float modAxis (float val) {
        if (val > 0)
            val = (float)System.Math.Pow (val, axisAdjust);
        else {
            val = -val;
            val = -((float)System.Math.Pow (val, axisAdjust));
        }
        return val;
    }

    public void getTimePUp () {
        Time.timeScale = timePowerUpScale;
        // Stored in scaled seconds: 5 × 0.5 = 2.5, which drains at half speed and so lasts about 5
        // real seconds. Picking up another adds to the time left.
        timePupTimer += timePowerUpDuration * timePowerUpScale;
    }

    /// <summary>
    /// keyCount has no upper limit, but only three HUD icons exist, so onKey stops at 3.
    /// </summary>
    public void getKey () {
        keyCount++;
        gm.playSound("keyPickup");
        switch (onKey) {
            case 0:
                onKey++;
                key.SetActive(true);
                break;
            case 1:
                onKey++;
                key1.SetActive(true);
                break;
            case 2:
                onKey++;
                key2.SetActive(true);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Hides the most recently shown HUD icon. Each key used counts as one gate opened.
    /// </summary>
    public bool useKey () {
        if (keyCount > 0) {
            gm.playSound("useKey");
            keyCount--;
            switch (onKey) {
                case 1:
                    onKey--;
                    key.SetActive(false);
                    break;
                case 2:
                    onKey--;
                    key1.SetActive(false);
                    break;
                case 3:
                    onKey--;
                    key2.SetActive(false);
                    break;
                default:
                    break;
            }
            gates++;
            return true;
        }
        else {
            return false;
        }
    }

    public void climbEnter () {
        climbingPossible = true;
    }

    public void climbLeave () {
        climbingPossible = false;
    }

    /// <summary>
    /// Compares gates opened with the go-at objects currently in the scene. A level with no gates
    /// passes immediately.
    /// </summary>
    public bool finishedGates () {
        GameObject[] gos = GameObject.FindGameObjectsWithTag ("go-at");
        if (gos.Length <= gates) {
            return true;
        }
        else {
            return false;
        }
    }
}
