/*
 * Runs the level-won screen. On Start, and again from each star method, Provera reads the
 * difficulty ("tezina") and that difficulty's level from PlayerPrefs and unlocks one more level.
 * When the Komunikacija component reports online with video ads, it instead holds the unlock at 5
 * or 15 until a video is watched. The star methods store the best star count, hide the stars and
 * freeze time, and a coroutine then animates one to three stars. Update turns clicks into button
 * actions, and OdgledaoVideo lifts a held unlock and advances.
 */
using UnityEngine;
using System.Collections;

public class YouWon : MonoBehaviour {

/// <summary>
/// Update compares the raycast hit's transform with these, so each button object needs a collider
/// to be clickable.
/// </summary>
public Transform DugmeNextLevel, DugmeRestart, DugmeMenu;
public GameObject DugmeFacebook, PrvaZvezdica, DrugaZvezdica, TrecaZvezdica;
public AudioSource ZvukZaZvezdicu1, ZvukZaZvezdicu2, ZvukZaZvezdicu3;
/// <summary>
/// zazvezdice is the star key built in Provera, e.g. difficulty 2, level 7 gives "zvezdica27".
/// nivozaface is the level just won. postovao is set once the Facebook button posts while logged
/// in.
/// </summary>
private bool postovao = false; private string zazvezdice= string.Empty; private int nivozaface= 1; private bool ZvezdiceSePrikazuju= false;
/// <summary>
/// Set by OdgledaoVideo: first digit is the difficulty, second is the gate (1 lifts the unlock from
/// 5 to 6, 2 lifts it from 15 to 16).
/// </summary>
private bool odgledaovideo11 = false, odgledaovideo12 = false, odgledaovideo21 = false, odgledaovideo22 = false, odgledaovideo31 = false, odgledaovideo32 = false;
/// <summary>
/// Set by Provera when the unlock is held at a gate. While any is true, Next Level opens
/// DijalogPleaseWatch and the star coroutines skip the interstitial ad.
/// </summary>
private bool trebadagleda11=false , trebadagleda12=false , trebadagleda21=false , trebadagleda22=false , trebadagleda31=false , trebadagleda32=false ;
public Transform Komunikacija_skripta;
/// <summary>
/// Copied from Komunikacija in ProveriOnline or set by OnlineDaNe; Provera reads it to decide
/// whether a gate can hold the unlock.
/// </summary>
private bool online_i_ima_video_reklame = false;
public GameObject DijalogPleaseWatch;

/// <summary>
/// The star methods call Provera again, but the stored unlock then equals level + 1, so the check
/// in Provera fails and nothing is unlocked twice.
/// </summary>
void Start() { Provera();
}

/// <summary>
/// The array's difficulty is replaced by the stored one, and its place is replaced whenever a gate
/// flag is set. Example: difficulty 1, level 5 won with omogucen1 at 5 and trebadagleda11 set gives
/// mesto 1, so omogucen1 becomes 6 and NextLevel loads level 6.
/// </summary>
public void OdgledaoVideo(int[] tezinaimesto) {
Debug.Log("funkcija Odgledao Video");
int tezina = tezinaimesto[0];
int mesto = tezinaimesto[1];

tezina = PlayerPrefs.GetInt("tezina");

if(trebadagleda11 || trebadagleda21 || trebadagleda31) { mesto = 1;}
else if(trebadagleda12 || trebadagleda22 || trebadagleda32) { mesto = 2;}

// The unlock is written one past the gate, so the next Provera increments normally from there.
if(tezina == 1) { if(mesto == 1) {odgledaovideo11 = true; PlayerPrefs.SetInt("omogucen1" , 6);} else if(mesto == 2) {odgledaovideo12 = true; PlayerPrefs.SetInt("omogucen1" , 16);} }

if(tezina == 2) { if(mesto == 1) {odgledaovideo21 = true; PlayerPrefs.SetInt("omogucen2" , 6);} else if(mesto == 2) { odgledaovideo22 = true; PlayerPrefs.SetInt("omogucen2" , 16);}  }

if(tezina == 3) { if(mesto == 1) {odgledaovideo31 = true; PlayerPrefs.SetInt("omogucen3" , 6);} else if(mesto == 2) {odgledaovideo32 = true; PlayerPrefs.SetInt("omogucen3" , 16);}  }

NextLevel();
}

/// <summary>
/// Requires Komunikacija_skripta to carry a Komunikacija component.
/// </summary>
private void ProveriOnline() {
online_i_ima_video_reklame = Komunikacija_skripta.GetComponent<Komunikacija>().online_i_ima_video_reklame;
Debug.Log("Proveri online : " + online_i_ima_video_reklame);
}

/// <summary>
/// Message receiver: any string other than "da" or "ne" leaves the flag as it is. The next Provera
/// overwrites it from Komunikacija.
/// </summary>
void OnlineDaNe(string dailine) {
if(dailine == "da" ) { Debug.Log("jeste online i ima video reklame"); online_i_ima_video_reklame = true; }
else if(dailine == "ne" ) { Debug.Log("nije online i ima video reklame"); online_i_ima_video_reklame = false; }
}

void Provera() {
ProveriOnline();
// For a difficulty outside 1–3, no branch runs and only the Facebook button and Tostuj follow.
int tezina = PlayerPrefs.GetInt("tezina");int omogucen = 1;
if(tezina == 1) {
omogucen = PlayerPrefs.GetInt("omogucen1"); nivozaface = PlayerPrefs.GetInt("nivo1"); zazvezdice = "zvezdica1" + nivozaface;
Debug.Log("nivozaface + 1" + (nivozaface + 1) + " a omogucen : " + omogucen);
// Replaying an older level leaves the unlock alone. Example: nivo1 4 and omogucen1 4 gives 5 > 4,
// so the unlock becomes 5.
if(nivozaface + 1 > omogucen) { 
if(online_i_ima_video_reklame) { //proveri da li je online i da li ima video ad za prikazivanje
// Winning level 5 with the unlock at 5 while online sets rbvidea 1 and the flag but keeps 5;
// offline it simply becomes 6.
if(omogucen == 5) { PlayerPrefs.SetInt("rbvidea" , 1); trebadagleda11 = true; }
else if(omogucen == 15) { PlayerPrefs.SetInt("rbvidea" , 2); trebadagleda12 = true; }
else omogucen ++;
}
else omogucen ++;
// Levels stop at 30, matching the sl < 31 limit in NextLevel.
if(omogucen > 30) omogucen = 30;
PlayerPrefs.SetInt("omogucen1" , omogucen);
}
}
else if(tezina == 2) {
omogucen = PlayerPrefs.GetInt("omogucen2"); nivozaface = PlayerPrefs.GetInt("nivo2"); zazvezdice = "zvezdica2" + nivozaface;
if(nivozaface + 1 > omogucen) {
if(online_i_ima_video_reklame) { //proveri da li je online i da li ima video ad za prikazivanje
if(omogucen == 5) { PlayerPrefs.SetInt("rbvidea" , 1); trebadagleda21 = true;}
else if(omogucen == 15) { PlayerPrefs.SetInt("rbvidea" , 2); trebadagleda22 = true;}
else omogucen ++;
}
else omogucen ++;
if(omogucen > 30) omogucen = 30;
PlayerPrefs.SetInt("omogucen2" , omogucen);
}
}
else if(tezina == 3) {
omogucen = PlayerPrefs.GetInt("omogucen3"); nivozaface = PlayerPrefs.GetInt("nivo3"); zazvezdice = "zvezdica3" + nivozaface;
if(nivozaface + 1 > omogucen) {
if(online_i_ima_video_reklame) { //proveri da li je online i da li ima video ad za prikazivanje
if(omogucen == 5) { PlayerPrefs.SetInt("rbvidea" , 1); trebadagleda31 = true;}
else if(omogucen == 15) { PlayerPrefs.SetInt("rbvidea" , 2); trebadagleda32 = true;}
else omogucen ++;
}
else omogucen ++;
if(omogucen > 30) omogucen = 30;
PlayerPrefs.SetInt("omogucen3" , omogucen);
}
}

// The Facebook button is shown even for a difficulty outside 1–3.
DugmeFacebook.SetActive(true);
Tostuj();
}

/// <summary>
/// Posts the milestone on leaving the screen, unless the player already posted with the Facebook
/// button here.
/// </summary>
void Postovanje() { if(!postovao) PostujNaFace();
}

/// <summary>
/// A mouse click, or a touch reported as one, is cast from the main camera onto the button
/// colliders.
/// </summary>
void Update() {

if(Input.GetMouseButtonDown (0)) {
RaycastHit hit; 
Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

// Menu and Restart set Time.timeScale back to 1, which Deaktiviraj and the star coroutines leave
// at 0, before loading a scene. The Facebook button posts level 0 when the "facebook" pref isn't
// 1; otherwise it posts the current level and sets postovao.
if(Physics.Raycast(ray , out hit)  ) {
if(hit.transform == DugmeNextLevel.transform) {
// Any pending video blocks advancing until OdgledaoVideo runs.
if(trebadagleda11 || trebadagleda12 || trebadagleda21 || trebadagleda22 || trebadagleda31 || trebadagleda32) { DijalogPleaseWatch.SetActive(true); }
else NextLevel();
} else if(hit.transform == DugmeMenu.transform) {  ObustaviReklame(); Time.timeScale = 1; PlayerPrefs.SetInt("izdruge", 1); PlayerPrefs.SetInt("izdruge2", 1); Postovanje(); FluriMeni();  Application.LoadLevel(0); }
else if(hit.transform == DugmeRestart.transform) { ObustaviReklame(); FluriRestart(); Time.timeScale = 1; Postovanje(); Application.LoadLevel(Application.loadedLevel); }
else if(hit.transform == DugmeFacebook.transform) { if(PlayerPrefs.GetInt("facebook") != 1) Postuj(0); else {Postuj(nivozaface); postovao = true; } }
}}
}

/// <summary>
/// Advances the stored level. Past 30, it moves on to the next difficulty at that difficulty's
/// saved level, and after difficulty 3 it returns to scene 0.
/// </summary>
void NextLevel() {

ObustaviReklame();

int tezina = PlayerPrefs.GetInt("tezina");
int sl = 1;
if(tezina == 1) { sl = PlayerPrefs.GetInt("nivo1");} else if(tezina == 2) { sl = PlayerPrefs.GetInt("nivo2");} else if(tezina == 3) { sl = PlayerPrefs.GetInt("nivo3");}
sl ++;
// Level 30 won gives sl 31, which isn't stored, so nivoN stays 30.
if(sl < 31 ) {
if(tezina == 1) { PlayerPrefs.SetInt("nivo1" , sl);} else if(tezina == 2) { PlayerPrefs.SetInt("nivo2" , sl);} else if(tezina == 3) { PlayerPrefs.SetInt("nivo3" , sl);}
}

Debug.Log("sledeci nivo : " + sl);
// Restores normal time before any scene load, since the star coroutines leave it at 0.
Time.timeScale = 1;
// The same scene is reloaded and builds the next level from the stored prefs.
if(sl < 31) { Postovanje();FluriNextLevel(sl, tezina);Application.LoadLevel(Application.loadedLevel);  }
else if( tezina == 1) { tezina = 2; PlayerPrefs.SetInt("tezina", 2); sl = PlayerPrefs.GetInt("nivo2"); FluriNextLevel(sl, tezina); Application.LoadLevel(Application.loadedLevel); }
else if(tezina == 2) { tezina = 3; PlayerPrefs.SetInt("tezina", 3); sl = PlayerPrefs.GetInt("nivo3"); FluriNextLevel(sl, tezina); Application.LoadLevel(Application.loadedLevel); }
else if(tezina == 3) { PlayerPrefs.SetInt("izdruge", 1); PlayerPrefs.SetInt("izdruge2", 1); Application.LoadLevel(0); }

}

/// <summary>
/// Milestones 1, 3, 5, 10, 20 and 30 post once each. The "postovaoN" keys carry no difficulty, so a
/// milestone posted on one difficulty is not posted again on another.
/// </summary>
void PostujNaFace() {
if(nivozaface == 1 && PlayerPrefs.GetInt("postovao1") != 1) { PlayerPrefs.SetInt("postovao1",1);  Postuj(1);  }
else if(nivozaface == 3 && PlayerPrefs.GetInt("postovao3") != 1) { PlayerPrefs.SetInt("postovao3",1);   Postuj(3);  }
else if(nivozaface == 5 && PlayerPrefs.GetInt("postovao5") != 1) { PlayerPrefs.SetInt("postovao5",1);   Postuj(5);  }
else if(nivozaface == 10 && PlayerPrefs.GetInt("postovao10") != 1) { PlayerPrefs.SetInt("postovao10",1);   Postuj(10);  }
else if(nivozaface == 20 && PlayerPrefs.GetInt("postovao20") != 1) { PlayerPrefs.SetInt("postovao20",1);   Postuj(20);  }
else if(nivozaface == 30 && PlayerPrefs.GetInt("postovao30") != 1) { PlayerPrefs.SetInt("postovao30",1);   Postuj(30);  }
}

/// <summary>
/// Freezes time until a star coroutine sets it back to 1.
/// </summary>
private void Deaktiviraj() { PrvaZvezdica.SetActive(false); DrugaZvezdica.SetActive(false); TrecaZvezdica.SetActive(false); Time.timeScale = 0; }

/// <summary>
/// Time.timeScale must be 1 before the waits, since WaitForSeconds runs on scaled time and would
/// not finish at 0. Each star activates, plays its clip and waits the clip's length, then plays its
/// sound and shows its first child. After 1.2 s the children are hidden and time freezes again.
/// </summary>
IEnumerator Tri() { 
if(trebadagleda11 || trebadagleda12 || trebadagleda21 || trebadagleda22 || trebadagleda31 || trebadagleda32 ) { Debug.Log("treba da gleda video"); }
else { Reklame2(); }
Time.timeScale = 1;
PrvaZvezdica.SetActive(true); PrvaZvezdica.animation.Play("zvezdica1");yield return new WaitForSeconds(PrvaZvezdica.animation.clip.length);
ZvukZaZvezdicu1.Play();PrvaZvezdica.transform.GetChild(0).gameObject.SetActive(true);
DrugaZvezdica.SetActive(true);DrugaZvezdica.animation.Play("zvezdica2");yield return new WaitForSeconds(DrugaZvezdica.animation.clip.length);
ZvukZaZvezdicu2.Play(); DrugaZvezdica.transform.GetChild(0).gameObject.SetActive(true);
TrecaZvezdica.SetActive(true); TrecaZvezdica.animation.Play("zvezdica3"); yield return new WaitForSeconds(TrecaZvezdica.animation.clip.length);	ZvukZaZvezdicu3.Play();TrecaZvezdica.transform.GetChild(0).gameObject.SetActive(true);
yield return new WaitForSeconds(1.2f);
PrvaZvezdica.transform.GetChild(0).gameObject.SetActive(false);
DrugaZvezdica.transform.GetChild(0).gameObject.SetActive(false); 
TrecaZvezdica.transform.GetChild(0).gameObject.SetActive(false); Time.timeScale = 0;
}

/// <summary>
/// Same sequence as Tri, for two stars.
/// </summary>
IEnumerator Dve() { 
if(trebadagleda11 || trebadagleda12 || trebadagleda21 || trebadagleda22 || trebadagleda31 || trebadagleda32 ) { Debug.Log("treba da gleda video"); }
else { Reklame2(); }
Time.timeScale = 1;
PrvaZvezdica.SetActive(true); PrvaZvezdica.animation.Play("zvezdica1");yield return new WaitForSeconds(PrvaZvezdica.animation.clip.length);
ZvukZaZvezdicu1.Play();PrvaZvezdica.transform.GetChild(0).gameObject.SetActive(true);
DrugaZvezdica.SetActive(true);DrugaZvezdica.animation.Play("zvezdica2");yield return new WaitForSeconds(DrugaZvezdica.animation.clip.length);
ZvukZaZvezdicu2.Play();DrugaZvezdica.transform.GetChild(0).gameObject.SetActive(true);
yield return new WaitForSeconds(1.2f);
PrvaZvezdica.transform.GetChild(0).gameObject.SetActive(false);DrugaZvezdica.transform.GetChild(0).gameObject.SetActive(false); Time.timeScale = 0;
}

/// <summary>
/// Same sequence as Tri, for one star.
/// </summary>
IEnumerator Jedna() {
if(trebadagleda11 || trebadagleda12 || trebadagleda21 || trebadagleda22 || trebadagleda31 || trebadagleda32 ) { Debug.Log("treba da gleda video"); }
else { Reklame2(); }
Time.timeScale = 1;
PrvaZvezdica.SetActive(true); PrvaZvezdica.animation.Play("zvezdica1");yield return new WaitForSeconds(PrvaZvezdica.animation.clip.length);
ZvukZaZvezdicu1.Play();PrvaZvezdica.transform.GetChild(0).gameObject.SetActive(true);
yield return new WaitForSeconds(1.2f);
PrvaZvezdica.transform.GetChild(0).gameObject.SetActive(false);Time.timeScale = 0;
}

public void TriZvezdice() {Provera();
Debug.Log("ZaZvezdice : " + zazvezdice);
// Three stars overwrite any stored value unconditionally.
PlayerPrefs.SetInt(zazvezdice, 3); Deaktiviraj(); StartCoroutine(Tri() ); }
/// <summary>
/// The best result is kept: a stored 3 stays 3, while a missing key or 1 becomes 2.
/// </summary>
public void DveZvezdice() { Provera();Debug.Log("ZaZvezdice : " + zazvezdice); if(!PlayerPrefs.HasKey(zazvezdice)) { PlayerPrefs.SetInt(zazvezdice, 2);} else { if(PlayerPrefs.GetInt(zazvezdice) < 2) { PlayerPrefs.SetInt(zazvezdice, 2); } } Deaktiviraj();StartCoroutine(Dve() ); }
public void JednaZvezdica() {Provera();Debug.Log("ZaZvezdice : " + zazvezdice); if(!PlayerPrefs.HasKey(zazvezdice)) {PlayerPrefs.SetInt(zazvezdice, 1);} else { if(PlayerPrefs.GetInt(zazvezdice) < 1) { PlayerPrefs.SetInt(zazvezdice, 1); } } Deaktiviraj(); StartCoroutine(Jedna() );}
/// <summary>
/// Writes 0 only when no result exists. It neither hides the stars, freezes time nor starts an
/// animation.
/// </summary>
public void Nijedna() { Provera();Debug.Log("ZaZvezdice : " + zazvezdice); if(!PlayerPrefs.HasKey(zazvezdice)) { PlayerPrefs.SetInt(zazvezdice, 0); } }
/// <summary>
/// Sets the pref the Facebook button checks before posting the level.
/// </summary>
public void Logovan(string s) { PlayerPrefs.SetInt("facebook" , 1); }


/// <summary>
/// Waits 0.7 s of scaled time, which the calling coroutine has just set to 1, then calls the
/// Android activity's "Chartboost" method.
/// </summary>
IEnumerator ReklameHehe() { yield return new WaitForSeconds(0.7f);using(AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer") ) {using( AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity") ) {obj_Activity.Call("Chartboost");}}}
void Reklame2() {
StartCoroutine(ReklameHehe());
}

