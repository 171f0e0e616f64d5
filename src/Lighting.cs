/*
 * Runs a twelve-second hazard cycle shared by two kinds of object. Objects tagged Light_1 appear
 * and can kill from 3 to 6 seconds, objects tagged Light_2 from 9 to 12, and both are hidden
 * otherwise. Each frame, Update first derives a volume factor from the player's offset, then
 * advances the timer and steps Done through states 0 to 3. Appearing plays a sound scaled by that
 * factor, and contact while shown ends the stage.
 */
using UnityEngine;

public class Lighting : MonoBehaviour
{
	
	float timeSet_Light;
	float Inter_Light_1;
	float Inter_Light_2;
	float Inter_Light_3;
	float Inter_Light_4;
	/// <summary>
	/// Phase counter: 0 waits for 3 s, 1 for 6 s, 2 for 9 s and 3 for 12 s, after which both it and
	/// the timer return to 0.
	/// </summary>
	int Done;

	Primary Prime;

	private Animator anim1;

	GameObject GG;
	GameObject G8;
	GameObject Player;
	GameObject G11; 
	MakeCount MK;

	public AudioSource Light_Src_1;
	public AudioClip Light_Clip_1;
	float aud_reducer;

	float tester_x;
	float tester_z;
	
	void Awake ()
	{
		Light_Src_1 = GetComponent<AudioSource>();
		Light_Clip_1 = Light_Src_1.clip;
		Light_Src_1.volume  = (StageData.Slider2)*(0.25f);
	}

	// Use this for initialization
	void Start ()
	{
		
		
		timeSet_Light = 0;
		Done = 0;
		Inter_Light_1 = 3;
		Inter_Light_2 = 6;
		Inter_Light_3 = 9;
		Inter_Light_4 = 12;
		
		// Renderer and collider both start disabled, so the trigger cannot fire until the object's
		// phase shows it.
		GetComponent<Renderer>().enabled = false;
		GetComponent<BoxCollider>().enabled = false;
		
		GG = GameObject.FindGameObjectWithTag("Blocks");
		MK = GG.GetComponent<MakeCount> ();
		
		
		Player = GameObject.Find("ThePlayer");
		Prime = Player.GetComponent <Primary>();
		anim1 = Player.GetComponent<Animator>();


		G11 = GameObject.FindGameObjectWithTag("Blocks");
		MK = G11.GetComponent<MakeCount> ();

	}
	
	// Update is called once per frame
	void Update ()
	{
		tester_x = GameObject.Find("ThePlayer").GetComponent<Transform> ().position.x - this.gameObject.GetComponent<Transform> ().position.x;
		tester_z = GameObject.Find("ThePlayer").GetComponent<Transform> ().position.z - this.gameObject.GetComponent<Transform> ().position.z;
		
		// Volume bands work like the hammer's, with louder factors. Inside 80 units on x, a z
		// offset under 40 gives 1, 40 to 80 gives 0.75, and 80 or more gives 0.25. An x offset of
		// 80 or more gives 0.25.
		if (tester_x > -40f && tester_x < 40f)
		{
			if(tester_z > -40f && tester_z < 40f)
			{
				aud_reducer = (1f);
			}
			
			if((tester_z > -60f && tester_z <= -40f)||(tester_z >= 40f && tester_z < 60f))
			{
				aud_reducer = (0.75f);
			}
			
			if((tester_z > -80f && tester_z <= -60f)||(tester_z >= 60f && tester_z < 80f))
			{
				aud_reducer = (0.75f);
			}
			
			else if (tester_z >= 80f || tester_z <= -80f)
			{
				aud_reducer = (0.25f);
			}
		}
		
		else if((tester_x > -60f && tester_x <= -40f)||( tester_x >= 40f && tester_x < 60f))
		{
			if(tester_z > -40f && tester_z < 40f)
			{
				aud_reducer = (1f);
			}
			
			
			if((tester_z > -60f && tester_z <= -40f)||(tester_z >= 40f && tester_z < 60f))
			{
				aud_reducer = (0.75f);
			}
			
			if((tester_z > -80f && tester_z <= -60f)||(tester_z >= 60f && tester_z < 80f))
			{
				aud_reducer = (0.75f);
			}
			
			else if (tester_z >= 80f || tester_z <= -80f)
			{
				aud_reducer = (0.25f);
			}
		}
		
		else if((tester_x >= -80f && tester_x < -60f)||(tester_x >= 60f && tester_x < 80f))
		{
			if(tester_z > -40f && tester_z < 40f)
			{
				aud_reducer = (1f);
			}
			
			if((tester_z > -60f && tester_z <= -40f)||(tester_z >= 40f && tester_z < 60f))
			{
				aud_reducer = (0.75f);
			}
			
			if((tester_z > -80f && tester_z <= -60f)||(tester_z >= 60f && tester_z < 80f))
			{
				aud_reducer = (0.75f);
				
			}
			
			else if (tester_z >= 80f || tester_z <= -80f)
			{
				aud_reducer = (0.25f);
			}
		}
		
		else if(tester_x >= 80f || tester_x <= -80f)
		{
			aud_reducer = 0.25f;
		}

		timeSet_Light = timeSet_Light + Time.deltaTime;
		
		
		// Every object runs the full cycle, and its tag only decides which phases act on it. The
		// checks run in order within one frame, so a long frame that passes several marks steps
		// through each of them.
		if((timeSet_Light >= Inter_Light_1) && (Done == 0))
		{
			
			
			if(gameObject.tag == "Light_1")
			{
				
				gameObject.GetComponent<Renderer>().enabled = true;
				gameObject.GetComponent<BoxCollider>().enabled = true;
				
				// volumeScale multiplies with the source volume set in Awake. With Slider2 at 1
				// and the player within 40 units on both axes, the clip plays at 0.25 times 0.4,
				// which is 0.1.
				Light_Src_1.PlayOneShot(Light_Clip_1,(StageData.Slider2)*(0.4f)*(aud_reducer));
				
			}



				

			
			Done = 1;
			
			
		}
		
		
		if((timeSet_Light >= Inter_Light_2) && (Done == 1))
		{
			
			
			
			if(gameObject.tag == "Light_1")
			{
				
				gameObject.GetComponent<Renderer>().enabled = false;
				gameObject.GetComponent<BoxCollider>().enabled = false;
				
				
			}
			
			
			Done = 2;
			
			
		}
		
		
		if((timeSet_Light >= Inter_Light_3) && (Done == 2))
		{
			
			
			
			if(gameObject.tag == "Light_2")
			{
				
				gameObject.GetComponent<Renderer>().enabled = true;
				gameObject.GetComponent<BoxCollider>().enabled = true;
				
				Light_Src_1.PlayOneShot(Light_Clip_1,(StageData.Slider2)*(0.4f)*(aud_reducer));
				
			}
			
			
			Done = 3;
			
			
		}
		
		
		if((timeSet_Light >= Inter_Light_4) && (Done == 3))
		{
			
			
			
			if(gameObject.tag == "Light_2")
			{
				
				gameObject.GetComponent<Renderer>().enabled = false;
				gameObject.GetComponent<BoxCollider>().enabled = false;
				
				
			}
			
			
			Done = 0;
			
			// The timer resets only at the end of phase 3, so every phase mark is measured from
			// the start of the cycle rather than from the previous phase.
			timeSet_Light = 0;
			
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
