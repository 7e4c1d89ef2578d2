/*
 * Moves the player car between stops at x = -6, -3, 0, 3 and 6 from touch input, and clamps it to
 * x within [-6, 6] every frame. A touch held on the lower three quarters of the screen steers
 * continuously toward the touched half. When the touch ends, a hold longer than delayTimer snaps
 * the car one lane over. A quick tap instead calls left() or right(), which set a target flag that
 * Update then drives toward at a fixed speed and snaps onto. The Pointer methods only resize the
 * on-screen buttons.
 */
using UnityEngine;

public class CarController : MonoBehaviour
{
    /// <summary>
    /// Units per second for the Translate calls: 20 while steering or moving lanes, 5 on release
    /// and 0 once a lane move lands.
    /// </summary>
    public static float carMoveSpeed = 50;
    /// <summary>
    /// Arms the release handling: each held-touch frame sets it and the first Ended frame clears
    /// it, so one release is handled once.
    /// </summary>
    public static bool endTouch = true;
    /// <summary>
    /// When false, Update ignores touches, but a lane move already started still runs until it
    /// lands.
    /// </summary>
    public static bool touchEnable = true;
    /// <summary>
    /// Clamped position from the latest Update; left() and right() read it to choose the target
    /// lane.
    /// </summary>
    private Vector3 position;
    public static int carLeftAnimation;
    public static int carRightAnimation;
    /// <summary>
    /// Counts down while a touch is held; below zero the hold counts as steering, and at release it
    /// tells a long hold from a tap.
    /// </summary>
    private float timer;
    private Animator animator;
    public bool rightMove;
    /// <summary>
    /// rightMove and leftMove keep a lane move running frame by frame; the posN flags record which
    /// band the car was in when the move began, which fixes where it stops.
    /// </summary>
    public bool pos1Right, pos2Right, pos3Right, pos4Right, pos5Right, leftMove, pos1Left, pos2Left, pos3Left, pos4Left, pos5Left;
    /// <summary>
    /// Set false when right() or left() starts a move and back to true when that move lands.
    /// </summary>
    public bool rightTap = true;
    public bool leftTap = true;
    public GameObject RightButton;
    public GameObject LeftButton;

    /// <summary>
    /// Hold threshold in seconds: a touch released before 0.05 s has passed counts as a tap.
    /// </summary>
    private float delayTimer = 0.05f;

    // Use this for initialization
    void Start()
    {
        // Statics keep their values across scene loads, so Start restores them for a fresh run.
        carMoveSpeed = 50;
        timer = delayTimer;
        animator = GetComponent<Animator>();
        touchEnable = true;
        endTouch = true;
    }

