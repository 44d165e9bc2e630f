/*
 * Moves the object 0.05 units per frame with the W, A, S and D keys and sets its z rotation to
 * face the direction of travel.
 */
using UnityEngine;

public class MOVE : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// The four checks are independent, so two held keys move the object diagonally and the
		// later check sets the rotation; W plus D ends facing 90. Assigning a Vector2 to position
		// sets z to 0.
		if (Input.GetKey (KeyCode.W)) {
			
			transform.rotation = Quaternion.Euler (new Vector3 (transform.rotation.x, transform.rotation.y, 180));
			transform.position = new Vector2(transform.position.x,transform.position.y + 0.05f);

		}
		if (Input.GetKey (KeyCode.S)) {
			
			transform.rotation = Quaternion.Euler (new Vector3 (transform.rotation.x, transform.rotation.y, 0));
			transform.position = new Vector2(transform.position.x,transform.position.y - 0.05f);
		}


		if (Input.GetKey(KeyCode.A)) {
			
			transform.rotation = Quaternion.Euler (new Vector3 (transform.rotation.x, transform.rotation.y, -90));
			transform.position = new Vector2(transform.position.x - 0.05f,transform.position.y);
		}
		if (Input.GetKey(KeyCode.D)) {
			
			transform.rotation = Quaternion.Euler (new Vector3 (transform.rotation.x, transform.rotation.y, 90));
			transform.position = new Vector2(transform.position.x + 0.05f,transform.position.y);
		}
	}
}
