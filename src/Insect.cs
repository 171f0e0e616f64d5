/*
 * Makes a hazard that loads its animator controller from Resources and ends the stage on contact
 * with the player. On contact it sets the loss flags and result text, switches the player to
 * animation state 5, and recolors the player's dress, hair, eyes and body materials to one tint.
 */
using UnityEngine;

public class Insect : MonoBehaviour {

	public GameObject G4;

	MakeCount MK;

	private Animator anim1;

	Primary Prime;

	GameObject G6;

	// Use this for initialization
	void Start ()
	{
		G4 = GameObject.FindGameObjectWithTag("Blocks");
		MK = G4.GetComponent<MakeCount> ();
		
		GameObject Player = GameObject.Find("ThePlayer");
		anim1 = Player.GetComponent<Animator>();
		
		Prime = Player.GetComponent <Primary>();

		string filePath = "Insect_Controller";
		
		
		// Resources.Load returns null when no asset named Insect_Controller exists, which leaves
		// the Animator without a controller.
		GetComponent<Animator>().runtimeAnimatorController = (RuntimeAnimatorController)Resources.Load(filePath);
		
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

			MK.T2.text = "Answer : You Lose";

			anim1.SetInteger("IsWalk",5);
			
			Prime.GameComplete = 1;

			GameObject PlayerDress;
			GameObject PlayerHair;
			GameObject PlayerEyes;
			GameObject PlayerBody;

			PlayerDress = GameObject.Find("Dress");
			PlayerHair = GameObject.Find("Hair");
			PlayerEyes = GameObject.Find("Eyes");
			PlayerBody = GameObject.Find("Body");

			
			PlayerDress.GetComponent<SkinnedMeshRenderer> ().materials [0].color = new Color32 (117, 191, 0, 255);
			PlayerHair.GetComponent<SkinnedMeshRenderer> ().materials [0].color = new Color32 (117, 191, 0, 255);
			PlayerEyes.GetComponent<SkinnedMeshRenderer> ().materials [0].color = new Color32 (117, 191, 0, 255);
			// Eyes and Body are tinted on two material slots, so their renderers need at least two
			// materials.
			PlayerEyes.GetComponent<SkinnedMeshRenderer> ().materials [1].color = new Color32 (117, 191, 0, 255);
			PlayerBody.GetComponent<SkinnedMeshRenderer> ().materials [0].color = new Color32 (117, 191, 0, 255);
			PlayerBody.GetComponent<SkinnedMeshRenderer> ().materials [1].color = new Color32 (117, 191, 0, 255);

		}
	}
	
	void OnTriggerStay (Collider Hero)
	{
		// Repeats the loss flags on every physics step the player stays inside, but not the
		// recolor, which runs once on entry.
		if(Hero.tag == "Player")
		{
			MK.GameOver = -1;

			MK.T2.text = "Answer : You Lose";
			
			anim1.SetInteger("IsWalk",5);
			
			Prime.GameComplete = 1;
			
		}
	}

	void OnTriggerExit (Collider Hero)
	{

	}

}