    // Update is called once per frame
    void Update()
    {
        // Clamping first means the steering checks and left()/right() all see x inside [-6, 6].
        position = transform.position;
        position.x = Mathf.Clamp(position.x, -6, 6);
        transform.position = position;

        if (position.x < -6f)
        {
            carMoveSpeed = 0;
        }
        if (position.x > 6f)
        {
            carMoveSpeed = 0;
        }
        // Only the first touch is read; the lane-move blocks further down run whether or not touch
        // is enabled.
        if (touchEnable)
        {
            // Holding a touch, moving or still, steers continuously and cancels any lane move in
            // progress with its target lane.
            if (((Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began) || (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Moved) || (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Stationary)))
            {
                rightMove = false;
                leftMove = false;
                pos1Right = pos2Right = pos3Right = pos4Right = pos5Right = false;
                pos1Left = pos2Left = pos3Left = pos4Left = pos5Left = false;

                // Decremented only on held frames, so its value shows how long this touch has
                // lasted since the last reset.
                timer -= Time.deltaTime;
                endTouch = true;
                carMoveSpeed = 20;
                Vector3 pos = Input.GetTouch(0).position;
                if (timer < 0)
                {
                    // Left half of the screen, top quarter excluded; on a 1080×1920 screen the
                    // touch needs x < 540 and y < 1440, with y measured from the bottom.
                    if (pos.x < Screen.width / 2 && pos.y < Screen.height - (Screen.height / 4))
                    {
                        animator.PlayInFixedTime("PlayerCarAnimationLeft");

                        // The bound check stops Translate from pushing past the edge; the next
                        // frame's clamp corrects any small overshoot.
                        if (position.x > -6)
                            transform.Translate(Vector3.left * carMoveSpeed * Time.smoothDeltaTime);
                    }
                    if (pos.x > Screen.width / 2 && pos.y < Screen.height - (Screen.height / 4))
                    {
                        animator.PlayInFixedTime("PlayerCarAnimationRight");

                        if (position.x < 6)
                            transform.Translate(Vector3.right * carMoveSpeed * Time.smoothDeltaTime);
                    }
                }

            }
            if (endTouch)
            {
                // Only the first Ended frame after a hold reaches this point, because endTouch is
                // cleared just below.
                if ((Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Ended))
                {
                    carMoveSpeed = 5;
                    endTouch = false;
                    Vector3 pos = Input.GetTouch(0).position;
                    if (pos.x < Screen.width / 2 && pos.y < Screen.height - (Screen.height / 4))
                    {
                        // A timer already below zero means the touch was a hold, so the car snaps
                        // one lane left at once; otherwise it was a tap and left() starts an
                        // animated move.
                        if (timer < 0f)
                        {
                            timer = delayTimer;
                            // Vector3.Lerp clamps t to [0, 1] and carMoveSpeed is 5, so each
                            // branch puts the car exactly on its target with y = 2. Bands are
                            // tested in order, so a boundary value such as -3.6 takes the first
                            // match. Example: x = 2 lies in [1.2, 3.6] and snaps to x = 0.
                            if (position.x >= -6 && position.x <= -3.6)
                            {
                                animator.PlayInFixedTime("PlayerCarAnimationLeft");
                                transform.position = Vector3.Lerp(transform.position, new Vector3(-6f, 2, 0), carMoveSpeed);
                            }
                            else if (position.x >= -3.6 && position.x <= -1.2)
                            {
                                animator.PlayInFixedTime("PlayerCarAnimationLeft");
                                transform.position = Vector3.Lerp(transform.position, new Vector3(-6f, 2, 0), carMoveSpeed);
                            }
                            else if (position.x >= -1.2 && position.x <= 1.2)
                            {
                                animator.PlayInFixedTime("PlayerCarAnimationLeft");
                                transform.position = Vector3.Lerp(transform.position, new Vector3(-3f, 2, 0), carMoveSpeed);
                            }
                            else if (position.x >= 1.2 && position.x <= 3.6)
                            {
                                animator.PlayInFixedTime("PlayerCarAnimationLeft");
                                transform.position = Vector3.Lerp(transform.position, new Vector3(0f, 2, 0), carMoveSpeed);
                            }
                            else if (position.x >= 3.6 && position.x <= 6)
                            {
                                animator.PlayInFixedTime("PlayerCarAnimationLeft");
                                transform.position = Vector3.Lerp(transform.position, new Vector3(3, 2, 0), carMoveSpeed);
                            }
                        }
                        else
                        {
                            // Resets the hold timer so the next touch measures its own duration.
                            timer = delayTimer;
                            left();

                        }

                    }

                    // Mirror of the left half: x = -2 lies in [-3.6, -1.2] and snaps to 0, and x
                    // in [1.2, 6] goes to 6.
                    if (pos.x > Screen.width / 2 && pos.y < Screen.height - (Screen.height / 4))
                    {
                        if (timer < 0f)
                        {
                            timer = delayTimer;
                            if (position.x >= -6 && position.x <= -3.6)
                            {
                                animator.PlayInFixedTime("PlayerCarAnimationRight");
                                transform.position = Vector3.Lerp(transform.position, new Vector3(-3f, 2, 0), carMoveSpeed);
                            }
                            else if (position.x >= -3.6 && position.x <= -1.2)
                            {
                                animator.PlayInFixedTime("PlayerCarAnimationRight");
                                transform.position = Vector3.Lerp(transform.position, new Vector3(0f, 2, 0), carMoveSpeed);
                            }
                            else if (position.x >= -1.2 && position.x <= 1.2)
                            {
                                animator.PlayInFixedTime("PlayerCarAnimationRight");
                                transform.position = Vector3.Lerp(transform.position, new Vector3(3, 2, 0), carMoveSpeed);
                            }
                            else if (position.x >= 1.2 && position.x <= 3.6)
                            {
                                animator.PlayInFixedTime("PlayerCarAnimationRight");
                                transform.position = Vector3.Lerp(transform.position, new Vector3(6f, 2, 0), carMoveSpeed);
                            }
                            else if (position.x >= 3.6 && position.x <= 6)
                            {
                                animator.PlayInFixedTime("PlayerCarAnimationRight");
                                transform.position = Vector3.Lerp(transform.position, new Vector3(6f, 2, 0), carMoveSpeed);
                            }
                            else
                            {
                                transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z);
                            }
                        }
                        else
                        {
                            timer = delayTimer;
                            right();

                        }
                    }
                }
            }
        }

