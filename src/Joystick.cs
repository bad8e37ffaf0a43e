/*
 * A virtual thumbstick driven by touches, or by the left mouse button when IsMobile is false. A
 * press inside the allowed screen rectangle claims the stick and fades in its area and thumb
 * sprites; when dynamic, it also moves the area to the press point. Each later step with the same
 * finger recomputes angle, force and direction from the press's offset from the area centre.
 * Leaving the rectangle or lifting the finger calls Reset, which zeroes the outputs, eases the
 * thumb back and fades the sprites out. In touch mode a second joystick is enabled and disabled
 * alongside.
 */
using UnityEngine;
using System.Collections;

public class Joystick : MonoBehaviour
{
    //--------------------------------------------------------------------------------
    // KEYWORD        : ENUM for Joystick Value Output
    // DESCRIPTION    : enum part for this class
    //--------------------------------------------------------------------------------   
    public enum OutputForceType
    {
        /// <summary>
        /// Linear gives force d, where d is the press's distance from the area centre divided by
        /// the radius.
        /// </summary>
        Linear,
        /// <summary>
        /// Cubic gives d squared, so d 0.5 yields 0.25.
        /// </summary>
        Cubic,
        /// <summary>
        /// Exponential gives (e^d − 1)/(e − 1), which is 0 at d 0 and 1 at d 1; d 0.5 yields about
        /// 0.38.
        /// </summary>
        Exponential
    }
    //--------------------------------------------------------------------------------
    // KEYWORD        : VARIABLES FOR Joystick UI
    // DESCRIPTION    : For Joystick UI
    //--------------------------------------------------------------------------------    
    public UIButton BtnThumbArea;
    public UIButton BtnThumbFinger;
    /// <summary>
    /// Cached in Start; showThumbArea moves both transforms together.
    /// </summary>
    private Transform transformThumbArea;
    private Transform transformThumbFinger;
    
    //--------------------------------------------------------------------------------
    // KEYWORD        : VARIABLES FOR Joystick Value Output
    // DESCRIPTION    : For Value Output
    //--------------------------------------------------------------------------------  
    private Vector2 touchOffset;
    /// <summary>
    /// Rectangle in screen pixels where a press may claim the stick, built in Start from
    /// areaAvailableRatio.
    /// </summary>
    private Rect areaAvailable;
    public bool isThumbAreaAlwaysVisible;
    public bool isThumbFingerAlwaysVisible;

    /// <summary>
    /// Multiplies half the area button's width to get the clamp radius; if that result is not
    /// positive, Start falls back to the area's x scale times half the screen width.
    /// </summary>
    public float radiusThumbAreaRatio;
    /// <summary>
    /// Distance in centred pixels at which outputForce reaches 1; beyond it the thumb is pinned to
    /// the rim.
    /// </summary>
    public float radiusThumbArea;
    /// <summary>
    /// Area centre in centred pixels, with the screen centre at (0, 0); angle and distance are
    /// measured from this point.
    /// </summary>
    private Vector2 positionInitialThumbArea;

    /// <summary>
    /// Another joystick that Reset deactivates and showThumbFinger reactivates, both only in touch
    /// mode.
    /// </summary>
    public Joystick otherJoystickToControl;

    public OutputForceType forceOutputType;

    /// <summary>
    /// Radians from Atan2(dx, dy): 0 points up, and values grow clockwise, so straight right is
    /// about 1.57.
    /// </summary>
    public float outputAngleRad;
    /// <summary>
    /// Ranges from 0 to 1, shaped by the curve in forceOutputType.
    /// </summary>
    public float outputForce;

    //--------------------------------------------------------------------------------
    // KEYWORD        : VARIABLES for control joystick
    // DESCRIPTION    : To Control the joystick.
    //--------------------------------------------------------------------------------
    private float alphaInitialThumbArea;
    private float alphaInitialThumbFinger;

    private Touch touch;
    /// <summary>
    /// Press position in screen pixels minus touchOffset.
    /// </summary>
    private Vector2 touchPositionFinger;

    private bool isHitOnRect = false;
    /// <summary>
    /// Cleared at the start of each input pass and set when the stick is claimed or its owner is
    /// still inside the rectangle; the check after the touch loop reads it.
    /// </summary>
    private bool hasTouchOnButton = false;    
    
    //--------------------------------------------------------------------------------
    // KEYWORD        : VARIABLES for DETECT MOBILE
    //--------------------------------------------------------------------------------	
	public bool IsMobile;
		
