/*
 * When this collider meets an object tagged Finish, sets the parent Animator's isArrive flag.
 */
using UnityEngine;

public class Trigger : MonoBehaviour {

	public void OnTriggerEnter (Collider Col) {
		if(Col.gameObject.tag=="Finish") { 
		    gameObject.transform.parent.gameObject.GetComponent<Animator>().SetBool("isArrive",true);
            Debug.Log("train arrive");
         }

	}
}
