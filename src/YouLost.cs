using UnityEngine;

/// <summary>
/// Game-over screen: freezes the game, then on tap either returns to the menu or reloads the
/// current scene, reporting the level first.
/// </summary>
public class YouLost : MonoBehaviour {

    public Transform DugmeMenu;
    public Transform DugmeRestart;

	// Use this for initialization
	void Start () 
	{
		// Stops scaled time while this screen is up; each button sets it back to 1 before loading,
		// otherwise the next scene would start frozen.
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
                    // Both flags are set before loading scene 0.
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
		// The reported level is the one stored for the current difficulty; an unknown tezina
		// reports 0.
		int temp1 = PlayerPrefs.GetInt("nivo1");
		int temp2 = PlayerPrefs.GetInt("nivo2");
		int temp3 = PlayerPrefs.GetInt("nivo3");

		int temp = 0;
		int tezina = PlayerPrefs.GetInt ("tezina");
		if (tezina == 1) { temp =  temp1; }
		else if (tezina == 2) { temp =  temp2; }
		else if (tezina == 3) { temp =  temp3; }

		// Calls a method on the current Android activity; this works only in an Android player,
		// and the activity must define FluriRestartLost taking an int.
		using(AndroidJavaClass _unityActivity = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) 
		{   
			using(AndroidJavaObject _currentActivity = _unityActivity.GetStatic<AndroidJavaObject>("currentActivity"))   
			{
				_currentActivity.Call("FluriRestartLost",temp);
			}
		}
	}
	void FluriMeni()
	{
		int temp1 = PlayerPrefs.GetInt("nivo1");
		int temp2 = PlayerPrefs.GetInt("nivo2");
		int temp3 = PlayerPrefs.GetInt("nivo3");
		
		int temp = 0;
		int tezina = PlayerPrefs.GetInt ("tezina");
		if (tezina == 1) { temp =  temp1; }
		else if (tezina == 2) { temp =  temp2; }
		else if (tezina == 3) { temp =  temp3; }

		using(AndroidJavaClass _unityActivity = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) 
		{   
			using(AndroidJavaObject _currentActivity = _unityActivity.GetStatic<AndroidJavaObject>("currentActivity"))   
			{
				_currentActivity.Call("FluriMeniLost",temp);   
			}
		}
	}

	void Reklame2()
	{
		using(AndroidJavaClass _unityActivity = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) 
		{   
			using(AndroidJavaObject _currentActivity = _unityActivity.GetStatic<AndroidJavaObject>("currentActivity"))   
			{
				_currentActivity.Call("Chartboost");
			}
		}
	}
}