    //--------------------------------------------------------------------------------
    // KEYWORD        : PUBLIC VARIABLES
    // DESCRIPTION    : controlable public variables in inspector panel
    //--------------------------------------------------------------------------------    
    public bool isActive = true;
    /// <summary>
    /// When true, the claiming press moves the area to the press point; otherwise the area stays
    /// put and the press only moves the thumb.
    /// </summary>
    public bool isDynamicLocation = true;

    /// <summary>
    /// Fraction of the screen size subtracted from every press; (0.05, 0) on a 1000 px wide screen
    /// shifts presses 50 px left.
    /// </summary>
    public Vector2 touchOffsetRatio = Vector2.zero;
    /// <summary>
    /// The default covers the left half of the screen at full height.
    /// </summary>
    public Rect areaAvailableRatio = new Rect(0f, 0f, 0.5f, 1f);

    public float timeFadeInThumbArea = 0.4f;
    public float timeFadeOutThumbArea = 0.4f;

    public float timeFadeInThumbFinger = 0.4f;
    public float timeFadeOutThumbFinger = 0.4f;

    /// <summary>
    /// Seconds over which Reset eases the thumb back to the area centre.
    /// </summary>
    public float timeReturnBackOrigin = 0.2f;

    /// <summary>
    /// Unit direction (sin, cos) of outputAngleRad; only touch mode writes it, and Reset zeroes it
    /// there.
    /// </summary>
    public Vector2 outputXY = Vector2.zero;

    //--------------------------------------------------------------------------------
    // KEYWORD        : UNITY METHOD
    // DESCRIPTION    : Activate the Joystick
    //--------------------------------------------------------------------------------
    void Start()
    {
		// Touch mode is forced on here, overriding the inspector value.
		IsMobile = true;
		
        //------------DEFAULT ALPHA VALUE OF JOYSTICK---------------
        alphaInitialThumbArea = BtnThumbArea.color.a;
        alphaInitialThumbFinger = BtnThumbFinger.color.a;

        //------------INITIALIZE TRANSFORMATION---------------------
        transformThumbArea = BtnThumbArea.transform;
        transformThumbFinger = BtnThumbFinger.transform;

        //------------DEFINED AREA ABALIABLE AS JOYSTICK-----------        
        areaAvailable.x = areaAvailableRatio.x * Screen.width;
        // Ratios become pixels: the default ratio on a 1280x720 screen gives x 0 to 640 and y 0 to
        // 720.
        areaAvailable.y = areaAvailableRatio.y * Screen.height;
        areaAvailable.width = areaAvailableRatio.width * Screen.width;
        areaAvailable.height = areaAvailableRatio.height * Screen.height;
        
        touchOffset = new Vector2(touchOffsetRatio.x * Screen.width, touchOffsetRatio.y * Screen.height);       

        //------------INTIAL TRANSFORM OF THUMB AREA---------------
        radiusThumbArea = BtnThumbArea.width * 0.5f * radiusThumbAreaRatio;

        // Fallback for a ratio or button width that yields no radius, such as a ratio of 0.
        if (radiusThumbArea <= 0f)
            radiusThumbArea = transformThumbArea.localScale.x * Screen.width / 2.0f;

        // The area centre starts where the area is placed, in the centred pixel coordinates that
        // showThumbArea and showThumbFinger use.
        positionInitialThumbArea = new Vector2(transformThumbArea.position.x, transformThumbArea.position.y);
        
        // Sprites that are not always visible start transparent; the fade-ins later restore the
        // alpha saved above.
        if (!isThumbAreaAlwaysVisible)
        {
            Color TmpColor = BtnThumbArea.Color;
            TmpColor.a = 0f;
            BtnThumbArea.Color = TmpColor;
        }

        if (!isThumbFingerAlwaysVisible)
        {
            Color TmpColor = BtnThumbFinger.Color;
            TmpColor.a = 0f;
            BtnThumbFinger.Color = TmpColor;
        }
    }

    private void Disable()
    {
        gameObject.active = false;
    }
    
