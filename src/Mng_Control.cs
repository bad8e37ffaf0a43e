/*
 * Turns a held touch into a floating joystick that steers the player. The first touch in
 * areaAvailable while no finger is tracked becomes the tracked finger and anchors the stick where
 * it landed. Each later fixed step, showThumbFinger turns the anchor-to-finger vector into player
 * rotation, movement and arrow highlights. Lifting or leaving with that finger, or clearing
 * isActive, makes Reset forget the finger and idle the player.
 */
using UnityEngine;
using System.Collections;

public class Mng_Control: MonoBehaviour
{

    public Transform Tf_ThumbArea;
    public Transform Tf_ThumbFinger;
    public bool isActive;

    // utils
    private Rect areaAvailable;
    private Vector2 positionInitialThumbArea;
    private Touch touch;
    private Vector2 touchPositionFinger;
    private bool isHitOnRect;
    private bool hasTouchOnButton;

    // others
    public int lastFingerId = -1;

    public Player player;

    /// <summary>
    /// Set once Reset has run and cleared on a frame with input, so the idle reset happens once per
    /// release rather than every frame. Starting true skips a reset before any input.
    /// </summary>
    private bool isResetPreviously=true;
    private bool IsMobile;

    private Vector2 vectorAnchorToFinger;
    private Quaternion qTarget;
    private float fAngle;

    public GameObject GO_JoyStick;
    public PackedSprite PS_ArrowUp;
    public PackedSprite PS_ArrowDown;
    public PackedSprite PS_ArrowLeft;
    public PackedSprite PS_ArrowRight;
    /// <summary>
    /// Counts stick openings. Each arrow coroutine keeps the value it started with and stops once a
    /// newer opening changes it.
    /// </summary>
    private int TouchCount = 0;

    void Start()
    {
        IsMobile = true;

        positionInitialThumbArea = new Vector2(Tf_ThumbArea.position.x * Screen.width, Tf_ThumbArea.position.y * Screen.height);
        areaAvailable.x = 0;
        areaAvailable.y = 0;
        areaAvailable.width = Screen.width;
        areaAvailable.height = Screen.height;

        // Once the destroy takes effect, Unity's null comparison on GO_JoyStick is true, so the
        // null checks skip all joystick visuals.
        if (Setting.Controller == 0)
        {
            Destroy(GO_JoyStick);
        }

        Reset();
    }

    private void Reset()
    {
        vectorAnchorToFinger = Vector3.zero;

        lastFingerId = -1;
        player.DoIdleAnim();
        player.IsTouching = false;

        if (GO_JoyStick != null)
        {
            GO_JoyStick.SetActive(false);
        }
    }

    private void showThumbArea(Vector2 centerPositionThumbArea)
    {
        // Converts a screen-pixel position (origin bottom-left) to one measured from the screen
        // centre. On a 1280x720 screen a touch at (640, 360) becomes (0, 0).
        centerPositionThumbArea.x -= Screen.width * 0.5f;
        centerPositionThumbArea.y -= Screen.height * 0.5f;

        Tf_ThumbArea.position = centerPositionThumbArea;
        Tf_ThumbFinger.position = centerPositionThumbArea;

        positionInitialThumbArea = centerPositionThumbArea;

        player.IsTouching = true;
        ShowJoyStick();
    }

