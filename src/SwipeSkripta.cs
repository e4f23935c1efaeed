/*
 * Drives a level-select screen whose holder of 30 level buttons slides between three pages at x 0,
 * -20 and -40. Start locks levels and shows stars from PlayerPrefs for the saved difficulty. Each
 * Update measures the holder's speed and then handles one of three inputs. A press records the
 * level hit and handles the back and arrow buttons. A drag moves the holder with the pointer. A
 * release either loads the pressed level or picks a page, which is eased in over later frames.
 */
using UnityEngine;
using System.Xml.XPath;


public class SwipeSkripta : MonoBehaviour{
	
	
	
	
	public GameObject HolderNivoi;

	
	private Vector3 SliderPocetna;
	private Vector3 SliderTrenutna;
	private Vector3 SliderKonacna;
	private bool vrati = false;
	private string rez;
	private int pom2;
	private bool levo = false;
	private Vector3	MisPozicija;
	
	public float speed;	
		
	public GameObject[] nivoi = new GameObject[30];
	public int brojNivoa = 30;
	
	private Vector3 lastPosition = Vector3.zero;
	
	public GameObject[] Katanci = new GameObject[30];
	public GameObject[] Zvezdice = new GameObject[30];
	
	public GameObject PrviEkran;
	
	public GameObject NivoiRoot;
	
	public Transform DugmeBack;
	
	public GameObject PunaTacka;
	
	public Transform DugmeDesno;
	public Transform DugmeLevo;
	
	private string tezinaStr = string.Empty;

	
	private int broj = 0;
	// Use this for initialization
	void Start () {
	
	ProveriNivoe();
		
		speed = 0.0f;
	
	}
	
