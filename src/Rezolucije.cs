/*
 * Places a fixed set of scene objects once at startup to suit the screen's aspect ratio. Start
 * divides width by height and picks one of four hard-coded layouts, testing the widest first.
 * Update does nothing.
 */
using UnityEngine;

public class Rezolucije : MonoBehaviour {

	public GameObject Geek;
	public GameObject Gee;
	public GameObject leteci;
	public GameObject leteciR;
	public GameObject leteciRR;

	public GameObject Pauza;

	// Use this for initialization
	void Start () {

		// Uses the game window's size, which is the display's on a phone.
		int sirina = 	Screen.width;
        int visina =    Screen.height;
        // The float cast avoids integer division, so 1920x1080 gives about 1.78 instead of 1.
        float rezolucija = (float)sirina/visina;


        // Shared points for the three leteci objects, which always land on the same spot.
        Vector3 lx = new Vector3(-0.5f, 0, 0);
        Vector3 mx = new Vector3(0, 0, 0);
        Vector3 rx = new Vector3(0.5f, 0, 0);
        Vector3 rxx = new Vector3(1f, 0, 0);


        // 1920x1080 (1.78) takes this branch, 1280x800 (1.6) the next, and 1024x768 (1.33) the
        // final else. Each narrower layout moves Geek, Gee and the leteci objects 0.5 right and
        // Pauza 0.5 left.
        if (rezolucija > 1.69f){
        	Geek.transform.position =  new Vector3(-1.7f, -1f, 0);
        	Gee.transform.position =  new Vector3(-7.5f, -1f, 0);
        	leteci.transform.position = lx;
        	leteciR.transform.position = lx;
        	leteciRR.transform.position = lx;
        	Pauza.transform.position = new Vector3(7.5f, 4.8f, 0);
        } else if (rezolucija > 1.59f){
        		Geek.transform.position =  new Vector3(-1.2f, -1f, 0);
        		Gee.transform.position =  new Vector3(-7f, -1f, 0);
        		leteci.transform.position = mx;
        		leteciR.transform.position = mx;
        		leteciRR.transform.position = mx;
        		Pauza.transform.position = new Vector3(7, 4.8f, 0);
		} else if (rezolucija > 1.49f){
			Geek.transform.position =  new Vector3(-0.7f, -1f, 0);
			Gee.transform.position =  new Vector3(-6.5f, -1f, 0);
			leteci.transform.position = rx;
        	leteciR.transform.position = rx;
        	leteciRR.transform.position = rx;
        	Pauza.transform.position = new Vector3(6.5f, 4.8f, 0);
		}
			else {
				Geek.transform.position =  new Vector3(-0.2f, -1f, 0);
				Gee.transform.position =  new Vector3(-6f, -1f, 0);
				leteci.transform.position = rxx;
        		leteciR.transform.position = rxx;
        		leteciRR.transform.position = rxx;
        		Pauza.transform.position = new Vector3(6f, 4.8f, 0);
			}

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
