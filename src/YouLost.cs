/*
 * Runs the lost screen: Start stops game time and calls the Android activity's Chartboost method,
 * and Update waits for a click on the menu or restart button. Both paths set Time.timeScale back
 * to 1 before loading a scene, since time scale is global and would otherwise stay frozen there.
 * Both also report the current level to the activity first.
 */
using UnityEngine;

public class YouLost : MonoBehaviour {

    public Transform DugmeMenu;
    public Transform DugmeRestart;

	// Use this for initialization
	void Start () 
	{
		// Update still runs at time scale 0, so the buttons keep working.
		Time.timeScale = 0;

		Reklame2 ();
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (Input.GetMouseButtonDown(0))
		{
			RaycastHit hit;
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

			if (Physics.Raycast(ray, out hit))
			{
				if (hit.transform == DugmeMenu.transform)
				{
					Time.timeScale = 1;
                    // These flags are set only on the menu path, not on restart.
                    PlayerPrefs.SetInt("izdruge", 1);
                    PlayerPrefs.SetInt("izdruge2", 1);
					FluriMeni ();
					Application.LoadLevel(0);
				}
				else if(hit.transform == DugmeRestart.transform)
				{
					Time.timeScale = 1;
					FluriRestart();
					Application.LoadLevel(Application.loadedLevel);
				}
			}
		}
	}
	void FluriRestart()
	{
		// Stays 0 when the saved difficulty is not 1, 2 or 3; a missing level key also reads as 0.
		int nivo = 0;
		int tezina = PlayerPrefs.GetInt ("tezina");
		if (tezina == 1) { nivo = PlayerPrefs.GetInt("nivo1"); }
		else if (tezina == 2) { nivo = PlayerPrefs.GetInt("nivo2"); }
		else if (tezina == 3) { nivo = PlayerPrefs.GetInt("nivo3"); }

		using(AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) 
		{   
			using(AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))   
			{
				obj_Activity.Call("FluriRestartLost",nivo);
			}
		}
	}
	void FluriMeni()
	{
		int nivo = 0;
		int tezina = PlayerPrefs.GetInt ("tezina");
		if (tezina == 1) { nivo = PlayerPrefs.GetInt("nivo1"); }
		else if (tezina == 2) { nivo = PlayerPrefs.GetInt("nivo2"); }
		else if (tezina == 3) { nivo = PlayerPrefs.GetInt("nivo3"); }

		using(AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) 
		{   
			using(AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))   
			{
				obj_Activity.Call("FluriMeniLost",nivo);   
			}
		}
	}

	void Reklame2()
	{
		using(AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) 
		{   
			using(AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))   
			{
				obj_Activity.Call("Chartboost");
			}
		}
	}
}
