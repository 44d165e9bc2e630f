/*
 * Moves the tank transform through public press and release methods. Each direction's press method
 * sets its flag, and its release method clears that flag. Update moves 0.05 units per frame for
 * every set flag. A press method never sets its flag while another direction is held. Press and
 * release also switch the animator's walk bool, and Fire spawns the bullet prefab at posbullet.
 */
using UnityEngine;

public class touch : MonoBehaviour {
	public Transform tank ;
		 public bool chkdown ;
	public bool chkdonwD;
		public bool chkdonwR;
	public bool chkdonwL;
	public GameObject bullet;
	public Transform posbullet; 

	public Animator anim;
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		// chkdown moves up with z rotation 180, chkdonwD moves down at 0, chkdonwR moves right at
		// 90, and chkdonwL moves left at -90.
		if (chkdown) {
			tank.rotation = Quaternion.Euler (new Vector3 (tank.rotation.x, tank.rotation.y, 180));
			tank.position = new Vector2 (tank.position.x, tank.position.y + 0.05f);
		}
		if (chkdonwD) {
			tank.rotation = Quaternion.Euler (new Vector3 (tank.rotation.x, tank.rotation.y, 0));
			tank.position = new Vector2 (tank.position.x, tank.position.y - 0.05f);
		}
		if (chkdonwR) {
						tank.rotation = Quaternion.Euler (new Vector3 (tank.rotation.x, tank.rotation.y, 90));
						tank.position = new Vector2 (tank.position.x + 0.05f, tank.position.y);
				}
		if (chkdonwL) {
			tank.rotation = Quaternion.Euler (new Vector3 (tank.rotation.x, tank.rotation.y, -90));
			tank.position = new Vector2 (tank.position.x - 0.05f, tank.position.y);
		}
	
	}
	/// <summary>
	/// A press counts only when the other three flags are clear; for example, while chkdonwR is
	/// set, calling donw changes nothing.
	/// </summary>
	public void donw(){
				if (chkdonwD == false &&chkdonwR == false &&chkdonwL == false) 
			{
				chkdown = true;
				anim.SetBool ("walk", true);
		}

	}
	/// <summary>
	/// Release clears its own flag and sets walk to false without checking the other flags.
	/// </summary>
	public void up(){
						anim.SetBool ("walk", false);
						chkdown = false;
		}

	public void DonwD(){
		if (chkdown== false &&chkdonwR == false &&chkdonwL == false) {
						chkdonwD = true;
						anim.SetBool ("walk", true);
}
	}
	public void UPD(){
						anim.SetBool ("walk", false);
						chkdonwD = false;
		}

	public void DonwR(){
		if (chkdown== false &&chkdonwD == false &&chkdonwL == false) {
			chkdonwR = true;
			anim.SetBool ("walk", true);
		}
	}
	public void UPR(){
		anim.SetBool ("walk", false);
		chkdonwR = false;
	}

	public void DonwL(){
		if (chkdown== false &&chkdonwD == false &&chkdonwR == false) {
			chkdonwL = true;
			anim.SetBool ("walk", true);
		}
	}
	public void UPL(){
				anim.SetBool ("walk", false);
				chkdonwL = false;
		}
	public void Fire(){
		Instantiate (bullet, posbullet.position, posbullet.rotation);


		
	}
}
