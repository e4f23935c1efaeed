using UnityEngine;
using System.Collections;

public class Bum : MonoBehaviour {
	
	public AudioSource udarac;
	private bool prekidac = true;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// The flag stops a new coroutine from starting every frame while the sound is playing.
		if(prekidac){
			StartCoroutine(Udario());
		}
	}
	
	
	
	
	IEnumerator Udario(){
		prekidac = false;
		udarac.Play();
		// The clip length is the wait, so the object deactivates only after the sound has played
		// out.
		yield return new WaitForSeconds(udarac.clip.length);
		prekidac = true;
		// Deactivating halts Update; reactivating the object plays the sound again because the
		// flag was already reset.
		gameObject.SetActive(false);
		
	}
	
}
