/*
 * Turns the object into a life pickup. On player contact it plays a sound, saves one extra life,
 * shows a confirmation and destroys itself.
 */
using UnityEngine;

public class Life : MonoBehaviour {

	void OnTriggerEnter (Collider Other)
	{
		SmallAudio SA = GameObject.Find("WinLoseLifeCoin").GetComponent <SmallAudio> ();


		if(Other.tag == "Player")
		{


			
			
			SA.GameLifeMusic();
			
			
			Score.Player_Load();

			Score.Player_Save(PlayerProfile.Sequence_Data,PlayerProfile.Block_Data,(PlayerProfile.Life_Data+1),PlayerProfile.Cards_Data);

			Score.Player_Load();

			GameObject.Find("Conf_Life").GetComponent <confload_6> ().Conf_on_6();
			
			
			Destroy (gameObject);


		}
	}
}