    private void showThumbFinger(Vector2 touchPositionFinger)
    {
        touchPositionFinger.x -= Screen.width * 0.5f;
        touchPositionFinger.y -= Screen.height * 0.5f;

        if (GO_JoyStick != null)
        {
            GO_JoyStick.transform.position = touchPositionFinger;
        }
        
        vectorAnchorToFinger = positionInitialThumbArea - touchPositionFinger;

        // Beyond 40 units the anchor is dragged to 39.9 units behind the finger so the stick
        // follows the thumb, and the vector's length is fixed at 40. Example: anchor (0, 0) and
        // finger (100, 0) give (-100, 0), normalized to (-1, 0); the anchor becomes (60.1, 0) and
        // the vector becomes (40, 0).
        if (vectorAnchorToFinger.magnitude > 40f)
        {
            vectorAnchorToFinger.Normalize();
            positionInitialThumbArea = touchPositionFinger + vectorAnchorToFinger * 39.9f;
            // The sign is flipped so the vector points from the anchor toward the finger.
            vectorAnchorToFinger *= -40f;
        }
        else
        {
            // Within range the vector is only reversed, so its length stays between 0 and 40.
            vectorAnchorToFinger *= -1f;
        }

        // Vector3.Angle is unsigned (0 to 180 from up), so the sign of x picks the turn direction.
        // (40, 0) gives 90 and, being to the right, a z rotation of -90.
        fAngle = Vector3.Angle(vectorAnchorToFinger, Vector3.up);

        if (vectorAnchorToFinger.x > 0f)
        {
            qTarget = Quaternion.Euler(0f, 0f, -fAngle);
        }
        else
        {
            qTarget = Quaternion.Euler(0f, 0f, fAngle);
        }

        player.Rotate(qTarget);

        // The rotation above applies even while stunned; only movement waits for Stun to be 0.
        if (player.Stun == 0)
        {
            player.Move(vectorAnchorToFinger);
        }       

        if (GO_JoyStick != null)
        {
            // Arrows switch to animation 1 in 15-degree bands around the axes, and the arrow on
            // the opposite side is set to 0. Example: (40, 30) lies right of centre at about 53
            // degrees, inside the 15 to 75 band, so Up and Right play 1 and Down plays 0. A vector
            // with x exactly 0 takes the left-side branch.
            float BorderMinAngle = 15f;
            if (vectorAnchorToFinger.x > 0)
            {
                PS_ArrowLeft.PlayAnim(0);
                
                if (fAngle < BorderMinAngle)
                {
                    PS_ArrowUp.PlayAnim(1);
                    PS_ArrowRight.PlayAnim(0);
                    PS_ArrowDown.PlayAnim(0);
                }
                else if (fAngle < 90f - BorderMinAngle)
                {
                    PS_ArrowUp.PlayAnim(1);
                    PS_ArrowRight.PlayAnim(1);
                    PS_ArrowDown.PlayAnim(0);
                }
                else if (fAngle < 90f + BorderMinAngle)
                {
                    PS_ArrowUp.PlayAnim(0);
                    PS_ArrowRight.PlayAnim(1);
                    PS_ArrowDown.PlayAnim(0);
                }
                else if (fAngle < 180f - BorderMinAngle)
                {
                    PS_ArrowUp.PlayAnim(0);
                    PS_ArrowRight.PlayAnim(1);
                    PS_ArrowDown.PlayAnim(1);
                }
                else
                {
                    PS_ArrowUp.PlayAnim(0);
                    PS_ArrowRight.PlayAnim(0);
                    PS_ArrowDown.PlayAnim(1);
                }
            }
            else
            {
                PS_ArrowRight.PlayAnim(0);

                if (fAngle < BorderMinAngle)
                {
                    PS_ArrowUp.PlayAnim(1);
                    PS_ArrowLeft.PlayAnim(0);
                    PS_ArrowDown.PlayAnim(0);
                }
                else if (fAngle < 90f - BorderMinAngle)
                {
                    PS_ArrowUp.PlayAnim(1);
                    PS_ArrowLeft.PlayAnim(1);
                    PS_ArrowDown.PlayAnim(0);
                }
                else if (fAngle < 90f + BorderMinAngle)
                {
                    PS_ArrowUp.PlayAnim(0);
                    PS_ArrowLeft.PlayAnim(1);
                    PS_ArrowDown.PlayAnim(0);
                }
                else if (fAngle < 180f - BorderMinAngle)
                {
                    PS_ArrowUp.PlayAnim(0);
                    PS_ArrowLeft.PlayAnim(1);
                    PS_ArrowDown.PlayAnim(1);
                }
                else
                {
                    PS_ArrowUp.PlayAnim(0);
                    PS_ArrowLeft.PlayAnim(0);
                    PS_ArrowDown.PlayAnim(1);
                }
            }
        }
    }
	
	void FixedUpdate()
    {
        // While isActive is false, only the one-time Reset runs, so the player gets no input.
        if (IsMobile)
        {
            if (isActive)
            {
                TouchControlForJoystick();
            }
            else
            {
                if (!isResetPreviously)
                {
                    Reset();
                    isResetPreviously = true;
                }
            }
        }
        else
        {
            isResetPreviously = false;
            if (isActive && Input.GetMouseButton(0))
            {
                hasTouchOnButton = false;

                touchPositionFinger = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
                isHitOnRect = areaAvailable.Contains(touchPositionFinger);

                if (isHitOnRect && lastFingerId == -1)
                {
                    hasTouchOnButton = true;
                    lastFingerId = 0;
                    showThumbArea(touchPositionFinger);
                    showThumbFinger(touchPositionFinger);
                }
                else if (isHitOnRect && lastFingerId == 0)
                {
                    hasTouchOnButton = true;
                    showThumbFinger(touchPositionFinger);
                }
                else if (lastFingerId == 0)
                {
                    Reset();
                    isResetPreviously = true;
                }

            }
            else
            {
                if (!isResetPreviously)
                {
                    Reset();
                    isResetPreviously = true;
                }
            }
        }
    }

