using UnityEngine;

/// <summary>
/// On each thrown tool. Anim sets tacno and turns the collider on for a right answer; the first
/// zombie the tool touches then takes one hit, and the tool goes dark until Anim throws it again.
/// </summary>
public class Kolizija : MonoBehaviour {

	public bool tacno = false;

	void OnTriggerEnter(Collider other) {
		brainiacprati zombi = other.GetComponent<brainiacprati>();
		if(tacno && zombi != null) {
			zombi.Damage();
			tacno = false;
			collider.enabled = false;
			renderer.enabled = false;
		}
	}
}
