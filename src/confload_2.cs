using UnityEngine;

/// <summary>
/// Confetti: plays the ParticleSystem of its own object.
/// </summary>
public class confload_2 : MonoBehaviour {

	public void Conf_on_2 ()
	{
		GetComponent<ParticleSystem>().Play();
	}
}