        // Each frame of a right move, the car slides right at 20 units per second. Once x crosses
        // the threshold for the active flag, it snaps to that flag's stop and the move ends.
        // Example: from x = 0.01 with pos3Right set, the car advances about 0.33 per frame at 60
        // fps, and the first frame with x ≥ 2.7 lands at 3.01.
        if (rightMove)
        {
            animator.PlayInFixedTime("PlayerCarAnimationRight");
            carMoveSpeed = 20;
            // smoothDeltaTime is a smoothed frame time, so per-frame steps vary less than with
            // deltaTime.
            transform.Translate(Vector3.right * carMoveSpeed * Time.smoothDeltaTime);
            if (pos1Right)
            {
                // Each stop lies 0.01 past a lane centre and inside that lane's band; -3.01 is in
                // [-3.6, -1.2], so a later tap moves on from that lane.
                Vector3 lastPos = new Vector3(-3.01f, 2, 0);
                if (transform.position.x > -3.3f)
                {
                    rightMove = false;
                    pos1Right = false;
                    transform.position = lastPos;
                    carMoveSpeed = 0;
                    rightTap = true;
                }
            }
            if (pos2Right)
            {
                Vector3 lastPos = new Vector3(0.01f, 2, 0);
                if (transform.position.x >= -0.3f)
                {
                    rightMove = false;
                    pos2Right = false;
                    transform.position = lastPos;
                    carMoveSpeed = 0;
                    rightTap = true;
                }
            }
            if (pos3Right)
            {
                Vector3 lastPos = new Vector3(3.01f, 2, 0);
                if (transform.position.x >= 2.7f)
                {
                    rightMove = false;
                    pos3Right = false;
                    transform.position = lastPos;
                    carMoveSpeed = 0;
                    rightTap = true;
                }
            }
            // pos4Right and pos5Right share the stop 6.01, which the next clamp turns into 6.
            if (pos4Right)
            {
                Vector3 lastPos = new Vector3(6.01f, 2, 0);
                if (transform.position.x >= 5.7f)
                {
                    rightMove = false;
                    pos4Right = false;
                    transform.position = lastPos;
                    carMoveSpeed = 0;
                    rightTap = true;
                }
            }
            if (pos5Right)
            {
                Vector3 lastPos = new Vector3(6.01f, 2, 0);
                if (transform.position.x >= 5.7f)
                {
                    rightMove = false;
                    pos5Right = false;
                    transform.position = lastPos;
                    carMoveSpeed = 0;
                    rightTap = true;
                }
            }
        }

