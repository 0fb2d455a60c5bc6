/*
 * Removes its own GameObject 0.8 seconds after its Start runs.
 */
using UnityEngine;

public class ButtonParticleEffect : MonoBehaviour
{
	void Start ()
	{
		Destroy (gameObject, 0.8f);
	}

}
