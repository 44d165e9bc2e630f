/*
 * Moves a projectile along its local x axis by 0.1 units per frame and destroys it after three
 * seconds or when its trigger meets a wall or player.
 */
using UnityEngine;

public class BulletEnm : MonoBehaviour {
	public GameObject fier;
	public GameObject fier2;
	// Use this for initialization
	void Start () {
		Destroy (gameObject,3);
	}
	
	// Update is called once per frame
	void Update () {
		transform.Translate (0.1f,0,0);
	}

	/// <summary>
	/// An object named wall removes only this projectile, spawning fier here; a wall2 or Player tag
	/// also destroys the other object, spawning fier or fier2 at its position.
	/// </summary>
	void OnTriggerEnter2D(Collider2D col){
		if (col.gameObject.name == "wall") {
			Instantiate (fier,transform.position,transform.rotation);
			Destroy(gameObject);
		}

		if (col.gameObject.tag == "wall2") {
			Instantiate (fier,col.transform.position,transform.rotation);
			Destroy(col.gameObject);
			Destroy(gameObject);
		}

		if (col.gameObject.tag == "Player") {
			Instantiate(fier2,col.transform.position,transform.rotation);
			Destroy(col.gameObject);
			Destroy(gameObject);
		}
	}
}
