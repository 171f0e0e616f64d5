/*
 * Runs a timed freeze hazard. Entering the trigger restarts a clock and plays a sound. Staying
 * shows a countdown and blinks every object tagged Skins at quarter-second steps. Staying until
 * the clock reaches Inter_Freeze ends the stage through MakeCount, the player's Animator and
 * Primary, and UI_Game.RetryCmd. Update advances the clock every frame whether or not the player
 * is inside, so OnTriggerEnter must reset it for the countdown to start from full. Leaving
 * restores the skins, hides the countdown and stops the sound.
 */
using UnityEngine;
using UnityEngine.UI;

public class Freeze : MonoBehaviour {

	
	/// <summary>
	/// Seconds since the player last entered; it is advanced by Update and reset only in
	/// OnTriggerEnter.
	/// </summary>
	public float timeSet_Freeze;
	/// <summary>
	/// Seconds the player may stay inside before the stage is lost; Start sets it to 2, replacing
	/// any Inspector value.
	/// </summary>
	public float Inter_Freeze;
	public GameObject G6;
	MakeCount MK;

	private Animator anim1;

	Primary Prime;

	public AudioSource Freeze_Src_1;
	float aud_reducer;
	float aud_reducer_new;
	float tester_x;
	float tester_z;

	void Awake ()
	{
		Freeze_Src_1 = GetComponent<AudioSource>();
	}

// Use this for initialization
	void Start()
	{
		timeSet_Freeze = 0;
		Inter_Freeze = 2;
		G6 = GameObject.FindGameObjectWithTag("Blocks");
		MK = G6.GetComponent<MakeCount> ();

		aud_reducer = 1;
		aud_reducer_new = 1;
	}

	// Update is called once per frame
	void Update()
	{

		timeSet_Freeze = timeSet_Freeze + Time.deltaTime;
		
		
	}

	void OnTriggerEnter (Collider Hero)
	{

		if(Hero.tag == "Player")
		{
			timeSet_Freeze = 0;

			// Volume is StageData.Slider2 scaled to 40 percent; for example, 0.5 gives 0.2.
			Freeze_Src_1.volume = (StageData.Slider2)*(0.4f);
			Freeze_Src_1.Play();
		}
	}
	
	void OnTriggerStay (Collider Hero)
	{

		GameObject Player = GameObject.Find("ThePlayer");
		Prime = Player.GetComponent <Primary>();

		GameObject UI_GM_Obj = GameObject.Find("Timer");
		Canvas UI_GM = UI_GM_Obj.GetComponent <Canvas>();
		Text UI_GM_Txt = GameObject.Find("Timer_Value").GetComponent <Text>();

		GameObject[] FreezeBlock;
		FreezeBlock = GameObject.FindGameObjectsWithTag("Skins");

		// fa starts at 0 on every call, so the blink chain below replays from its first step on
		// each physics step. The skins end in the state set by the last quarter-second mark
		// passed: at 1.1 s four steps run and they end hidden, and at 1.3 s five run and they end
		// shown.
		int fa = 0;
				

		
		if(Hero.tag == "Player")
		{
			UI_GM.enabled = true;

			int timer_sec;

			// Whole seconds left, rounded. With Inter_Freeze at 2, 0.3 s elapsed shows 2 and 1.6 s
			// elapsed shows 0; a negative result leaves the previous text.
			timer_sec = Mathf.RoundToInt(Inter_Freeze - timeSet_Freeze);
			if(timer_sec >= 0)
			{
				UI_GM_Txt.text = "" + timer_sec;
			
			}


			if(timeSet_Freeze < Inter_Freeze)
			{

				if(timeSet_Freeze >= 0.25f && fa == 0)
				{
					fa = 1;
					int l;
					for(l = 0; l < FreezeBlock.Length; l++)
					{
						FreezeBlock[l].GetComponent<SkinnedMeshRenderer>().enabled = true;
					}
					

				}

				if(timeSet_Freeze >= 0.5f && fa == 1)
				{
					fa = 2;
					int l;
					for(l = 0; l < FreezeBlock.Length; l++)
					{
						FreezeBlock[l].GetComponent<SkinnedMeshRenderer>().enabled = false;
					}
					

				}

				if(timeSet_Freeze >= 0.75f && fa == 2)
				{
					fa = 3;
					int l;
					for(l = 0; l < FreezeBlock.Length; l++)
					{
						FreezeBlock[l].GetComponent<SkinnedMeshRenderer>().enabled = true;
					}
					

				}

				if(timeSet_Freeze >= 1f && fa == 3)
				{
					fa = 4;
					int l;
					for(l = 0; l < FreezeBlock.Length; l++)
					{
						FreezeBlock[l].GetComponent<SkinnedMeshRenderer>().enabled = false;
					}
					

				}

				if(timeSet_Freeze >= 1.25f && fa == 4)
				{
					fa = 5;
					int l;
					for(l = 0; l < FreezeBlock.Length; l++)
					{
						FreezeBlock[l].GetComponent<SkinnedMeshRenderer>().enabled = true;
					}
					

				}

				if(timeSet_Freeze >= 1.5f && fa == 5)
				{
					fa = 6;
					int l;
					for(l = 0; l < FreezeBlock.Length; l++)
					{
						FreezeBlock[l].GetComponent<SkinnedMeshRenderer>().enabled = false;
					}
					

				}

				if(timeSet_Freeze >= 1.75f && fa == 6)
				{
					fa = 7;
					int l;
					for(l = 0; l < FreezeBlock.Length; l++)
					{
						FreezeBlock[l].GetComponent<SkinnedMeshRenderer>().enabled = true;
					}
					

				}

				if(timeSet_Freeze >= 2f && fa == 7)
				{
					fa = 8;
					int l;
					for(l = 0; l < FreezeBlock.Length; l++)
					{
						FreezeBlock[l].GetComponent<SkinnedMeshRenderer>().enabled = false;
					}
					

				}

				if(timeSet_Freeze >= 2.25f && fa == 8)
				{
					fa = 9;
					int l;
					for(l = 0; l < FreezeBlock.Length; l++)
					{
						FreezeBlock[l].GetComponent<SkinnedMeshRenderer>().enabled = true;
					}
					

				}



				

			}

			// Ends the stage by flagging MakeCount as lost, setting walk animation state 5,
			// marking Primary complete and asking UI_Game for a retry. This repeats on each
			// physics step the player stays inside.
			if(timeSet_Freeze >= Inter_Freeze)
			{
				MK.GameOver = -1;

				anim1 = Player.GetComponent<Animator>();
				anim1.SetInteger("IsWalk",5);
				
				Prime.GameComplete = 1;

				GameObject.Find("UI_Handler").GetComponent <UI_Game>().RetryCmd();


			}

		}



	}

	/// <summary>
	/// When the player leaves, hides the countdown and makes every skin visible again, whatever
	/// blink step was last applied.
	/// </summary>
	void OnTriggerExit (Collider Hero)
	{
		if(Hero.tag != "Player")
		{
			return;
		}

		GameObject[] FreezeBlock;
		FreezeBlock = GameObject.FindGameObjectsWithTag("Skins");
		
		GameObject UI_GM_Obj = GameObject.Find("Timer");
		Canvas UI_GM = UI_GM_Obj.GetComponent <Canvas>();
		UI_GM.enabled = false;


		int fa;
		for(fa = 0; fa < FreezeBlock.Length; fa++)
		{
			FreezeBlock[fa].GetComponent<SkinnedMeshRenderer>().enabled = true;
			
		}




		Freeze_Src_1.Stop();

	}


}