	// Update is called once per frame
	void Update () {
		
		// Speed is the x change since the last frame times 40, clamped to ±5, so moving 0.05 units
		// in a frame gives 2. Its sign sets levo (true toward positive x), which keeps its old
		// value while the holder is still.
		speed = (HolderNivoi.transform.position.x - lastPosition.x) * 40.0f;
        speed = Mathf.Clamp(speed, -5.0f, 5.0f);
		
		if (speed > 0.0f){
		
			levo = true;
		}else if (speed < 0.0f){
			levo = false;
		}
		
        lastPosition = HolderNivoi.transform.position;

		if (Input.GetKeyUp(KeyCode.Escape))
		{
			PrviEkran.SetActive(true);
			NivoiRoot.SetActive(false);
		
		}
		
		if (Input.GetMouseButtonDown(0))
		{
			
			
			
			// Clearing vrati lets a new press stop any snap easing still in progress.
			vrati = false;
			// No level is remembered until this press hits one.
			broj = -1;
    		// The name under the press decides below whether dragging is allowed. MisPozicija and
    		// SliderPocetna record where the pointer and the holder started.
    		rez = RaycastFunct(Input.mousePosition);
    		MisPozicija=Camera.mainCamera.ScreenToWorldPoint(Input.mousePosition);
    		SliderPocetna =  HolderNivoi.transform.position;
    		SliderTrenutna = HolderNivoi.transform.position;
  			SliderKonacna = HolderNivoi.transform.position;
			
		RaycastHit HitInfo;
		Ray MyRay = Camera.main.ScreenPointToRay(Input.mousePosition);

		if(Physics.Raycast(MyRay, out HitInfo))

		{
		
			int i;
			for (i = 0; i < 30; i++){
				
				
					if(HitInfo.transform == nivoi[i].transform){
						broj = i;
						
					}
			}
				
					if(HitInfo.transform == DugmeBack.transform){
						PrviEkran.SetActive(true);
						NivoiRoot.SetActive(false);
					}
					
					if(HitInfo.transform == DugmeDesno.transform){
						// Arrow buttons jump one page. The -10 and -30 thresholds sit halfway
						// between page positions.
						if(HolderNivoi.transform.position.x > -10f){
							HolderNivoi.transform.position = new Vector3(-20f, -1.32f, 0);
						}else if (HolderNivoi.transform.position.x > -30f){
							HolderNivoi.transform.position = new Vector3(-40f, -1.32f, 0);
						}
					}
					
					if(HitInfo.transform == DugmeLevo.transform){
						if(HolderNivoi.transform.position.x < -30f){
							HolderNivoi.transform.position = new Vector3(-20f, -1.32f, 0);
						}else if (HolderNivoi.transform.position.x < -10f){
							HolderNivoi.transform.position = new Vector3(0f, -1.32f, 0);
						}
					}
			
			
		}
		}else if (Input.GetMouseButton(0))
		{
			

			if(!vrati){
				
				
				
				// Dragging only works if the press began on an object named HolderNivoi or
				// Katanac.
				if(rez=="HolderNivoi"  || rez== "Katanac")
				{
				 // The target is the start x minus how far the pointer moved in world x, limited
				 // to 2.5 units from the current position. If the pointer moves 3 units left from
				 // a start at 0, the target is -3, clamped to -2.5. MoveTowards then moves at most
				 // 30 units per second.
				 SliderTrenutna.x =  Mathf.Clamp(SliderPocetna.x-(MisPozicija.x-Camera.mainCamera.ScreenToWorldPoint(Input.mousePosition).x), HolderNivoi.transform.position.x-2.5f, HolderNivoi.transform.position.x+2.5f);
       			 HolderNivoi.transform.position = Vector3.MoveTowards(HolderNivoi.transform.position, SliderTrenutna, Time.deltaTime * 30.0f);
				
				
				}
				
				if( HolderNivoi.transform.position.x < -40f){
					HolderNivoi.transform.position = new Vector3(-40f, -1.32f, 0);
				}
				else if( HolderNivoi.transform.position.x > 0f){
					HolderNivoi.transform.position = new Vector3(0f,-1.32f,0);
				}
				

			
			}
				
			
			
			
		}else if (Input.GetMouseButtonUp(0))
		{
			

			
 			RaycastHit HitInfo;
			Ray MyRay = Camera.main.ScreenPointToRay(Input.mousePosition);
			

			
			if(Physics.Raycast(MyRay, out HitInfo))
			{
			

			
				int i;
				for (i = 0; i < 30; i++){
					// A release loads a level only if it lands on the same level that was pressed.
					// The saved number is 1-based, so index 4 stores 5.
					if(HitInfo.transform == nivoi[i].transform && i == broj)
					{
						int j = i +1;
						
						PlayerPrefs.SetInt(tezinaStr, j);
						
						
						FluriLoadLevel(j);
						ObustaviReklame();
						

						Application.LoadLevel(1);
					
					
					}
				}
			
			}


		// Picks the snap page from the position and the last direction of movement. Each Clamp has
		// equal bounds, so it always yields that page. Moving toward positive x, a speed of at
		// least 0.75 carries on to the next page: x -15 at speed 2 gives 0, and at speed 0.5 gives
		// -20.
		int konacnaX = 0;
		
		if (levo == true){
			if (HolderNivoi.transform.position.x < -33){
				if (speed < 0.75f){
					konacnaX = (int) Mathf.Clamp(Mathf.Round(HolderNivoi.transform.position.x),-40,-40);
				}else{
					konacnaX = (int) Mathf.Clamp(Mathf.Round(HolderNivoi.transform.position.x),-20,-20);
				}
			}else if(HolderNivoi.transform.position.x < -13){
				if (speed < 0.75f){
					konacnaX = (int) Mathf.Clamp(Mathf.Round(HolderNivoi.transform.position.x),-20,-20);
				}else{
					konacnaX = (int) Mathf.Clamp(Mathf.Round(HolderNivoi.transform.position.x),0,0);
				}
			}else{
					konacnaX = (int) Mathf.Clamp(Mathf.Round(HolderNivoi.transform.position.x),0,0);
			}
			
		}else{
			if (HolderNivoi.transform.position.x > -7){
				if (speed < -0.75f){
					konacnaX = (int) Mathf.Clamp(Mathf.Round(HolderNivoi.transform.position.x),-20,-20);
				}else{
					konacnaX = (int) Mathf.Clamp(Mathf.Round(HolderNivoi.transform.position.x),0,0);
				}
			}else if(HolderNivoi.transform.position.x>-27){
				if (speed < -0.75f){
					konacnaX = (int) Mathf.Clamp(Mathf.Round(HolderNivoi.transform.position.x),-40,-40);
				}else{
					konacnaX = (int) Mathf.Clamp(Mathf.Round(HolderNivoi.transform.position.x),-20,-20);
				}
			}else{
					konacnaX = (int) Mathf.Clamp(Mathf.Round(HolderNivoi.transform.position.x),-40,-40);
			}
													
		}
		
		
		SliderKonacna.x = konacnaX;
		
		vrati = true;
	
			
		}
		
		if (vrati == true){
			
        // Lerp with fraction deltaTime times 3 closes about 5% of the gap per frame at 60 fps.
        // Once within 0.001, easing ends and rez is cleared, so the next drag needs a fresh press.
        HolderNivoi.transform.position = Vector3.Lerp(HolderNivoi.transform.position, SliderKonacna, Time.deltaTime * 3.0f);
		if (Mathf.Abs(HolderNivoi.transform.position.x - SliderKonacna.x) < 0.001f) {
			vrati = false;
			rez = string.Empty;
		
		}	
		
		}
		
		// The indicator dot has three fixed spots, chosen with the same -30 and -10 thresholds.
		if(HolderNivoi.transform.position.x < -30){
			PunaTacka.transform.position = new Vector3(0.803f,-4.076f, -0.2f);
		}
		else{
			if(HolderNivoi.transform.position.x > -10){
				PunaTacka.transform.position = new Vector3(-0.795f, -4.076f, -0.2f);
			}else{
				PunaTacka.transform.position = new Vector3(0,-4.076f, -0.2f);
			}
		}
		
		
	}
	string RaycastFunct(Vector3 tach)
	{
		RaycastHit HitInfo;
			Ray MyRay = Camera.mainCamera.ScreenPointToRay(tach);
			// Hits beyond 30 units are ignored, and no hit yields an empty name.
			if(Physics.Raycast(MyRay, out HitInfo, 30))
			{
			
				return HitInfo.transform.name;
			}
		
			
			return string.Empty;		
			
	
		
		}
	
	
	/// <summary>
	/// Sets both the holder and the snap target to the origin, so the next easing step ends at once
	/// and clears vrati.
	/// </summary>
	public void Reset(){
	
		
		HolderNivoi.transform.position = new Vector3(0f,0f,0f);
		vrati = true;
		SliderKonacna = new Vector3(0f, 0f, 0f);
	}
	
	
	
