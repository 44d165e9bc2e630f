using UnityEngine;

public class destroy : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Removes the effect object two seconds after it spawns.
		Destroy (gameObject, 2);
	}
	
}
