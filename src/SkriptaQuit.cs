/*
 * Runs a quit confirmation dialog. Clicking the Yes object resumes normal time, sets two
 * PlayerPrefs flags and loads scene 0. Clicking No or pressing Escape hides this dialog and shows
 * the pause holder again.
 */
using UnityEngine;

public class SkriptaQuit : MonoBehaviour {

	public GameObject HolderPauza;


		public Transform DugmeYes;
		public Transform DugmeNo;
		


	public TextMesh AreYouSure;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
		if (Input.GetMouseButtonDown(0))
			{
			
		RaycastHit HitInfo;
		Ray MyRay = Camera.main.ScreenPointToRay(Input.mousePosition);

		if(Physics.Raycast(MyRay, out HitInfo))

		{
		
		if(HitInfo.transform==DugmeYes.transform)
				{
					
					// Time.timeScale is global and survives a scene load, so it is restored before
					// loading.
					Time.timeScale = 1.0f;
					PlayerPrefs.SetInt("izdruge",1);
					PlayerPrefs.SetInt("izdruge2",1);
					Application.LoadLevel(0);
					
				
				}
				if(HitInfo.transform==DugmeNo.transform)
				{
					
						HolderPauza.SetActive(true);
						this.gameObject.SetActive(false);
					
				}
					
			}

		}
		
		
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			
					HolderPauza.SetActive(true);
						this.gameObject.SetActive(false);
		}
		
		
	}
}
