/*
 * Drives a swinging hammer hazard that turns a quarter turn about its own up axis every three
 * seconds and holds its swing animation for one second. Each swing plays a hit sound whose level
 * falls off with the player's distance, and touching the trigger ends the stage. Update recomputes
 * the distance factor before the timer check, so each swing uses the player's current position.
 */
using UnityEngine;

public class Hammer : MonoBehaviour {

	
	public float timeSet_Hammer;
	public float Inter_Hammer;
	public float Outer_Hammer;
	public GameObject G3;
	MakeCount MK;
	int Is;

	Animator HamAnim;
	
	int Done;
	
	private Animator anim1;

	Primary Prime;

	GameObject GA;
	GameObject GB;

	public AudioSource Hammer_Src_1;
	public AudioClip Hammer_Clip_1;
	float aud_reducer;
	float tester_x;
	float tester_z;

	void Awake ()
	{
		// Starting the clip at volume 0 keeps it silent until the first swing assigns a real
		// volume.
		Hammer_Src_1 = GetComponent<AudioSource>();
		Hammer_Clip_1 = Hammer_Src_1.clip;
		Hammer_Src_1.volume = 0;
		Hammer_Src_1.Play();
	}

// Use this for initialization
	void Start()
	{
		timeSet_Hammer = 0;
		Inter_Hammer = 3;
		Outer_Hammer = 1;
		G3 = GameObject.FindGameObjectWithTag("Blocks");
		MK = G3.GetComponent<MakeCount> ();
		Is = 0;
		HamAnim = GetComponent<Animator> ();
		Done = 0;
		
		GameObject Player = GameObject.Find("ThePlayer");
		anim1 = Player.GetComponent<Animator>();
		
		Prime = Player.GetComponent <Primary>();
	}

	// Update is called once per frame
	void Update()
	{

		// Offsets from this hammer to the player on x and z.
		tester_x = GameObject.Find("ThePlayer").GetComponent<Transform> ().position.x - this.gameObject.GetComponent<Transform> ().position.x;
		tester_z = GameObject.Find("ThePlayer").GetComponent<Transform> ().position.z - this.gameObject.GetComponent<Transform> ().position.z;
		
		// Distance bands on the x and z offsets pick the volume factor. Inside 80 units on x, the
		// z band alone decides: under 40 gives 0.5, 40 to 60 gives 0.25, 60 to 80 gives 0.15, and
		// 80 or more gives 0.05. An x offset of 80 or more gives 0.05. For example, x 50 and z 65
		// give 0.15.
		if (tester_x > -40f && tester_x < 40f)
		{
			if(tester_z > -40f && tester_z < 40f)
			{
				aud_reducer = (0.5f);
			}
			
			if((tester_z > -60f && tester_z <= -40f)||(tester_z >= 40f && tester_z < 60f))
			{
				aud_reducer = (0.25f);
			}
			
			if((tester_z > -80f && tester_z <= -60f)||(tester_z >= 60f && tester_z < 80f))
			{
				aud_reducer = (0.15f);
			}

			else if (tester_z >= 80f || tester_z <= -80f)
			{
				aud_reducer = 0.05f;
			}
		}
		
		else if((tester_x > -60f && tester_x <= -40f)||( tester_x >= 40f && tester_x < 60f))
		{
			if(tester_z > -40f && tester_z < 40f)
			{
				aud_reducer = (0.5f);
			}
			
			
			if((tester_z > -60f && tester_z <= -40f)||(tester_z >= 40f && tester_z < 60f))
			{
				aud_reducer = (0.25f);
			}
			
			if((tester_z > -80f && tester_z <= -60f)||(tester_z >= 60f && tester_z < 80f))
			{
				aud_reducer = (0.15f);
			}

			else if (tester_z >= 80f || tester_z <= -80f)
			{
				aud_reducer = 0.05f;
			}
		}
		
		else if((tester_x >= -80f && tester_x < -60f)||(tester_x >= 60f && tester_x < 80f))
		{
			if(tester_z > -40f && tester_z < 40f)
			{
				aud_reducer = (0.5f);
			}
			
			if((tester_z > -60f && tester_z <= -40f)||(tester_z >= 40f && tester_z < 60f))
			{
				aud_reducer = (0.25f);
			}
			
			if((tester_z > -80f && tester_z <= -60f)||(tester_z >= 60f && tester_z < 80f))
			{
				aud_reducer = (0.15f);

			}

			else if (tester_z >= 80f || tester_z <= -80f)
			{
				aud_reducer = 0.05f;
			}
		}

		else if(tester_x >= 80f || tester_x <= -80f)
		{
			aud_reducer = 0.05f;
		}

		timeSet_Hammer = timeSet_Hammer + Time.deltaTime;

		
		
		if(timeSet_Hammer >=  Inter_Hammer && Done == 0)
		{
			// The parent tag chooses the turn direction: hammers under HammerGRP turn +90 degrees
			// and the rest turn -90. Turns accumulate, so the hammer returns to its starting pose
			// after four swings.
			if(transform.parent.tag == "HammerGRP")
			{
				transform.Rotate(0f,90f,0f,Space.Self);
			}

			else
			{
				transform.Rotate(0f,-90f,0f,Space.Self);
			}
			
			Is = 1;
			HamAnim.SetInteger("IsHamming",Is);
			Done = 1;
			
			// Resetting here means both the one-second release below and the next swing are
			// measured from this swing.
			timeSet_Hammer = 0;

			
			Hammer_Src_1.volume = (StageData.Slider2)*(aud_reducer)*(0.3f);
			// Play with an argument delays the start by that many samples, which at Unity's 44.1
			// kHz reference is about 0.68 seconds.
			Hammer_Src_1.Play(30000);
			
			
		}
		
		
		
		// Clears the swing flag one second after the swing. The timer keeps running, so the next
		// swing comes three seconds after the previous one.
		if(timeSet_Hammer >= Outer_Hammer && Done == 1)
		{
			Is = 0;
			HamAnim.SetInteger("IsHamming",Is);
			Done = 0;
			
			
		}
		
	}

	void OnTriggerEnter (Collider Hero)
	{
		if(Hero.tag == "Player")
		{
			MK.GameOver = -1;

			anim1.SetInteger("IsWalk",5);

			Prime.GameComplete = 1;

			GameObject.Find("UI_Handler").GetComponent <UI_Game>().RetryCmd();
			

		}
	}
	
	void OnTriggerStay (Collider Hero)
	{


	}
	void OnTriggerExit (Collider Hero)
	{

	}
}
