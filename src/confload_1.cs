using UnityEngine;

/// <summary>
/// Confetti: plays the ParticleSystem of its own object.
/// </summary>
public class confload_1 : MonoBehaviour {

	public void Conf_on ()
	{
		GetComponent<ParticleSystem>().Play();
	}
}
