/*
 * Turns on-screen touch drags into a smoothed yaw and pitch for the attached transform. It also
 * offers static helpers that test touches against rectangles laid out on a 1280 by 800 reference
 * screen. Update runs the look step only while time is running and a touch is down, and it records
 * that in isRotating. The look step adds to the angles in rotationX and rotationY, folds in any
 * recoil offsets, clamps the angles, then eases the transform toward the base rotation turned by
 * those angles. Contains_POS, setRect and ScaleRect share static Rect fields, so the next call
 * overwrites each result.
 */
using UnityEngine;

#region run gun
  public class MouseLooking : MonoBehaviour {
        
        public static bool is_swipe;
        
        static Vector2 vect2;
        
        static Rect rect;
        
        public float sensitivity = 0.7f;
        
        /// <summary>
        /// The look step reads this value, not sensitivity; Start overwrites any inspector value
        /// with sensitivity.
        /// </summary>
        [HideInInspector]
        public float sensitivityAmt = 4.0f;
                         
        public float x1, x2;
        
        [HideInInspector]
        public float rotationX = 0F;
        
        [HideInInspector]
        public float rotationY = 0F;
        
        [HideInInspector]
        public float inputY;
        
        float minimumX = -90F;
        float maximumX = 90F;
        
        float minimumY = -25F;
        float maximumY = 17F;
        
        public Texture crossHair ;
   		/// <summary>
   		/// Captured in Start and multiplied into the target rotation, so the angles act as offsets
   		/// from the starting pose.
   		/// </summary>
   		private Quaternion originalRotation;
        
        Transform myTransform;
        
        [HideInInspector]
        public float recoilX = 0f;
        
        [HideInInspector]
        public float recoilY = 0f;
        
        /// <summary>
        /// This is the Slerp fraction per frame at 60 fps; the look step scales it by frame time.
        /// </summary>
        public float smoothSpeed =0.25f;
        
        Vector3 TempTouchPos = Vector3.zero;
        Vector3 nextTouchPos = Vector3.zero;
        
        int rotateYFingerId = -1;
        /// <summary>
        /// A value of -1 means that no finger owns looking, so no Moved event is applied.
        /// </summary>
        int rotateFingerId = -1;
        
        bool isRotating = false;
        
  
        /// <summary>
        /// Start point of the owning touch; the offsets are measured from here.
        /// </summary>
        Vector3 xpos;
        Vector3 ypos=Vector3.zero;
        float mouseXValue;
        float mouseYValue;
        /// <summary>
        /// Pixel offsets of the owning finger from xpos. They stay set between frames until that
        /// finger lifts.
        /// </summary>
        float tempMouseXValue;
        float tempMouseYValue;
        
        GUITexture blackBgLeft;
        GUITexture blackBgRight;

        void Start ()
        {
        	myTransform = transform;
        	originalRotation = myTransform.localRotation;
			sensitivityAmt = sensitivity;
		}
        
        void OnGUI ()
        {
            GUI.color = Color.white;
        }
        
        void Update ()
        {
            // A zero timeScale skips the look step, which also keeps the Slerp fraction from
            // dividing by zero.
            if(Time.timeScale>0){
                if(Input.touchCount>0)
                {
                    TakeInputForRotation();
                    isRotating=true;
                }else{
                    isRotating=false;
                }
            }
            else{
                isRotating=false;
            }
        }
        
        #region Rotating
        /// <summary>
        /// The latest touch to begin takes over looking. Offsets are measured from where that touch
        /// began, not from the last frame, so a finger held still off its start point keeps
        /// turning. The offset is cleared only when that finger ends or is cancelled.
        /// </summary>
        void TakeInputForRotation ()
        {
            //-----------------For Mobile----------------//
            for (int i = 0; i < Input.touchCount; i++) {

                // A newly began touch always takes ownership and resets the origin, even if
                // another finger is still dragging.
                if (Input.GetTouch(i).phase == TouchPhase.Began)
                {
                    xpos = Input.GetTouch(i).position;
                    rotateFingerId = Input.GetTouch(i).fingerId;   
                }
                
                if (Input.GetTouch(i).phase == TouchPhase.Moved)
                {
                    if(rotateFingerId==Input.GetTouch(i).fingerId)
                    {
                        tempMouseXValue = Input.GetTouch(i).position.x-xpos.x;
                        tempMouseYValue = Input.GetTouch(i).position.y-xpos.y;
                    }
                }
                
                 // Only the owning finger's end clears the offset; lifting any other finger leaves
                 // the turn going.
                 if (Input.GetTouch(i).phase == TouchPhase.Ended || Input.GetTouch(i).phase == TouchPhase.Canceled)
                 {
                    if(rotateFingerId==Input.GetTouch(i).fingerId)
                    {
                        
                         tempMouseXValue = 0;
                        tempMouseYValue = 0;
                        xpos = Vector3.zero;
                        rotateFingerId = -1;
                    }
                }
            }
            
            
            //---------------Calculating Rotation---------------//
            {
            
            // The pixel offset is divided by 50, so a 100 px offset gives 2, times sensitivityAmt
            // 0.7 gives 1.4 degrees per frame at timeScale 1.
            mouseXValue = tempMouseXValue/50.0f;
           
            mouseYValue = tempMouseYValue/50.0f;
            
            
            rotationX = rotationX + mouseXValue * sensitivityAmt*Time.timeScale;
                
            rotationY = rotationY + mouseYValue * sensitivityAmt*Time.timeScale;
            
            // If the room left under maximumY after this step is smaller than recoilY, the recoil
            // is moved into rotationY for good and cleared. Example: 17 - 1 = 16 < 20, so
            // rotationY += 20 and recoilY becomes 0.
            if((maximumY - mouseYValue*sensitivityAmt*Time.timeScale)<recoilY)
            {
                rotationY += recoilY;
                recoilY = 0f;
            }
            // This is the same fold for yaw, measured against maximumX.
            if((maximumX - mouseXValue*sensitivityAmt*Time.timeScale)<recoilX)
            {
                rotationX += recoilX;
                recoilX = 0f;
            }
            
            rotationX = ClampAngle (rotationX, minimumX, maximumX);   
            // With recoilY 5, the window becomes -30..12, so the pitch plus recoil still lands
            // within -25..17.
            rotationY =ClampAngle (rotationY, minimumY-recoilY, maximumY-recoilY);
              
            
            // recoilX is added after clamping, so the yaw can exceed maximumX by up to recoilX.
            Quaternion xQuaternion = Quaternion.AngleAxis(rotationX + recoilX, Vector3.up);
            Quaternion yQuaternion = Quaternion.AngleAxis(rotationY + recoilY, -Vector3.right);
            
            // The Slerp fraction is 0.25 × (1/60) × 60 / 1 = 0.25 at 60 fps and timeScale 1.
            // Dividing by timeScale keeps the easing speed the same in slow motion.
            myTransform.rotation = Quaternion.Slerp(myTransform.rotation, originalRotation*xQuaternion * yQuaternion, smoothSpeed*Time.smoothDeltaTime*60f/Time.timeScale);
            // Rebuilding from the Euler x and y with z 0 removes any roll that the Slerp
            // introduced.
            myTransform.rotation = Quaternion.Euler(myTransform.rotation.eulerAngles.x,myTransform.rotation.eulerAngles.y,0);
            
            }
            
        }
        #endregion
        #region ClampAngle
         /// <summary>
         /// The C# remainder keeps the sign, so 370 becomes 10 and -370 becomes -10 before
         /// Mathf.Clamp limits the angle to min..max.
         /// </summary>
         public static float ClampAngle (float angle, float min, float max)
        {   
            angle = angle%360;
            if ((angle >= -360F) && (angle <= 360F)) {
                if (angle < -360F) {
                    angle += 360F;
                }
                if (angle > 360F) {
                    angle -= 360F;
                }			
            }
           return Mathf.Clamp (angle, min, max);
            
        }
        #endregion
        #region mathHelping
         /// <summary>
         /// Returns true as soon as any current touch lies inside the given rectangle. The
         /// rectangle is given in 1280×800 reference units with a top-left origin.
         /// </summary>
         public static bool Contains_POS(float xPos, float yPos, 
            float width, float height)
    {
        setRect(xPos, yPos,width, height);
        for (int i = 0; i < Input.touchCount; i++)

        {
            vect2.x = Input.touches[i].position.x;

            // Touch positions use a bottom-left origin, so y is flipped. On an 800 px tall screen,
            // a touch at y 700 becomes 100.
            vect2.y = Screen.height - Input.touches[i].position.y;

            if (ScaleRect(rect).Contains(
                vect2))

            {
                return true;
            }
        }
		
        return false;
    }

    /// <summary>
    /// This field is reused by every ScaleRect call. Rect is a struct, so each caller receives a
    /// copy of the value.
    /// </summary>
    private static Rect scalerect = new Rect(0, 0, 200, 200);
    /// <summary>
    /// Maps reference units to screen pixels on each axis. On a 1920×1200 screen, x 640 becomes 960
    /// and a height of 400 becomes 600.
    /// </summary>
    public static Rect ScaleRect(Rect tempRect)
    {
        scalerect.x = tempRect.x * Screen.width / 1280f;
        scalerect.y = tempRect.y * Screen.height / 800f;
        scalerect.width = tempRect.width * Screen.width / 1280f;
        scalerect.height = tempRect.height * Screen.height / 800f;
        return scalerect;
    }

    public static void setRect(float xPos, float yPos,
            float width, float height)
    {
        rect.x = xPos;
        rect.y = yPos;
        rect.width = width;
        rect.height = height;
    }
		#endregion
    }
    #endregion