	public void ProveriNivoe(){
		
		
		
		// Difficulty 1 to 3 selects the save key and the unlock count. Any other value leaves the
		// key empty and the count at 1.
		int tezina = PlayerPrefs.GetInt("tezina");
		
		int brojOtkljucanih = 1;
		
		if (tezina == 1){
			tezinaStr = "nivo1";
			brojOtkljucanih = PlayerPrefs.GetInt("omogucen1");
		}else if (tezina == 2){
			tezinaStr = "nivo2";
			brojOtkljucanih = PlayerPrefs.GetInt("omogucen2");
		}else if (tezina == 3){
			tezinaStr = "nivo3";
			brojOtkljucanih = PlayerPrefs.GetInt("omogucen3");
		}
	
		
		int i;
		for (i= 0; i < 30; i++){
			// All 30 levels are first locked with their stars hidden, so the loop below only
			// reveals.
			Katanci[i].SetActive(true);
			for (int j = 0; j<3; j++){
					Zvezdice[i].transform.GetChild(j).gameObject.SetActive(false);
				}
			Zvezdice[i].SetActive(false);	
		}
		
		print("omogucen za tezinu : "+tezina+" , je nivo : "+brojOtkljucanih);
		
		int[] zvezde = new int[brojOtkljucanih];
		
			
		for (i= 0; i < brojOtkljucanih; i++){
		
			Katanci[i].SetActive(false);
			Zvezdice[i].SetActive(true);	
			
			// The key is zvezdica plus difficulty plus level number, so difficulty 2, level 7
			// reads zvezdica27. A missing key gives 0 stars.
			zvezde[i] = PlayerPrefs.GetInt("zvezdica"+tezina.ToString()+(i+1).ToString(),0);
			
			for (int j = 0; j<zvezde[i]; j++){
					Zvezdice[i].transform.GetChild(j).gameObject.SetActive(true);
				}
			
			
		}	
	}
	
	private void ObustaviReklame()
	    {
    	    // Calls a method of this name on the current Android activity through Unity's Java
    	    // bridge.
    	    using(AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer") ) {using( AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity") ) {obj_Activity.Call("ObustaviReklame");}}
	    }	

	    private void FluriLoadLevel(int level)
	    {
	        using(AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer") ) {using( AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity") ) {obj_Activity.Call("FluriLoadLevel", level);}}
	    }		
	
	
}