    //--------------------------------------------------------------------------------
    // KEYWORD        : PRIVATE METHOD
    // DESCRIPTION    : default UI joyustick setting(close the joystick)
    //--------------------------------------------------------------------------------
    private void Reset()
    {
		// Releasing the stick in touch mode also deactivates the linked joystick until the next
		// valid press.
		if (IsMobile) {
        	if (otherJoystickToControl)
           		otherJoystickToControl.isActive = false;
		}

        // The thumb's local offset from the area shrinks to zero over timeReturnBackOrigin, while
        // the fades below run alongside.
        StartCoroutine(ReturnBackThumbFingerToOrigin(timeReturnBackOrigin));

        outputForce = 0f;
        outputAngleRad = 0.0f;
		if (IsMobile) {
        	outputXY = Vector2.zero;
		}              
		
        // Frees the stick so that the next press inside the rectangle can claim it.
        lastFingerId = -1;

        if (!isThumbAreaAlwaysVisible)
        {
            StartCoroutine(FadeOutCoroutine(BtnThumbArea, timeFadeOutThumbArea, 0.0f));
        }

        if (!isThumbFingerAlwaysVisible)
        {
            StartCoroutine(FadeOutCoroutine(BtnThumbFinger, timeFadeOutThumbFinger, 0.0f));
        }
    }

    private IEnumerator ReturnBackThumbFingerToOrigin(float timeToReturnBack)
    {
        float time = 0.0f;

        while (time <= timeToReturnBack)
        {
            time += Time.deltaTime;

            // The clamp makes the final pass, where time first exceeds the duration, multiply by 0
            // and land the thumb on the origin.
            float timePercent = Mathf.Clamp(time / timeToReturnBack, 0f, 1f);
            
            Vector3 TmpVec3 = BtnThumbFinger.transform.localPosition;
            // Each pass scales the current offset rather than the starting one, so the thumb
            // closes in faster than a linear ease: passes at 25% and 50% leave 100 × 0.75 × 0.5 =
            // 37.5.
            TmpVec3.x *= (1f - timePercent);
            TmpVec3.y *= (1f - timePercent);
            BtnThumbFinger.transform.localPosition = TmpVec3;

            yield return new WaitForSeconds(0.01f);
        }
    }

    /// <summary>
    /// Converts the press from screen to centred pixels, moves both area and thumb there, and
    /// records that point as the new centre.
    /// </summary>
    private void showThumbArea(Vector2 centerPositionThumbArea)
    {
		float posX = centerPositionThumbArea.x - (Screen.width * 0.5f);
		float posY = centerPositionThumbArea.y - (Screen.height * 0.5f);
					
		Vector3 TmpVec3;
					
		TmpVec3 = transformThumbArea.position;
		TmpVec3.x = posX;
		TmpVec3.y = posY;
		transformThumbArea.position = TmpVec3;
		
		TmpVec3 = transformThumbFinger.position;
		TmpVec3.x = posX;
		TmpVec3.y = posY;
		transformThumbFinger.position = TmpVec3;
		
		// Later showThumbFinger calls measure distance and angle from this point.
		positionInitialThumbArea = new Vector2(posX, posY);
    }

    /// <summary>
    /// Derives angle, direction and force from the press's offset to the area centre, then places
    /// the thumb at the press or, when outside the radius, on the rim.
    /// </summary>
    void showThumbFinger(Vector2 touchPositionFinger)
    {
        touchPositionFinger.x -= (Screen.width * 0.5f);
        touchPositionFinger.y -= (Screen.height * 0.5f);

        // Example: centre (0, 0), radius 100 and a press at (30, 40) in centred pixels give
        // distance 50, angle about 0.64 rad, Linear force 0.5 and Cubic force 0.25.
        float distanceTouchFromCenter = Vector2.Distance(touchPositionFinger, positionInitialThumbArea);

        outputAngleRad = Mathf.Atan2(touchPositionFinger.x - positionInitialThumbArea.x, touchPositionFinger.y - positionInitialThumbArea.y);
        
        if (IsMobile)
	        outputXY = new Vector2(Mathf.Sin(outputAngleRad), Mathf.Cos(outputAngleRad));

        if (distanceTouchFromCenter <= radiusThumbArea)
        {
            if (forceOutputType == OutputForceType.Linear)
            {
                outputForce = distanceTouchFromCenter / radiusThumbArea;
            }
            else if (forceOutputType == OutputForceType.Cubic)
            {
                outputForce = (distanceTouchFromCenter * distanceTouchFromCenter) / (radiusThumbArea * radiusThumbArea);
            }
            else if (forceOutputType == OutputForceType.Exponential)
            {
                // Dividing by e − 1 makes d 1 map to exactly 1.
                outputForce = (Mathf.Exp(distanceTouchFromCenter / radiusThumbArea) - 1.0f) / (Mathf.Exp(1.0f) - 1.0f);
            }
            else
            {
                print("Error - Unknown output force Type " + forceOutputType);
            }

            Vector3 TmpVec3 = BtnThumbFinger.transform.position;
            
            TmpVec3.x = touchPositionFinger.x;
            TmpVec3.y = touchPositionFinger.y;
            
            BtnThumbFinger.transform.position = TmpVec3;            
        }
        else
        {
            // outout the max value
            outputForce = 1.0f;
            // Outside the radius, force is capped at 1 and the thumb sits on the rim in the
            // press's direction.
            Vector3 posTmp = (Vector3)this.positionInitialThumbArea;

            // With radius 100 and angle 0, the thumb lands 100 px straight above the centre.
            posTmp.x += radiusThumbArea * Mathf.Sin(outputAngleRad);
            posTmp.y += radiusThumbArea * Mathf.Cos(outputAngleRad);

            BtnThumbFinger.transform.position = posTmp;
        }

		// A valid press re-enables the linked joystick that Reset turned off.
		if (IsMobile) {
        	if (otherJoystickToControl && otherJoystickToControl.isActive == false)
           		otherJoystickToControl.isActive = true;
		}
    }

