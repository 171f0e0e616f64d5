using UnityEngine;

/// <summary>
/// Confetti: plays the ParticleSystem of its own object.
/// </summary>
public class confload_6 : MonoBehaviour {

	public void Conf_on_6 ()
	{
		GetComponent<ParticleSystem>().Play();
	}
}
