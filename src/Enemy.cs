/*
 * Runs a self-moving object that steps 0.02 units per frame down its local y axis while facing one
 * of four directions kept in Direction. Direction is redrawn every 7 seconds and changed on every
 * collision. After a 3-second delay, a bullet prefab spawns at posbullet every 2 seconds.
 */
using UnityEngine;

public class Enemy : MonoBehaviour {
	public int Health;

	public int Direction;
	public GameObject bullet;
	public Transform posbullet;


	// Use this for initialization
	void Start () {
		InvokeRepeating ("random", 7, 7);

		InvokeRepeating ("Fire", 3, 2);

		Health = 2;

		// Integer Random.Range excludes its upper bound, so Direction is 1 to 4.
		Direction = Random.Range (1, 5);
	}
	
	// Update is called once per frame
	void Update () {
		transform.Translate (0, -0.02f, 0);

		if (Direction == 1) {
			
			transform.rotation = Quaternion.Euler (0, 0, 90);
		}

		if (Direction == 2) {

			transform.rotation = Quaternion.Euler (0, 0, 270);
		}

		if (Direction == 3) {

			transform.rotation = Quaternion.Euler (0, 0, 180);
		}

		if (Direction == 4) {
			
			transform.rotation = Quaternion.Euler (0, 0, 0);
		}
	}

	void OnCollisionEnter2D(Collision2D col){



		// Each branch redraws until the value differs, so a collision always turns the object; for
		// example, Direction 2 becomes 1, 3 or 4.
		if (Direction == 1) {
			do { 
				Direction = Random.Range (1, 5);
			 } while(Direction ==1);
		}
		else if (Direction == 2) {
			do { 
				Direction = Random.Range (1, 5);
			} while(Direction ==2);
		} 
		else if (Direction == 3) {
			do { 
				Direction = Random.Range (1, 5);
			} while(Direction ==3);
		} 
		else if (Direction == 4) {
			do { 
				Direction = Random.Range (1, 5);
			} while(Direction ==4);
		} 



	}
	void random(){

		Direction = Random.Range(1,5);
	}

	void Fire(){
	


		Instantiate (bullet, posbullet.position, posbullet.rotation);

	}
}
