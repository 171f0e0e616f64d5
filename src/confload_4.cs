using UnityEngine;

/// <summary>
/// Confetti: plays the ParticleSystem of its own object.
/// </summary>
public class confload_4 : MonoBehaviour {

	public void Conf_on_4 ()
	{
		GetComponent<ParticleSystem>().Play();
	}
}
