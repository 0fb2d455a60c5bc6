using UnityEngine;

public class ExplodeBehavior : MonoBehaviour
{
	[Tooltip("How long it takes for the particle to disappear")]
	public float deathTime;
	void Start ()
	{
		// Removes the object after deathTime seconds; zero removes it at the end of this frame.
		Destroy (gameObject, deathTime);
	}

}