        // Left counterpart; from pos3Left onward the thresholds sit on the lane centres, so
        // pos4Left ends on the first frame with x < 0 and places the car at 0.01.
        if (leftMove)
        {
            animator.PlayInFixedTime("PlayerCarAnimationLeft");
            carMoveSpeed = 20;
            transform.Translate(Vector3.left * carMoveSpeed * Time.smoothDeltaTime);
            // pos1Left and pos2Left both end at -6.01, which the next clamp turns into -6.
            if (pos1Left)
            {
                Vector3 lastPos = new Vector3(-6.01f, 2, 0);
                if (transform.position.x < -5.7f)
                {
                    leftMove = false;
                    pos1Left = false;
                    transform.position = lastPos;
                    carMoveSpeed = 0;
                    leftTap = true;
                }
            }
            if (pos2Left)
            {
                Vector3 lastPos = new Vector3(-6.01f, 2, 0);
                if (transform.position.x < -5.7f)
                {
                    leftMove = false;
                    pos2Left = false;
                    transform.position = lastPos;
                    carMoveSpeed = 0;
                    leftTap = true;
                }
            }
            if (pos3Left)
            {
                Vector3 lastPos = new Vector3(-3.01f, 2, 0);
                if (transform.position.x < -3.0f)
                {
                    leftMove = false;
                    pos3Left = false;
                    transform.position = lastPos;
                    carMoveSpeed = 0;
                    leftTap = true;
                }
            }
            if (pos4Left)
            {
                Vector3 lastPos = new Vector3(0.01f, 2, 0);
                if (transform.position.x < 0.0f)
                {
                    leftMove = false;
                    pos4Left = false;
                    transform.position = lastPos;
                    carMoveSpeed = 0;
                    leftTap = true;
                }
            }
            if (pos5Left)
            {
                Vector3 lastPos = new Vector3(3.01f, 2, 0);
                if (transform.position.x < 3.0f)
                {
                    leftMove = false;
                    pos5Left = false;
                    transform.position = lastPos;
                    carMoveSpeed = 0;
                    leftTap = true;
                }
            }
        }
    }
    /// <summary>
    /// Starts a right lane move from the band of the last clamped position, and is called on tap
    /// release. The first matching band wins, so x = -1.2 sets pos2Right rather than pos3Right.
    /// Band limits of ±6.5 extend past the clamp range.
    /// </summary>
    public void right()
    {
        rightTap = false;
        rightMove = true;
        animator.PlayInFixedTime("PlayerCarAnimationRight");
        if (position.x >= -6.5 && position.x <= -3.6)
        {
            rightMove = true;
            pos1Right = true;
        }
        else if (position.x >= -3.6 && position.x <= -1.2)
        {
            rightMove = true;
            pos2Right = true;
        }
        else if (position.x >= -1.2 && position.x <= 1.2)
        {
            rightMove = true;
            pos3Right = true;
        }
        else if (position.x >= 1.2 && position.x <= 3.6)
        {
            rightMove = true;
            pos4Right = true;
        }
        else if (position.x >= 3.6 && position.x <= 6.5)
        {
            rightMove = true;
            pos5Right = true;
        }
        else
        {
            rightMove = true;
        }
    }
    /// <summary>
    /// Mirror of right(): x = 3.01 lies in [1.2, 3.6] and sets pos4Left, which Update ends at 0.01.
    /// </summary>
    public void left()
    {
        leftTap = false;
        leftMove = true;
        animator.PlayInFixedTime("PlayerCarAnimationLeft");
        if (position.x >= -6.5 && position.x <= -3.6)
        {
            leftMove = true;
            pos1Left = true;
        }
        else if (position.x >= -3.6 && position.x <= -1.2)
        {
            leftMove = true;
            pos2Left = true;
        }
        else if (position.x >= -1.2 && position.x <= 1.2)
        {
            leftMove = true;
            pos3Left = true;
        }
        else if (position.x >= 1.2 && position.x <= 3.6)
        {
            leftMove = true;
            pos4Left = true;
        }
        else if (position.x >= 3.6 && position.x <= 6.5)
        {
            leftMove = true;
            pos5Left = true;
        }
        else
        {
            leftMove = true;
        }
    }
    /// <summary>
    /// Scale x stays negative while the button shrinks to 90%, so the button stays flipped
    /// horizontally; PointerUpRight restores -1.
    /// </summary>
    public void PointerDownRight()
    {
        RightButton.transform.localScale = new Vector3(-0.9f, 0.9f, 0.9f);
    }
    public void PointerUpRight()
    {
        RightButton.transform.localScale = new Vector3(-1f, 1f, 1f);
    }
    /// <summary>
    /// Shrinks the left button to 90% while pressed; PointerUpLeft restores full size.
    /// </summary>
    public void PointerDownLeft()
    {
        LeftButton.transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
    }
    public void PointerUpLeft()
    {
        LeftButton.transform.localScale = new Vector3(1f, 1f, 1f);
    }

    /// <summary>
    /// Draws a label with empty text in a 30-pixel square at (300, 5) on each GUI pass.
    /// </summary>
    void OnGUI()
    {
        GUI.Label(new Rect(300, 5, 30, 30), "");
    }
}
