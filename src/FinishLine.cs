using UnityEngine;

public class FinishLine : MonoBehaviour {

	// Read and cleared by GameManager, which completes the level while it is true.
	public static bool Finished;

	void OnTriggerEnter (Collider Col) {
		if(Col.gameObject.tag=="Player") {
			Finished = true;
		}
	}
}
