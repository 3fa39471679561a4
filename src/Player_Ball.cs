/*
 * Moves a ball with physics from four direction flags set by public methods. Each FixedUpdate adds
 * one camera-relative force per set flag, so flags held together combine, and it turns the model
 * pumpu toward the velocity while scaling its run animation by speed.
 */
using UnityEngine;

public class Player_Ball : MonoBehaviour {

	public float speed  = 0.5f;

	private Rigidbody rb;

	private bool forwad_go =false;
	private bool backwd_go =false;
	private bool left_go =false;
	private bool right_go =false;
	private  Vector3 lastDirection;

	public  Transform pumpu;

	// Use this for initialization
	void Start () {
		rb = GetComponent<Rigidbody>();
		lastDirection = Vector3.zero;
		// pumpu must be assigned and hold an Animation with a Pumpkin_Run clip, or FixedUpdate
		// fails.
		anim=pumpu.GetComponent<Animation> ();
	}


	public void addMyForce(Vector3 dir)
	{
		lastDirection = dir;
	
			// VelocityChange ignores mass; with speed 0.5 and a fixed step of 0.02 s, each active
			// flag adds 0.01 to the velocity per physics step.
			GetComponent<Rigidbody>().AddForce(dir * speed * Time.fixedDeltaTime ,ForceMode.VelocityChange);

	}

	void LateUpdate(){
	}
	Vector3 v;
	Animation anim;


	void FixedUpdate () {

		if (forwad_go) {

			addMyForce( Camera.main.transform.forward);
		}	

        if (backwd_go) {
            addMyForce(-Camera.main.transform.forward);
			
		}

        if (right_go) {
            addMyForce( Camera.main.transform.right );
			
		}


        if (left_go) {
			addMyForce( -Camera.main.transform.right);
			
		}


		v = GetComponent<Rigidbody>().velocity;
		// LookRotation needs a non-zero vector, which is why this guard exists.
		if (v.magnitude > 0)
			pumpu.rotation = Quaternion.LookRotation(v);
		// A speed of 4 plays the clip at 2x, and at rest it stops.
		anim ["Pumpkin_Run"].speed = v.magnitude/2;


	}




	public void boll_forwad_true(){
		forwad_go = true;
		
	}

	public void boll_forwad_false(){
		forwad_go = false;
		
	}

	//-------



	public void boll_right_true(){
		right_go = true;
		
	}

	public void boll_right_false(){
		right_go = false;
		
	}

	//-------

	public void boll_left_true(){
		left_go = true;
		
	}

	public void boll_left_false(){
		left_go = false;
		
	}


	//-------

	public void boll_backwd_true(){
		backwd_go = true;
		
	}

	public void boll_backwd_false(){
		backwd_go = false;
		
	}


    public void Player_reset()
    {
        backwd_go = forwad_go = right_go = left_go=false;
    }


    public void Player_Movement()
    {
        // Turns off all collision detection for the ball's Rigidbody.
        rb.detectCollisions = false;
    }


}