    private void TouchControlForJoystick()
    {
        int nbTouch = Input.touchCount;

        if (nbTouch > 0)
        {
            // Cleared on any frame with touches, so the first frame without touches runs Reset
            // once.
            isResetPreviously = false;
            hasTouchOnButton = false;

            // The tracked finger is recognised only by its fingerId, not by its index in the touch
            // list.
            for (int i = 0; i < nbTouch; i++)
            {
                touch = Input.GetTouch(i);
                touchPositionFinger = touch.position;
                isHitOnRect = areaAvailable.Contains(touch.position);

                if (isHitOnRect && lastFingerId == -1)
                {
                    hasTouchOnButton = true;
                    lastFingerId = touch.fingerId;
                    showThumbArea(touchPositionFinger);
                    showThumbFinger(touchPositionFinger);
                }
                else if (isHitOnRect && lastFingerId == touch.fingerId)
                {
                    hasTouchOnButton = true;
                    showThumbFinger(touchPositionFinger);
                }
                else if (lastFingerId == touch.fingerId)
                {
                    // The tracked finger has left the area. Reset sets lastFingerId to -1, so a
                    // later touch in the same loop can claim the stick during this step.
                    Reset();
                    isResetPreviously = true;
                }
            }

            // No touch this step was the tracked finger inside the area. This also covers a
            // tracked finger that was lifted while other fingers stay down.
            if (!hasTouchOnButton)
            {
                Reset();
                isResetPreviously = true;
            }
        }
        else
        {
            if (!isResetPreviously)
            {
                Reset();
                isResetPreviously = true;
            }
        }
    }

    public void SetActive(bool ActiveState)
    {
        isActive = ActiveState;
    }

    private void ShowJoyStick()
    {
        // Bumping the counter before starting the coroutine makes any coroutine from an earlier
        // press stop at its next check.
        TouchCount++;

        if (GO_JoyStick != null)
        {
            StartCoroutine(ShowJoyStickInCoroutine(TouchCount));
        }
    }

    private IEnumerator ShowJoyStickInCoroutine(int TmpTouchCount)
    {
        float TargetDistance = 100f * AManager.instance.ScreenRate;         // 목표 위치
        float MovingSpeed = 1000f * AManager.instance.ScreenRate;

        GO_JoyStick.SetActive(true);
        PS_ArrowUp.transform.localPosition = Vector3.zero;
        PS_ArrowDown.transform.localPosition = Vector3.zero;
        PS_ArrowLeft.transform.localPosition = Vector3.zero;
        PS_ArrowRight.transform.localPosition = Vector3.zero;

        PS_ArrowUp.PlayAnim(0);
        PS_ArrowDown.PlayAnim(0);
        PS_ArrowLeft.PlayAnim(0);
        PS_ArrowRight.PlayAnim(0);
        
        // Arrows slide outward using plain Time.deltaTime, so Mng_Timer.TimeScale does not slow
        // them. The loop ends when the up arrow passes TargetDistance, a newer press starts, or
        // the joystick is hidden.
        while (true)
        {
            PS_ArrowUp.transform.Translate(Vector3.up * Time.deltaTime * MovingSpeed, Space.World);
            PS_ArrowDown.transform.Translate(Vector3.down * Time.deltaTime * MovingSpeed, Space.World);
            PS_ArrowLeft.transform.Translate(Vector3.left * Time.deltaTime * MovingSpeed, Space.World);
            PS_ArrowRight.transform.Translate(Vector3.right * Time.deltaTime * MovingSpeed, Space.World);

            if (PS_ArrowUp.transform.localPosition.y > TargetDistance 
                || TmpTouchCount != TouchCount
                || !GO_JoyStick.activeInHierarchy)
            {
                break;
            }

            yield return new WaitForFixedUpdate();
        }
    }
}
