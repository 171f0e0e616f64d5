/*
 * A static hammer hazard: touching its trigger flags the stage as lost through MakeCount and asks
 * UI_Game for a retry, without setting the player animation or completion flag.
 */
using UnityEngine;

public class Hammer_2 : MonoBehaviour {

	public float timeSet_Hammer;
	public float Inter_Hammer;
	public float Outer_Hammer;
	public GameObject G3;
	MakeCount MK;
	
	
	// Use this for initialization
	void Start ()
	{
		timeSet_Hammer = 0;
		Inter_Hammer = 3;
		Outer_Hammer = 1;
		G3 = GameObject.FindGameObjectWithTag("Blocks");
		MK = G3.GetComponent<MakeCount> ();
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	

	void OnTriggerEnter (Collider Hero)
	{
		if(Hero.tag == "Player")
		{
			MK.GameOver = -1;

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
