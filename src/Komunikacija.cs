using UnityEngine;

/// <summary>
/// Asks the Android activity whether the device is online with a video ad ready; the activity
/// answers "da" or "ne" into OnlineDaNe.
/// </summary>
public class Komunikacija : MonoBehaviour {

public bool online_i_ima_video_reklame = false;

public void ProveriOnline() {using(AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer") ) {using( AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity") ) {obj_Activity.Call("ProveriOnline");}}}

void OnlineDaNe(string dailine) {
if(dailine == "da" ) { Debug.Log("jeste online i ima video reklame"); online_i_ima_video_reklame = true; }
else if(dailine == "ne" ) { Debug.Log("nije online i ima video reklame"); online_i_ima_video_reklame = false; }
}
}
