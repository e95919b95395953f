/*
 * Drives a bird's rigidbody and tilt. While the body is kinematic, its vertical velocity follows
 * curve over Time.time, scaled by animVelocity. A mouse press or a call to Click makes the body
 * dynamic and launches it upward at upVelocity. Each frame the vertical velocity feeds the
 * animator's vSpeed and the z rotation.
 */
using UnityEngine;

public class PlayerAnimator : MonoBehaviour 
    {
        Rigidbody2D rig;
        Animator anim;
        public AnimationCurve curve;
        public float upVelocity = 40;
        public float animVelocity = 20;
        float velY = 16;
	
        void Awake () 
        {
            rig = GetComponent<Rigidbody2D>();
            anim = GetComponent<Animator>();
        }
	
        void Start () 
        {
		
        }
	
        public void testEvent ()
        {
            Debug.Log("EVENT");
        }
        public void Update ()
        {
            velY = rig.velocity.y;
		
            if (Input.GetMouseButtonDown(0))
            {
                Click();
            }
		
            if (rig.isKinematic)
            {
                rig.velocity = new Vector2(rig.velocity.x, curve.Evaluate(Time.time) * animVelocity);
            }
		
            anim.SetFloat("vSpeed", velY);


            // Falling tilts twice as steeply as rising: velocity 10 gives 10 degrees, and -10
            // gives -20.
            if (velY > 0)
            {
                transform.localEulerAngles = new Vector3( 0, 0, velY * 1);
            }
            else
            {
                transform.localEulerAngles = new Vector3( 0, 0, velY * 2);
            }
        }
	
        public void Click () 
        {
            rig.isKinematic = false;
            rig.velocity = new Vector2(rig.velocity.x, upVelocity);
        }
    }