    //--------------------------------------------------------------------------------
    // KEYWORD        : COROUTINE(#IENUMERATOR)
    // DESCRIPTION    : fading in and out Coroutine
    //--------------------------------------------------------------------------------
    private IEnumerator FadeInCoroutine(UIButton buttonForFadeIn, float timeFadeIn, float alphaAfterFadeIn)
    {
        // Starts from the alpha the button has now, so a half-faded sprite continues from that
        // value.
        float alphaInitial = buttonForFadeIn.Color.a;
        float time = 0.0f;

        while (time <= timeFadeIn)
        {
            time += Time.deltaTime;
            float timePercent = time / timeFadeIn;
            
            Color TmpColor = buttonForFadeIn.Color;
            TmpColor.a = alphaInitial + (alphaAfterFadeIn - alphaInitial) * timePercent;
            buttonForFadeIn.Color = TmpColor;

            yield return new WaitForSeconds(0.01f);
        }

        // The last pass can push the fraction past 1, so the target alpha is set exactly at the
        // end.
        Color TmpColor1 = buttonForFadeIn.Color;
        TmpColor1.a = alphaAfterFadeIn;
        buttonForFadeIn.Color = TmpColor1;
    }

    private IEnumerator FadeOutCoroutine(UIButton buttonForFadeOut, float timeFadeOut, float alphaAfterFadeOut)
    {
        float alphaInitial = buttonForFadeOut.Color.a;
        float time = 0.0f;

        while (time <= timeFadeOut)
        {
            time += Time.deltaTime;
            float timePercent = time / timeFadeOut;

            Color TmpColor = buttonForFadeOut.Color;
            // Fading from 0.8 to 0 over 0.4 s gives alpha 0.6 after 0.1 s.
            TmpColor.a = alphaInitial - (alphaInitial - alphaAfterFadeOut) * timePercent;
            buttonForFadeOut.Color = TmpColor;

            yield return new WaitForSeconds(0.01f);
        }

        Color TmpColor1 = buttonForFadeOut.Color;
        TmpColor1.a = alphaAfterFadeOut;
        buttonForFadeOut.Color = TmpColor1;
    }

    //--------------------------------------------------------------------------------
    // KEYWORD        : UNITY METHOD
    // DESCRIPTION    : Update Method for Control Joystick
    //--------------------------------------------------------------------------------
    private int lastFingerId = -1;
    /// <summary>
    /// True once the stick has been reset; input clears it, so the idle branches call Reset only
    /// when something has happened since the last reset.
    /// </summary>
    private bool isResetPreviously = true;

