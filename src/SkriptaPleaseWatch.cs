using UnityEngine;

/// <summary>
/// Please-watch dialog, opened by Next on the win screen while a video is owed. Watch asks the
/// Android activity for the video and Close hides the dialog; the activity answers "da" into
/// Odgledao once the video was watched, which opens the owed level and moves on.
/// </summary>
public class SkriptaPleaseWatch : MonoBehaviour {

	public GameObject HolderWon;


		public Transform DugmeGledaj;
		public Transform DugmeZatvori;


	// Update is called once per frame
	void Update () {

		if (Input.GetMouseButtonDown(0))
			{

		RaycastHit HitInfo;
		Ray MyRay = Camera.main.ScreenPointToRay(Input.mousePosition);

		if(Physics.Raycast(MyRay, out HitInfo))

		{

		if(HitInfo.transform==DugmeGledaj.transform)
				{
					PustiVideo();
				}
				if(HitInfo.transform==DugmeZatvori.transform)
				{
					this.gameObject.SetActive(false);
				}

			}

		}

	}

	void Odgledao(string odgledao)
	{
		// "rbvidea" is the owed video that YouWon.Provera wrote: 1 opens level 6, 2 level 16.
		if(odgledao == "da")
		{
			HolderWon.GetComponent<YouWon>().OdgledaoVideo(new int[] {PlayerPrefs.GetInt("tezina"), PlayerPrefs.GetInt("rbvidea")});
			this.gameObject.SetActive(false);
		}
	}

	void PustiVideo() {using(AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer") ) {using( AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity") ) {obj_Activity.Call("PustiVideo");}}}
}