/// <summary>
/// The level is passed to the activity's "Face" method; the Facebook button passes 0 when not
/// logged in.
/// </summary>
void Postuj(int nivo) { using(AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer") ) {using( AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity") ) {obj_Activity.Call("Face" , nivo);}}}
void NeTostuj() {using(AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer") ) {using( AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity") ) {obj_Activity.Call("NeTostuj");}}}
void Tostuj() {using(AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer") ) {using( AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity") ) {obj_Activity.Call("Tostuj");}}}
/// <summary>
/// Called before each scene load from this screen.
/// </summary>
void ObustaviReklame() {using(AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer") ) {using( AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity") ) {obj_Activity.Call("ObustaviReklame");}}}

void FluriNextLevel(int sl, int tez) {
using(AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer") ) {using( AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity") ) {obj_Activity.Call("FluriNextLevelWon" , sl);}}
}
/// <summary>
/// Runs before NextLevel could change the level, so it reports the level just won on the current
/// difficulty.
/// </summary>
void FluriMeni() { int tezina = PlayerPrefs.GetInt("tezina"); int sl = 1;
if(tezina == 1) { sl = PlayerPrefs.GetInt("nivo1");} else if(tezina == 2) { sl = PlayerPrefs.GetInt("nivo2");} else if(tezina == 3) { sl = PlayerPrefs.GetInt("nivo3");}
using(AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer") ) {using( AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity") ) {obj_Activity.Call("FluriMeniWon" , sl);}}
}
void FluriRestart() { int tezina = PlayerPrefs.GetInt("tezina"); int sl = 1;
if(tezina == 1) { sl = PlayerPrefs.GetInt("nivo1");} else if(tezina == 2) { sl = PlayerPrefs.GetInt("nivo2");} else if(tezina == 3) { sl = PlayerPrefs.GetInt("nivo3");}
using(AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer") ) {using( AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity") ) {obj_Activity.Call("FluriRestartWon", sl);}}
}

}