    void FixedUpdate()
    {
		// The touch path runs only while isActive; a deactivated stick resets once and then stays
		// idle.
		if (IsMobile) {
	        if (isActive == true)
	        {
	            //--------------TOUCH CONTROL FOR JOYSTICK---------------
	            TouchControlForJoystick();
	        }
	        else
	        {
	            if (isResetPreviously == false)
                {
                    Reset();
                    isResetPreviously = true;
                }
	        }
		} else {
			isResetPreviously = false;
				
			if (Input.GetMouseButton(0)) {
				hasTouchOnButton = false;
				
				Vector2 MousePos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
				// The mouse acts as a single finger with id 0, and lastFingerId -1 means the stick
				// is free.
				touchPositionFinger = MousePos - touchOffset;
				isHitOnRect = areaAvailable.Contains(touchPositionFinger);
				
				// A first press inside the rectangle claims the stick and fades both sprites in to
				// their saved alpha.
				if (isHitOnRect && lastFingerId == -1) {
                    hasTouchOnButton = true;
                    lastFingerId = 0;

                    if (!isThumbAreaAlwaysVisible)
                    {
                        StartCoroutine(FadeInCoroutine(BtnThumbArea, timeFadeInThumbArea, alphaInitialThumbArea));
                    }

                    if (!isThumbFingerAlwaysVisible)
                    {
                        StartCoroutine(FadeInCoroutine(BtnThumbFinger, timeFadeInThumbFinger, alphaInitialThumbFinger));
                    }

                    if (isDynamicLocation)
                    {
                        showThumbArea(touchPositionFinger);
                    }
                    else
                    {
                        showThumbFinger(touchPositionFinger);
                    }
				} else if (isHitOnRect && lastFingerId == 0) {
                    hasTouchOnButton = true;
                    showThumbFinger(touchPositionFinger);
				} else if (lastFingerId == 0) {
                    Reset();
                    isResetPreviously = true;
				}
			} else {
				if (isResetPreviously == false)
                {
                    Reset();
                    isResetPreviously = true;
                }
			}
		}
    }
    //--------------------------------------------------------------------------------
    // KEYWORD        : PRIVATE METHOD
    // DESCRIPTION    : about control joystick with TOUCH FINGER.
    //--------------------------------------------------------------------------------
    private void TouchControlForJoystick()
    {
        int fingerCount = Input.touchCount;

        if (fingerCount > 0)
        {
            // Any touch counts as input, so the no-touch branch below resets once after all
            // fingers lift.
            isResetPreviously = false;
            hasTouchOnButton = false;
    
            // Every touch is examined, but only one finger id can own the stick; other fingers
            // inside the rectangle are ignored while it is held.
            for (int i = 0; i < fingerCount; i++)
            {
                touch = Input.GetTouch(i);

                touchPositionFinger = touch.position - touchOffset;
                isHitOnRect = areaAvailable.Contains(touch.position);

                // The first finger to land inside the rectangle while the stick is free claims it
                // by its id.
                if (isHitOnRect && lastFingerId == -1)
                {
                    hasTouchOnButton = true;
                    lastFingerId = touch.fingerId;

                    if (!isThumbAreaAlwaysVisible)
                    {
                        StartCoroutine(FadeInCoroutine(BtnThumbArea, timeFadeInThumbArea, alphaInitialThumbArea));
                    }

                    if (!isThumbFingerAlwaysVisible)
                    {
                        StartCoroutine(FadeInCoroutine(BtnThumbFinger, timeFadeInThumbFinger, alphaInitialThumbFinger));
                    }

                    if (isDynamicLocation)
                    {
                        showThumbArea(touchPositionFinger);
                    }
                    else
                    {
                        showThumbFinger(touchPositionFinger);
                    }
                }
                else if (isHitOnRect && lastFingerId == touch.fingerId)
                {
                    hasTouchOnButton = true;
                    showThumbFinger(touchPositionFinger);
                }
                else if (lastFingerId == touch.fingerId)
                {
                    // The owning finger has slid out of the rectangle; lastFingerId becomes -1, so
                    // the check after the loop does not reset a second time.
                    Reset();
                    isResetPreviously = true;
                }
            }

            // If no finger in this frame is on the stick, a stick that holds one is released. This
            // covers the case where the owning finger has lifted while others remain down; an idle
            // stick, or one the loop has just released, is not reset again.
            if (hasTouchOnButton == false && lastFingerId != -1)
            {
                Reset();
                isResetPreviously = true;
            }
        }
        else
        {
            // With no touches at all, the stick resets once and then stays idle until a finger
            // lands.
            if (isResetPreviously == false)
            {
                Reset();
                isResetPreviously = true;
            }
        }
    }

    /// <summary>
    /// Draws labels near screen centre showing the mode, angle, force and screen size.
    /// </summary>
    void OnGUI()
    {
        GUI.Label(new Rect(Screen.width * 0.5f, Screen.height * 0.5f - 30f, 100, 30), "Mobile : " + IsMobile);
        GUI.Label(new Rect(Screen.width * 0.5f, Screen.height * 0.5f, 100, 30), outputAngleRad.ToString());
        GUI.Label(new Rect(Screen.width * 0.5f, Screen.height * 0.5f + 30f, 100, 30), outputForce.ToString());
        GUI.Label(new Rect(Screen.width * 0.5f, Screen.height * 0.5f - 60f, 200, 30), "Screen : " + Screen.width + "x" + Screen.height);
    }
}
