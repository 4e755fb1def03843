/*
 * Handles a falling crate's trigger contacts. At a holder it freezes in place and messages the
 * main camera to close the arms. At a catcher it is scored, frozen and parented to the catcher. At
 * an exploder it is counted as smashed, costs a miss, resets the streak and is knocked upward.
 * Dropped and MenuDropped retag it only once, so PackageEater can tell a game drop from a menu
 * drop.
 */
using UnityEngine;

public class Package : MonoBehaviour {

	public bool dropped;
	public bool broken;

	void OnTriggerEnter(Collider col){
		if (col.gameObject.tag == "PackageHolder"){
			rigidbody.isKinematic = true;
			transform.position = col.gameObject.transform.position;
			GameObject.FindWithTag("MainCamera").SendMessage("CloseArms");
		} 
		
		if (col.gameObject.tag == "PackageCatcher" && broken == false){
			GameObject.FindWithTag("MainCamera").SendMessage("ThudSound");
			// Clearing the tag and disabling the collider keep later triggers, including
			// PackageEater's tag checks, from counting this crate again.
			transform.tag = "Untagged";
			GetComponent<BoxCollider>().enabled = false;
			rigidbody.isKinematic = true;
			transform.parent = col.gameObject.transform;
			GameObject.FindWithTag("MainCamera").SendMessage("AddScore");

		}

		// A smash costs a miss and resets the streak once per crate; a smashed crate is not caught.
		if (col.gameObject.tag == "PackageExploder" && broken == false){


			// LifetimeExploded persists across sessions; a missing key reads as 0, so the first
			// smash stores 1.
			int lifetimeExploded = PlayerPrefs.GetInt("LifetimeExploded");
			PlayerPrefs.SetInt("LifetimeExploded", ++lifetimeExploded);
			GameObject.FindWithTag("MainCamera").SendMessage("CrateSmashedSound");
			transform.tag = "Untagged";
			transform.FindChild("package").GetComponent<SpriteRenderer>().enabled = false;
			transform.FindChild("package_exploded").GetComponent<SpriteRenderer>().enabled = true;
			GameObject.FindWithTag("MainCamera").GetComponent<GameSceneGUI>().streak = 0;
			GameObject.FindWithTag("MainCamera").GetComponent<GameSceneGUI>().missesLeft -- ;
			if (broken == false){
				broken = true;
				rigidbody.AddForce(Vector3.up * 1000);
				Vector3 pos = transform.position;
				pos.z = -3;
				transform.position = pos;
			}
		}

		if (col.gameObject.tag == "SplashSoundTrigger"){ 
			GameObject.FindWithTag("MainCamera").SendMessage("SplashSound");

		}
	}

	void Dropped(){
		if(dropped == false){
			dropped = true;
			transform.tag = "DroppedPackage";
		}
	}

	void MenuDropped(){
		if(dropped == false){
			dropped = true;
			transform.tag = "MenuPackage";
		}
	}


}
