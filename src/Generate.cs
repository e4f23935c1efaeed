/*
 * Runs one level of an arithmetic quiz. Start reads the chosen level and the enabled operations
 * from PlayerPrefs, then picks the operation, the operand limits, the number of correct answers
 * needed and the star thresholds. Generisi shows a problem and puts the result and two distractors
 * on three clickable answer objects. Update raycasts mouse clicks onto those objects and starts
 * the Proveri coroutine, which scores the answer by speed, animates the board and asks Generisi
 * for the next problem. donjagranica, gornjagranica and koefzaoperaciju1 are shared state that
 * Generisi reads on every call, and above level 25 Nivo25Plus rewrites them before each problem.
 */
using UnityEngine;
using System.Collections;

public class Generate : MonoBehaviour 
{
	public TextMesh jednacina; //Samo tekst ispisan kao jednacina koja se generise xD
	public TextMesh rez1tekst;  //Tekst 1. passible resenja
	public TextMesh rez2tekst;	//Tekst 2. passible resenja
	public TextMesh rez3tekst;	//Tekst 3. passible resenja
	public TextMesh tacnonetacno;	//Tekst koji govori Tacno ili Netacno
	
	/// <summary>
	/// Its animation component plays the "nadole" and "nagore" clips in Proveri, and its default
	/// clip's length sets how long Proveri waits before clicks are accepted again. It is
	/// deactivated when the level is won.
	/// </summary>
	public GameObject HolderZaTablu; //Objekat koji drzi tablu i tekstove, treba da animira padanje
	
	/// <summary>
	/// Update compares the raycast hit's transform with these three objects, which map to answer
	/// positions 0, 1 and 2 in Proveri and Generisi.
	/// </summary>
	public GameObject rez1dugme;	//Resenje 1
	public GameObject rez2dugme;	//Resenje 2
	public GameObject rez3dugme;	//Resenje 3
	
	/// <summary>
	/// Clicking this or dugmeback freezes time and shows HolderPauza, but only while dozvola is
	/// true.
	/// </summary>
	public GameObject dugmepauza;	//Sve naokolo ide skupa sa resenjima
	public GameObject HolderPauza;
	
	public Transform dugmeback;
	
	/// <summary>
	/// YouWon, YouLost, HolderPauza and HolderQuit are overlays, and Escape and OnApplicationPause
	/// open the pause panel only when none of them is active. YouWon also receives the star message
	/// from ZaZvezdice.
	/// </summary>
	public GameObject YouWon;
	public GameObject YouLost;
	
	public GameObject HolderQuit;
	
	/// <summary>
	/// Inclusive operand limits passed to Generisi. Start sets them per level, the settings
	/// overrides may replace them, and Nivo25Plus re-rolls them above level 25.
	/// </summary>
	private int donjagranica;
	private int gornjagranica;
	
	/// <summary>
	/// Offsets from the correct result used to build distractors: 1 and 2 for addition, subtraction
	/// and division, and the smaller factor and twice it for multiplication.
	/// </summary>
	private int greska1; //greske i resenja ne smeju biti negativni
	private int greska2;
	
	/// <summary>
	/// Proveri does not compare the clicked answer with this value; it compares the clicked slot
	/// with pozGenerisanogResenja.
	/// </summary>
	private int rezultat; //Tacan rezultat generi
	
	private int pozicijarezultata; //pozicija gde je za fun stavljen tacan rez, pozicija1 rezultat je ispod prvog itd
	
	/// <summary>
	/// Answer slot, 0 to 2, that holds rezultat in the latest problem.
	/// </summary>
	private int pozGenerisanogResenja;
	
	private int rezOduzimanje; 
	private int rezMnozenje;
	private int rezDeljenje;
	
	/// <summary>
	/// Counts correct answers in this level. Proveri calls the online check when this is two below
	/// potrebnotacnih and starts the win when it equals it.
	/// </summary>
	private int brTacnihOdgovora;
	private int brNetacnihOdgovora;
	
	/// <summary>
	/// Copied from kzaOperSabiranja in Start, for example 10 for level 1, 12 for level 3 and 9 for
	/// level 4.
	/// </summary>
	private int potrebnotacnih; //Na osnovu ovoga se odredjuje kad treba win da se okine
	
	/// <summary>
	/// Operation code read by Generisi: 1 addition, 2 subtraction, 3 multiplication, 4 division.
	/// </summary>
	private int koefzaoperaciju1;
	
	private int randOper; //Koristi se kasnije za randomizovanje operacija u slucaju da je vise dozvoljenih
	
	private int nivo;
	
	/// <summary>
	/// Set only after the board finishes dropping, so the answer time in Proveri leaves out the
	/// animation. It is not reset after a wrong answer.
	/// </summary>
	private float vreme; //Vreme koje protece pocev od izgenerisanja zadatka
	
	/// <summary>
	/// Points for this attempt only. It starts at 0, and only correct answers add to it.
	/// </summary>
	private int skor;
	
	/// <summary>
	/// Loaded from the key "high" followed by the level number. The display updates as soon as the
	/// best score is beaten, but the value is written back to PlayerPrefs only when the level is
	/// won.
	/// </summary>
	private int highskor;
	public TextMesh highscore;
	public TextMesh poeni;
	
	/// <summary>
	/// Star thresholds, multiples of kzaOperSabiranja set in Start.
	/// </summary>
	private int SkorZa3;
	private int SkorZa2;
	private int SkorZa1;
	
	public GameObject Pozadina;
	public Texture poztekstura1;
	public Texture poztekstura2;
	public Texture poztekstura3;
	public Texture poztekstura4;
	
	/// <summary>
	/// Cleared when an answer is clicked and set again by Proveri only after the board animation
	/// ends, so a second click cannot start a parallel Proveri.
	/// </summary>
	private bool dozvola = true; //da se ne bi apasovali klikovi prebrzo

	/// <summary>
	/// Incremented at the end of every Generisi call, including regenerations after a wrong answer
	/// or from the pause menu. Generisi uses it to widen the range of the second operand.
	/// </summary>
	private int brojklikova=-1; //uracunato je pokretanje Start-a

	/// <summary>
	/// Its Anim component gets KlikT on a correct answer and KlikN on a wrong one.
	/// </summary>
	public GameObject Klik;
	
	/// <summary>
	/// Its Komunikacija component's ProveriOnline is called once the player is two correct answers
	/// from winning.
	/// </summary>
	public Transform Komunikacija_skripta;
	
	/// <summary>
	/// Index 0 is always set true. Indices 1 to 3 follow the PlayerPrefs flags, and a flag counts
	/// as enabled only when it equals 1.
	/// </summary>
	private bool[] dozvoljeneoperacije= new bool[4]; //redosled operacija plus, oduzimanje, mnozenje, deljenje

	// Use this for initialization
	void Start () 
	{
		// A tezina other than 1, 2 or 3 leaves nivo at 0, which matches none of the level branches
		// below.
		int tezina= PlayerPrefs.GetInt("tezina");
		
		if(tezina==1)
		{
			nivo=PlayerPrefs.GetInt("nivo1");
		}
		else if(tezina==2)
		{
			nivo=PlayerPrefs.GetInt("nivo2");
		}
		else if(tezina==3)
		{
			nivo=PlayerPrefs.GetInt("nivo3");
		}
		
		// In the texture choice below, levels 1 to 7 get the first texture, 8 to 15 the second, 16
		// to 22 the third and 23 to 30 the fourth. Level 31 or above keeps the material's current
		// texture.
		Debug.Log("nivo iz Generate: "+nivo);	

		//Biramo teksturu pozdine u zavisnosti od levela, ide svaki put kad se generise level
		if(nivo<8)
		{
			Pozadina.renderer.material.mainTexture=poztekstura1;
		}
		else if(nivo<16)
		{
			Pozadina.renderer.material.mainTexture=poztekstura2;
		}
		else if(nivo<23)
		{
			Pozadina.renderer.material.mainTexture=poztekstura3;
		}
		else if(nivo<31)
		{
			Pozadina.renderer.material.mainTexture=poztekstura4;
		}

		poeni.text="0";

		//Najbolji rezultat nivoa iz ranijih pokusaja
		highskor=PlayerPrefs.GetInt("high"+nivo);
		highscore.text=highskor.ToString();

		// Any value other than 1, including a missing key read as 0, disables that operation.
		int oduz= PlayerPrefs.GetInt("oduzimanje");
		int mnoz= PlayerPrefs.GetInt("mnozenje");
		int delj= PlayerPrefs.GetInt("deljenje");

		//Odredjivanje koje operacije se mogu pojavljivati u zavisnosti od toga koja je dozvoljena u postavkama
		dozvoljeneoperacije[0]=true; //Plus je uvek true


		if(oduz==1)
		{
			dozvoljeneoperacije[1]=true;
		}
		else
		{
			dozvoljeneoperacije[1]=false;
		}

		if(mnoz==1)
		{
			dozvoljeneoperacije[2]=true;
		}
		else
		{
			dozvoljeneoperacije[2]=false;
		}

		if(delj==1)
		{
			dozvoljeneoperacije[3]=true;
		}
		else
		{
			dozvoljeneoperacije[3]=false;
		}

		//Osnovna operacija nivoa: 1 sabiranje, 2 oduzimanje, 3 mnozenje, 4 deljenje
		if(nivo==1 || nivo==2 || nivo==3 || nivo==5 || nivo==8 || nivo==10 || nivo==12 || nivo==17 || nivo==22 || nivo==23)
		{
			// Levels 26 to 30 are not in this mapping; Nivo25Plus sets their operation.
			koefzaoperaciju1=1;
		}
		else if(nivo==4 || nivo==6 || nivo==7 || nivo==9 || nivo==13 || nivo==14 || nivo==19 || nivo==20)
		{
			koefzaoperaciju1=2;
		}
		else if(nivo==11 || nivo==15 || nivo==16 || nivo==18 || nivo==24)
		{
			koefzaoperaciju1=3;
		}
		else if(nivo==21 || nivo==25)
		{
			koefzaoperaciju1=4;
		}

		// k0, k1 and k2 are the base counts for levels 1–10, 11–20 and 21–30, and k11, k12 and k13
		// are per-level increments. Their sum, kzaOperSabiranja, becomes potrebnotacnih and the
		// base of the star thresholds. For example, level 8 gives 10 + 4·1 = 14.
		int k0=10,k1=10,k2=10, k11=1,k12=1,k13=1,kzaOperSabiranja=0;
		
		// The branches below index into these arrays, with sabiros giving lower bounds and
		// operacija upper bounds. For example, level 3 draws addends from 2 to 13.
		int[] sabiros1={0,2,4,5,6,8,10,12};
		int[] operacija=	{11,13,15,17,19,22,25,27,30,35,40,50};
		int[] sabiros2={0,2,4,5,6,8,10,12};
		int[] operacija3={11,13,15,17,19,22,25,27,30,35,40}; //ne moze 50:50 je nula kad se pojavi
		
		int kinicijalni1Mnoz=12; //12*12 je ok, 12*15 je previse
		int kinicijalni2Mnoz=15; //12*8 je lagano
		
		// pombroj1 keeps multiplication factors at 1 or more, and pombroj23 keeps them at 2 or
		// more.
		int pombroj2=0;
		int pombroj1=1;
		int pombroj23=2;
		
		// Lower bound of 6 used when level 21 or 25 falls back to multiplication.
		int necemoProvere=6;
		
		// Each branch sets kzaOperSabiranja and the operand limits for its level. For example,
		// level 4 needs 10 − 1 = 9 correct answers and draws subtraction operands from 0 to 11,
		// shown as problems like 15 - 7.
		if(nivo==1)
		{
			kzaOperSabiranja=k0;
			
			gornjagranica=operacija[0];
			donjagranica=sabiros1[0];
		}
		else if(nivo==2)
		{
			kzaOperSabiranja=k0 + k11;
			
			gornjagranica=operacija[0];
			donjagranica=sabiros1[1];
			
		}
		else if(nivo==3)
		{
			kzaOperSabiranja=k0 + 2*k11;
			
			gornjagranica=operacija[1];
			donjagranica=sabiros1[1];
			
		}
		else if(nivo==4) //Oduz 11+-7
		{
			kzaOperSabiranja=k0 - k11;
			
			gornjagranica=operacija3[0];
			donjagranica=sabiros2[0];
		}
		else if(nivo==5)
		{
			kzaOperSabiranja=k0 + 3*k11;
			
			gornjagranica=operacija[1];
			donjagranica=sabiros1[2];
			
		}
		else if(nivo==6)
		{
			kzaOperSabiranja=k0; //prosledjuje se 1 za sabiranje 2 za oduzimanje 3 za mnozenje

			gornjagranica=operacija3[0];
			donjagranica=sabiros2[1];
		}
		else if(nivo==7)
		{
			kzaOperSabiranja=k0 + k11;
			
			gornjagranica=operacija3[1];
			donjagranica=sabiros2[1];
		}
		else if(nivo==8)
		{
			kzaOperSabiranja=k0 + 4*k11;
			
			gornjagranica=operacija[2];
			donjagranica=sabiros1[1];
		}
		else if(nivo==9)
		{
			kzaOperSabiranja=k0 + 2*k11;
			
			gornjagranica=operacija3[2];
			donjagranica=sabiros2[2];
		}
		else if(nivo==10)
		{

			kzaOperSabiranja=k0 + 5*k11;
			
			gornjagranica=operacija[2];
			donjagranica=sabiros1[2];
		}
		else if(nivo==11)
		{
			kzaOperSabiranja=k1;
			
			gornjagranica=kinicijalni1Mnoz;
			donjagranica=pombroj1;
		}
		else if(nivo==12)
		{
			kzaOperSabiranja=k1 + 4*k12;
			
			gornjagranica=operacija[3];
			donjagranica=sabiros1[3];
		}
		else if(nivo==13)
		{
			kzaOperSabiranja=k1; 

			gornjagranica=operacija3[3];
			donjagranica=sabiros2[3];
		}
		else if(nivo==14)
		{
			kzaOperSabiranja=k1 + 2*k12; 
			
			gornjagranica=operacija3[3];
			donjagranica=sabiros2[3];
		}
		else if(nivo==15)
		{
			kzaOperSabiranja=k1 + k12;
			
			gornjagranica=kinicijalni1Mnoz;
			donjagranica=pombroj1;
		}
		else if(nivo==16)
		{
			kzaOperSabiranja=k1 + 3*k12;
			
			gornjagranica=kinicijalni1Mnoz;
			donjagranica=pombroj1;
		}
		else if(nivo==17)
		{
			kzaOperSabiranja=k1 + 5*k12;
			
			gornjagranica=operacija[4];
			donjagranica=sabiros1[3];
		}
		else if(nivo==18)
		{
			kzaOperSabiranja=k1 + 4*k12;
			
			gornjagranica=kinicijalni1Mnoz;
			donjagranica=pombroj23;
		}
		else if(nivo==19)
		{
			kzaOperSabiranja=k1 + 3*k12;
			
			gornjagranica=operacija3[4];
			donjagranica=sabiros2[3];
		}
		else if(nivo==20)
		{
			kzaOperSabiranja=k1 + 5*k12;
			
			gornjagranica=operacija3[5];
			donjagranica=sabiros2[3];
		}
		else if(nivo==21)
		{
			kzaOperSabiranja=k2;
			
			gornjagranica=kinicijalni1Mnoz;
			donjagranica=pombroj1;
		}
		else if(nivo==22)
		{
			
			kzaOperSabiranja=k2 + 7*k13;
			
			gornjagranica=operacija[5];
			donjagranica=sabiros2[3];
		}
		else if(nivo==23)
		{
			kzaOperSabiranja=k2 + 9*k13;
			
			gornjagranica=operacija[5];
			donjagranica=sabiros2[3];
		}
		else if(nivo==24)
		{
			kzaOperSabiranja=k2 + 6*k13;
			
			gornjagranica=kinicijalni1Mnoz;
			donjagranica=pombroj23;
		}
		else if(nivo==25)
		{
			kzaOperSabiranja=k2 + 2*k13;
			
			gornjagranica=kinicijalni1Mnoz;
			donjagranica=pombroj23;
		}
		else if(nivo==26)
		{
			// For levels 26 to 30, only kzaOperSabiranja from these branches survives, because
			// Nivo25Plus, called below, replaces the operation and both limits.
			kzaOperSabiranja=k2 + 10*k13;
			
			gornjagranica=operacija[6];
			donjagranica=sabiros2[4];
		}
		else if(nivo==27)
		{
			kzaOperSabiranja=k2 + 8*k13;
			
			gornjagranica=kinicijalni1Mnoz;
			donjagranica=pombroj1;
		}
		else if(nivo==28)
		{
			kzaOperSabiranja=k2 + 7*k13;
			
			gornjagranica=kinicijalni1Mnoz;
			donjagranica=pombroj1;
		}
		else if(nivo==29)
		{
			kzaOperSabiranja=k2 + 6*k13;
			
			gornjagranica=operacija3[6];
			donjagranica=sabiros2[3];
		}
		else if(nivo==30)
		{
			
			kzaOperSabiranja=k2 + 10*k13;
			
			gornjagranica=operacija[6];
			donjagranica=sabiros2[4];
		}

//======================================================================
		if(nivo<11)
		{
			// With level 1 needing 10 answers, the thresholds are 60, 80 and 100. Since each
			// correct answer earns 1 to 20 points, three stars there need answers averaging over
			// 10 points.
			SkorZa1=kzaOperSabiranja*6;
			SkorZa2=kzaOperSabiranja*8;
			SkorZa3=kzaOperSabiranja*10;

		}
		else if(nivo<=20)
		{
			// Level 12, for example, needs 14 answers and gets thresholds 98, 126 and 154.
			SkorZa1=kzaOperSabiranja*7;
			SkorZa2=kzaOperSabiranja*9;
			SkorZa3=kzaOperSabiranja*11;

		}
		else
		{
			SkorZa1=kzaOperSabiranja*8;
			SkorZa2=kzaOperSabiranja*10;
			SkorZa3=kzaOperSabiranja*13;

		}

		// The overrides below swap a disabled base operation for an enabled one, with limits that
		// keep results in range. For example, level 6 with subtraction off becomes addition of 2
		// to 15 and keeps its lower bound.
		if(!dozvoljeneoperacije[1]) //Ako je OFF
		{
			if(nivo==4|| nivo==6 || nivo==7 || nivo==9) //Oduzimanje se provera po operaciji sabiranja
			{
				koefzaoperaciju1=k11;
				gornjagranica=operacija[2];
			}
			
		}
		// With multiplication off, the multiplication levels 11, 15, 16 and 18 switch to addition
		// or subtraction. Levels 13, 14, 19 and 20 use subtraction and switch to addition of 6 to
		// 22 only when subtraction is also off.
		if(!dozvoljeneoperacije[2])
		{
			if(nivo==11 || nivo==13 || nivo==14 || nivo==15 || nivo==16 || nivo==18 || nivo==19 || nivo==20 ) // Mnozenje
			{
				if(!dozvoljeneoperacije[1])
				{
					koefzaoperaciju1=k11;
					gornjagranica=operacija[5];
					donjagranica=sabiros2[4];
				}
				else
				{
					if(nivo == 11 || nivo==16) //Namestena gornja granica da se ne izadje iz opsega
					{
						koefzaoperaciju1=2;
						gornjagranica=operacija3[5];
						donjagranica=sabiros2[3];
					}
					else if(nivo==15 || nivo==18)
					{
						koefzaoperaciju1=k11;
						gornjagranica=operacija[5];
						donjagranica=sabiros2[4];
					}
					
				}
			}
			
		}//mnozenje master provera
		else if(dozvoljeneoperacije[2]==true && dozvoljeneoperacije[1]==false) //Samo mnozenje kao sabiranje minus
		{
			// This branch runs only with multiplication on and subtraction off. The subtraction
			// levels 14, 19 and 20 become addition of 6 to 27, while level 13 becomes
			// multiplication with factors 1 to 12.
			if(nivo==14 || nivo==19 || nivo==20)
			{
				koefzaoperaciju1=1;
				gornjagranica=operacija[7];
				donjagranica=sabiros2[4];
			}
			else if(nivo==13)
			{
				koefzaoperaciju1=3;
				gornjagranica=kinicijalni1Mnoz;
				donjagranica=pombroj1;
			}
		}
		
		
		// Level 21, and level 25 below it, use division. Without division they use multiplication
		// with factors 6 to 15 if it is on, otherwise addition of 10 to 35.
		if(nivo==21 && !dozvoljeneoperacije[3])
		{
			if(dozvoljeneoperacije[2])
			{
				koefzaoperaciju1=3;
				gornjagranica=kinicijalni2Mnoz;
				donjagranica=necemoProvere;
			}
			else
			{
				koefzaoperaciju1=1;
				gornjagranica=operacija[9];
				donjagranica=sabiros2[6];
			}
		}
		
		// Level 24 uses multiplication. Without it, the level uses subtraction of 6 to 25 or
		// addition of 8 to 27.
		if(nivo==24 && !dozvoljeneoperacije[2])
		{
			if(dozvoljeneoperacije[1])
			{
				koefzaoperaciju1=2;
				gornjagranica=operacija[6];
				donjagranica=sabiros2[4];
			}
			else
			{
				koefzaoperaciju1=1;
				gornjagranica=operacija[7];
				donjagranica=sabiros2[5];
			}
		}
		
		if(nivo==25 && !dozvoljeneoperacije[3])
		{
			if(dozvoljeneoperacije[2])
			{
				koefzaoperaciju1=3;
				gornjagranica=kinicijalni2Mnoz;
				donjagranica=necemoProvere;
			}
			else
			{
				koefzaoperaciju1=1;
				gornjagranica=operacija[9];
				donjagranica=sabiros2[6];
			}
		}
		
		// Above level 25 the operation and limits come from Nivo25Plus, which Proveri also calls
		// before every new problem.
		if(nivo>25)
		{
			Nivo25Plus(); //Fja koja odredjuje koji level je za Slucaj ON/OFF
		}
		
	//===============================================================================	
		
		potrebnotacnih=kzaOperSabiranja;
		
		// The first problem is built here with brojklikova still at -1, giving the narrowest range
		// for the second operand.
		Generisi(true,donjagranica,gornjagranica,koefzaoperaciju1);

		// Time.timeScale is global and Update sets it to 0 when pausing, so it is put back to 1
		// here. vreme starts the timer for the first answer.
		Time.timeScale=1;
		vreme=Time.time;	
	}
	
	// Update is called once per frame
	void Update() 
	{
		// Clicks are resolved by a physics raycast from the main camera, so only objects with
		// colliders can be hit. The whole click check, pause buttons included, is skipped while
		// dozvola is false.
		if (Input.GetMouseButtonDown(0)) 
		{			
			RaycastHit hit;
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			
			if (Physics.Raycast(ray, out hit))
			{
				if(dozvola)
				{
					if(hit.transform==rez1dugme.transform)
					{
						// Proveri's WaitForSeconds delays run on scaled time, so timeScale must be
						// 1 for them to finish.
						Time.timeScale=1;
						StartCoroutine(Proveri(false,0));
						dozvola=false;

					}
					else if(hit.transform==rez2dugme.transform)
					{
						Time.timeScale=1;
						StartCoroutine(Proveri(false,1));
						dozvola=false;

					}
					else if(hit.transform==rez3dugme.transform)
					{
						Time.timeScale=1;
						StartCoroutine(Proveri(false,2));
						dozvola=false;

					}
					else if(hit.transform==dugmepauza.transform)
					{
						Time.timeScale=0;
						HolderPauza.SetActive(true);
					}
					else if(hit.transform==dugmeback.transform)
					{
						Time.timeScale=0;
						HolderPauza.SetActive(true);
						
					}
				}
				
				
				
			}
		}
		else if(Input.GetKeyUp(KeyCode.Escape))
		{
			if(!YouWon.activeSelf && !YouLost.activeSelf && !HolderPauza.activeSelf && !HolderQuit.activeSelf)
			{
				// Escape is checked even while dozvola is false, so it can pause during Proveri's
				// delays, which then wait until timeScale is restored.
				Time.timeScale=0;
				HolderPauza.SetActive(true);
			}
		}
		
	}
	
	IEnumerator Win() 
	{
		// Waits for the length of the animation clip on the first child of the last zombiji entry,
		// then 1.5 seconds more, before showing the win panel and the star rating.
		int poslednjiindeks=SkriptaZaZombije.zombiji.Length-1;
		
		yield return new WaitForSeconds(SkriptaZaZombije.zombiji[poslednjiindeks].transform.GetChild(0).animation.clip.length);
		
		yield return new WaitForSeconds(1.5f);
		
		YouWon.SetActive(true);
		
		ZaZvezdice();
		
	}
	
	
	/// <summary>
	/// With prvi true, all checks are skipped. A click is correct when pozicija equals
	/// pozGenerisanogResenja. Only correct clicks add points, based on the time elapsed since
	/// vreme.
	/// </summary>
	IEnumerator Proveri(bool prvi, int pozicija)
	{
		
		if(!prvi)
		{
			if(pozicija==pozGenerisanogResenja)
			{

				// Time.time is scaled, so time spent paused does not count. For example, an answer
				// at 1.2 seconds is not under 1 but is under 1.5, so skor gains 12; anything at 5
				// seconds or more still gains 1.
				float razlika=Time.time-vreme; //Prikazuje vreme izmedju dva resenja

				//dodaje se skor
				
				if(razlika<0.4f)
				{
					skor+=20;
				}
				else if(razlika<1f)
				{
					skor+=15;
				}
				else if(razlika<1.5f)
				{
					skor+=12;
				}
				else if(razlika<2f)
				{
					skor+=8;
				}
				else if(razlika<3f)
				{
					skor+=5;
				}
				else if(razlika<5f)
				{
					skor+=3;
				}
				else
				{
					skor+=1;
				}

				poeni.text=skor.ToString();
				
				// The best-score display updates mid-level, but the value is saved only in the win
				// branch below.
				if(highskor<skor)
				{
					highskor=skor;
					highscore.text=highskor.ToString();
				}
				
				
				Klik.GetComponent<Anim>().KlikT();
				
				bool kraj=false;
				brTacnihOdgovora++;
				
				// For example, level 1 needs 10 answers, so ProveriOnline runs right after the 8th
				// correct answer.
				if(brTacnihOdgovora==potrebnotacnih-2)
				{
					Komunikacija_skripta.GetComponent<Komunikacija>().ProveriOnline();
					
				}
				
				// Win runs as its own coroutine. This coroutine then skips the next problem and
				// hides the board.
				if(brTacnihOdgovora==potrebnotacnih)
				{

					StartCoroutine(Win());
					kraj=true;									
				}
				
				if(!kraj)
				{
					tacnonetacno.text="Tacno";
					
					// Above level 25 the operation is re-rolled before each problem, so
					// consecutive problems can use different operations.
					if(nivo>25)
					{
						Nivo25Plus(); //Fja koja odredjuje koji level je za Slucaj ON/OFF
					}
					
					// The new problem is written before the board plays "nadole". vreme is reset
					// only after the clip length, so the next answer is timed from when the board
					// has settled.
					Generisi(false,donjagranica,gornjagranica,koefzaoperaciju1);
					HolderZaTablu.animation.Play("nadole");
					
					yield return new WaitForSeconds(HolderZaTablu.animation.clip.length);
					
					vreme=Time.time;
				}
				else
				{
					HolderZaTablu.SetActive(false);
					// Only winning writes the best score to PlayerPrefs, so leaving mid-level
					// keeps the stored value.
					PlayerPrefs.SetInt("high"+nivo,highskor);
				}
				
				dozvola=true;
				
				
			}
			else
			{
				// A wrong answer costs no points. The board plays "nagore", waits 1.5 seconds,
				// gets a new problem and drops back. vreme is not reset here, so the next correct
				// answer is timed from when the missed problem appeared.
				brNetacnihOdgovora++;
				
				Klik.GetComponent<Anim>().KlikN();
				
				HolderZaTablu.animation.Play("nagore");
				tacnonetacno.text="NEZNALICEEEE!!!";
				yield return new WaitForSeconds(1.5f);
				
				

				if(nivo>25)
				{
					Nivo25Plus(); //Fja koja odredjuje koji level je za Slucaj ON/OFF
				}



				Generisi(false,donjagranica,gornjagranica,koefzaoperaciju1);




				HolderZaTablu.animation.Play("nadole");
				
				yield return new WaitForSeconds(HolderZaTablu.animation.clip.length);

				dozvola=true;

			}		
			
		}
		
		// When prvi is true, this is the only step the coroutine takes.
		yield return null;
	}
	
	/// <summary>
	/// Builds a fresh problem with the current limits and operation. Score, answer counts and vreme
	/// stay unchanged, while brojklikova still advances.
	/// </summary>
	void IzPauzeDaGenerise() //Fja koja se poziva iz pauze ako se klikne Restart
	{
		Generisi(false,donjagranica,gornjagranica,koefzaoperaciju1);
	}
	
	/// <summary>
	/// Draws two operands and reshapes them so the chosen operation gives a whole, non-negative
	/// result. It then writes the equation and places the result and two distractors in random
	/// answer slots.
	/// </summary>
	void Generisi(bool prvi, int donja,int gornja,int operacija1)
	{
		int s1,s2;
		
		// Random.Range with ints excludes the maximum, hence the +1: with limits 2 and 13, both
		// operands fall in 2 to 13.
		s1=Random.Range(donja,gornja+1);
		s2=Random.Range(donja,gornja+1);
		
		// While the second operand's full range is still wider, s2 is capped at donja +
		// brojklikova + 3, so the cap grows by one per problem. On level 1 (0 to 11), the first s2
		// is 0 to 2, the next 0 to 3, and from the 10th problem the full range applies.
		if(donja+brojklikova+3 < gornja) //Ovo radi dok je donja granica dostigla 4 od gornje
		{
			s2=Random.Range(donja,donja+brojklikova+4);
		}
		//=================NOVA PROVERA


		if(operacija1==3)
		{
			// For multiplication, if one factor is 12 or more and the other is above 9, the other
			// is redrawn from donja to 9. For example, 12 x 13 becomes 12 times a smaller factor.
			if(s1>=12 && s2>9)
			{
				s2=Random.Range(donja,10);
			}
			else if(s1>9 && s2>=12)
			{
				s1=Random.Range(donja,10);
			}
		}
		//====================
		if(operacija1==4)
		{
			// Division is built backwards: the dividend is the product, so the quotient is exactly
			// the first drawn operand. For example, drawing 7 and 8 shows 56 ÷ 8 with result 7.
			// Zeros become 1 first, so the divisor is never zero.
			if(s1==0) //N puta 0 je 0 necemo to 
				s1=1;
			if(s2==0)
				s2=1;
			
			s1=s1*s2;
		}
		
		if(operacija1==3)
		{
			// Zero factors become 1 after the size check, so the product is at least 1.
			if(s1==0)
				s1=1;
			if(s2==0)
				s2=1;
		}
		
		
		if(operacija1==2) //Oduzmemo pre nego sto generisemo se prosledjuje novi s1 iz fje
		{
			// The first operand becomes the sum, so the difference is the drawn s1 and never
			// negative. For example, drawing 4 and 9 shows 13 - 9 with result 4.
			s1=s1+s2;
		}
		
		string operacija="";
		
		switch(operacija1)
		{
		case 1:
			operacija=" + ";
			break;
		case 2:
			operacija=" - ";
			break;
		case 3:
			operacija=" x ";
			break;
		case 4:
			operacija=" ÷ ";
			break;
		}
		
		jednacina.text=s1+operacija+s2;
		

		//====================================
		
		switch(operacija1)
		{
		case 1:
			rezultat=s1+s2;
			greska1=1;
			greska2=2;
			break;
		case 2:
			rezultat=s1-s2;
			greska1=1;
			greska2=2;
			break;
		case 3:
			// Multiplication distractors step by the smaller factor, so 7 x 9 = 63 gives
			// candidates 49, 56, 70 and 77.
			rezultat=s1*s2;
			
			if(s1<s2)
			{
				greska1=s1;
				greska2=2*s1;
			}
			else
			{
				greska1=s2;
				greska2=2*s2;
			}
			break;
		case 4:
			// Integer division is exact because s1 was made a multiple of s2 above.
			rezultat=s1/s2;
			greska1=1;
			greska2=2;
			break;
		}


		
		int rez1=0,rez4=0;
		
		// Five candidates around the result: two below, the result itself and two above. Only the
		// two below can be negative.
		int[] pomniz={rezultat-greska2,rezultat-greska1,rezultat,rezultat+greska1,rezultat+greska2}; //Posebne provere treba raditi na offu jedino
		
		// rand picks the distractor pattern: 0 gives both above, 1 one below and one above, and 2
		// both below. When the result is too small, below-values fall back to 0 or to the nearer
		// lower candidate, so distractors are never negative and never equal the result or each
		// other. For example, result 1 with rand 2 gives 0 and either 2 or 3.
		int rand=Random.Range(0,3);

		//Moze ispasti da su nam 2 neopcije -3 i -1 npr, oduzimanje! Da ne bi izgenerisali 2 negativna uzmemo rezultat - rezultat i rekurzivno upisemo vrednost u kast
		
		
		
		if(rand==0)
		{
			rez1=pomniz[3];
			rez4=pomniz[4];
		}
		else if(rand==1)
		{
			if(rezultat==0)
			{
				rez1=pomniz[3];
				rez4=pomniz[4];
			}
			else if(rezultat==1)
			{
				rez1=0;
				rez4=pomniz[Random.Range(3,5)];
			}
			else
			{
				if(pomniz[1]<0)
				{
					rez1=0;
					rez4=pomniz[Random.Range(3,5)];
				}
				else if(pomniz[0]<0)
				{
					rez1=pomniz[1];
					rez4=pomniz[Random.Range(3,5)];

				}
				else
				{
					rez1=pomniz[Random.Range(0,2)];
					rez4=pomniz[Random.Range(3,5)];
				}
				
			}
		}
		else if(rand==2)
		{
			if(rezultat==0)
			{
				rez1=pomniz[3];
				rez4=pomniz[4];
			}
			else if(rezultat==1 || pomniz[1]<0)
			{
				rez1=0;
				rez4=pomniz[Random.Range(3,5)];
			}
			else if(pomniz[0]<0)
			{
				rez1=pomniz[1];
				rez4=pomniz[Random.Range(3,5)];
			}
			else
			{
				rez1=pomniz[0];
				rez4=pomniz[1];
			}
		}
		
		
		// The correct result goes in slot pozGenerisanogResenja, and the two distractors fill the
		// other slots in order, rez1 before rez4.
		pozGenerisanogResenja=Random.Range(0,3);
		
		if(pozGenerisanogResenja==0)
		{
			rez1tekst.text=rezultat.ToString();
			rez2tekst.text=rez1.ToString();
			rez3tekst.text=rez4.ToString();
		}
		else if(pozGenerisanogResenja==1)
		{
			rez1tekst.text=rez1.ToString();
			rez2tekst.text=rezultat.ToString();
			rez3tekst.text=rez4.ToString();
		}
		else if(pozGenerisanogResenja==2)
		{
			rez1tekst.text=rez1.ToString();
			rez2tekst.text=rez4.ToString();
			rez3tekst.text=rezultat.ToString();
		}
		
		brojklikova++;
	}
	
	/// <summary>
	/// Re-reads the operation flags and, for levels 26 to 30, sets koefzaoperaciju1 and both
	/// limits, choosing at random among the operations the flags allow. Addition is the only choice
	/// when every optional operation is off. Multiplication and division always use factors 6 to
	/// 13.
	/// </summary>
	void Nivo25Plus()
	{
		int oduz= PlayerPrefs.GetInt("oduzimanje");
		int mnoz= PlayerPrefs.GetInt("mnozenje");
		int delj= PlayerPrefs.GetInt("deljenje");
		
		//Odredjivanje koje operacije se mogu pojavljivati u zavisnosti od toga koja je dozvoljena u postavkama
		dozvoljeneoperacije[0]=true; //Plus je uvek true
		
		
		if(oduz==1)
		{
			dozvoljeneoperacije[1]=true;
		}
		else
		{
			dozvoljeneoperacije[1]=false;
		}
		
		if(mnoz==1)
		{
			dozvoljeneoperacije[2]=true;
		}
		else
		{
			dozvoljeneoperacije[2]=false;
		}
		
		if(delj==1)
		{
			dozvoljeneoperacije[3]=true;
		}
		else
		{
			dozvoljeneoperacije[3]=false;
		}


		int[] sabiros1={0,2,4,5,6,8,10,12};
		int[] operacija=	{11,13,15,17,19,22,25,27,30,35,40,50};
		int[] sabiros2={0,2,4,5,6,8,10,12};
		int[] operacija3={11,13,15,17,19,22,25,27,30,35,40};
		
		// These local values are separate from the same names in Start: k13 is the factor upper
		// bound of 13 and kminzaMnoz is the lower bound of 6 for multiplication and division.
		int k12=11,
		k13=13,
		k0=0,
		koef1=1,
		koef2=2,
		kminzaMnoz=6;

		// Level 26 uses addition, or addition and subtraction at random, with operands 6 to 25.
		if(nivo==26)
		{
			if(!dozvoljeneoperacije[1])
			{
				koefzaoperaciju1=1;
			}
			else
			{
				koefzaoperaciju1=Random.Range(1,3);
			}
			gornjagranica=operacija[6];
			donjagranica=sabiros1[4];
		}
		
		// Level 27 uses addition of 10 to 35 when subtraction and multiplication are off. With
		// only subtraction on, it picks addition or subtraction of 5 to 27. With multiplication
		// on, it flips between addition of 10 to 35 and multiplication, and subtraction is not
		// offered.
		if(nivo==27)
		{
			if(dozvoljeneoperacije[2]==false)
			{
				if(dozvoljeneoperacije[1]==false)
				{
					koefzaoperaciju1=1;
					gornjagranica=operacija[9];
					donjagranica=sabiros1[6];
				}
				else
				{
					koefzaoperaciju1=Random.Range(1,3);
					gornjagranica=operacija3[7];
					donjagranica=sabiros1[3];
				}
			}
			else
			{
				
				randOper=Random.Range(0,2); //u zavisnosti od rand mozemo da generisemo sabiranje ili mnozenje da nam lvl nece bez toga

				if(randOper==0)
				{
					koefzaoperaciju1=1;
					gornjagranica=operacija[9];
					donjagranica=sabiros1[6];
				}
				else
				{
					koefzaoperaciju1=3;
					gornjagranica=k13;
					donjagranica=kminzaMnoz;
				}
			}
		}
		
		// Level 28 offers addition plus whichever of multiplication and division are on, and
		// subtraction matters only when both are off. With both on, addition drops out and the
		// choice is multiplication or division.
		if(nivo==28)
		{
			if(!dozvoljeneoperacije[2] && !dozvoljeneoperacije[3])
			{
				if(!dozvoljeneoperacije[1])
				{
					koefzaoperaciju1=1;
					gornjagranica=operacija[10];
					donjagranica=sabiros1[6];
				}
				else
				{
					koefzaoperaciju1=Random.Range(1,3);
					gornjagranica=operacija3[7];
					donjagranica=sabiros1[3];
				}
				
			}
			else if(!dozvoljeneoperacije[2] && dozvoljeneoperacije[3])
			{
				randOper=Random.Range(0,2); //u zavisnosti od rand mozemo da generisemo sabiranje ili deljenje da nam lvl nece bez toga
				
				if(randOper==0)
				{
					koefzaoperaciju1=1;
					gornjagranica=operacija[9];
					donjagranica=sabiros1[6];
				}
				else
				{
					koefzaoperaciju1=4;
					
					gornjagranica=k13;
					donjagranica=kminzaMnoz;
				}
			}
			else if(dozvoljeneoperacije[2] && !dozvoljeneoperacije[3])
			{
				randOper=Random.Range(0,2); //u zavisnosti od rand mozemo da generisemo sabiranje ili mnozenje da nam lvl nece bez toga
				
				if(randOper==0)
				{
					koefzaoperaciju1=1;
					gornjagranica=operacija[9];
					donjagranica=sabiros1[6];
				}
				else
				{
					koefzaoperaciju1=3;
					
					gornjagranica=k13;
					donjagranica=kminzaMnoz;
				}
				
			}
			else
			{
				randOper=Random.Range(0,2); //u zavisnosti od rand mozemo da generisemo mnozenje ili deljenje
				
				if(randOper==0)
				{
					koefzaoperaciju1=3;
					gornjagranica=k13;
					donjagranica=kminzaMnoz;
				}
				else
				{
					koefzaoperaciju1=4;
					gornjagranica=k13;
					donjagranica=kminzaMnoz;
				}
			}
			
		}
		
		// Level 29 flips between two operations, with addition from 10 to 50 and subtraction from
		// 5 to 27. Two enabled operations are chosen between without addition. The final else,
		// covering subtraction with division and all three on, picks division or subtraction.
		if(nivo==29)
		{
			if(!dozvoljeneoperacije[1] && !dozvoljeneoperacije[2] && !dozvoljeneoperacije[3]) //Ni jedna operacija
			{
				koefzaoperaciju1=1;
				gornjagranica=operacija[11];
				donjagranica=sabiros1[6];
				
			}
			else if(!dozvoljeneoperacije[1] && !dozvoljeneoperacije[2] && dozvoljeneoperacije[3]) //Deljenje
			{
				randOper=Random.Range(0,2);
				
				if(randOper==0)
				{
					koefzaoperaciju1=4;
					gornjagranica=k13;
					donjagranica=kminzaMnoz;
				}
				else
				{
					koefzaoperaciju1=1;
					gornjagranica=operacija[11];
					donjagranica=sabiros1[6];
				}
			}
			else if(!dozvoljeneoperacije[1] && dozvoljeneoperacije[2] && !dozvoljeneoperacije[3]) //Mnozenje
			{
				randOper=Random.Range(0,2);
				
				if(randOper==0)
				{
					koefzaoperaciju1=1;
					gornjagranica=operacija[11];
					donjagranica=sabiros1[6];
				}
				else
				{
					koefzaoperaciju1=3;
					gornjagranica=k13;
					donjagranica=kminzaMnoz;
				}
			}
			else if(dozvoljeneoperacije[1] && !dozvoljeneoperacije[2] && !dozvoljeneoperacije[3]) //Oduzimanje
			{
				randOper=Random.Range(0,2);
				
				if(randOper==0)
				{
					koefzaoperaciju1=1;
					gornjagranica=operacija[11];
					donjagranica=sabiros1[6];
				}
				else
				{
					koefzaoperaciju1=2;
					gornjagranica=operacija3[7];
					donjagranica=sabiros2[3];
				}
			}
			else if(dozvoljeneoperacije[1] && dozvoljeneoperacije[2] && !dozvoljeneoperacije[3]) //Oduzimanje i mnozenje
			{
				randOper=Random.Range(0,2);
				
				if(randOper==0)
				{
					koefzaoperaciju1=3;
					gornjagranica=k13;
					donjagranica=kminzaMnoz;
				}
				else
				{
					koefzaoperaciju1=2;
					gornjagranica=operacija3[7];
					donjagranica=sabiros2[3];
				}
			}
			else if(!dozvoljeneoperacije[1] && dozvoljeneoperacije[2] && dozvoljeneoperacije[3]) //Mnozenje i deljenje
			{
				randOper=Random.Range(0,2);
				
				if(randOper==0)
				{
					koefzaoperaciju1=3;
					gornjagranica=k13;
					donjagranica=kminzaMnoz;
				}
				else
				{
					koefzaoperaciju1=4;
					gornjagranica=k13;
					donjagranica=kminzaMnoz;
				}
			}
			else
			{
				randOper=Random.Range(0,2);
				
				if(randOper==0)
				{
					koefzaoperaciju1=4;
					gornjagranica=k13;
					donjagranica=kminzaMnoz;
				}
				else
				{
					koefzaoperaciju1=2;
					gornjagranica=operacija3[7];
					donjagranica=sabiros2[3];
				}
			}
		}
		
		// Level 30 uses the same limits as level 29. Whenever two optional operations are on,
		// addition joins as a third choice, and with all three on, each of the four operations has
		// a one-in-four chance.
		if(nivo==30)
		{
			if(!dozvoljeneoperacije[1] && !dozvoljeneoperacije[2] && !dozvoljeneoperacije[3]) //Ni jedna operacija
			{
				koefzaoperaciju1=1;
				gornjagranica=operacija[11];// za level30 50
				donjagranica=sabiros1[6];
				
			}
			else if(!dozvoljeneoperacije[1] && !dozvoljeneoperacije[2] && dozvoljeneoperacije[3]) //Deljenje
			{
				randOper=Random.Range(0,2);
				
				if(randOper==0)
				{
					koefzaoperaciju1=4;
					gornjagranica=k13;
					donjagranica=kminzaMnoz;
				}
				else
				{
					koefzaoperaciju1=1;
					gornjagranica=operacija[11];
					donjagranica=sabiros1[6];
				}
			}
			else if(!dozvoljeneoperacije[1] && dozvoljeneoperacije[2] && !dozvoljeneoperacije[3]) //Mnozenje
			{
				randOper=Random.Range(0,2);
				
				if(randOper==0)
				{
					koefzaoperaciju1=1;
					gornjagranica=operacija[11];
					donjagranica=sabiros1[6];
				}
				else
				{
					koefzaoperaciju1=3;
					gornjagranica=k13;
					donjagranica=kminzaMnoz;
				}
			}
			else if(dozvoljeneoperacije[1] && !dozvoljeneoperacije[2] && !dozvoljeneoperacije[3]) //Oduzimanje
			{
				randOper=Random.Range(0,2);
				
				if(randOper==0)
				{
					koefzaoperaciju1=1;
					gornjagranica=operacija[11];
					donjagranica=sabiros1[6];
				}
				else
				{
					koefzaoperaciju1=2;
					gornjagranica=operacija3[7];
					donjagranica=sabiros2[3];
				}
			}
			else if(dozvoljeneoperacije[1] && dozvoljeneoperacije[2] && !dozvoljeneoperacije[3]) //Oduzimanje i mnozenje
			{
				randOper=Random.Range(0,3);
				
				if(randOper==0)
				{
					koefzaoperaciju1=3;
					gornjagranica=k13;
					donjagranica=kminzaMnoz;
				}
				else if(randOper==1)
				{
					koefzaoperaciju1=2;
					gornjagranica=operacija3[7];
					donjagranica=sabiros2[3];
				}
				else
				{
					koefzaoperaciju1=1;
					gornjagranica=operacija[11];
					donjagranica=sabiros1[6];
				}
			}
			else if(!dozvoljeneoperacije[1] && dozvoljeneoperacije[2] && dozvoljeneoperacije[3]) //Mnozenje i deljenje
			{
				randOper=Random.Range(0,3);
				
				if(randOper==0)
				{
					koefzaoperaciju1=3;
					gornjagranica=k13;
					donjagranica=kminzaMnoz;
				}
				else if(randOper==1)
				{
					koefzaoperaciju1=4;
					gornjagranica=k13;
					donjagranica=kminzaMnoz;
				}
				else
				{
					koefzaoperaciju1=1;
					gornjagranica=operacija[11];
					donjagranica=sabiros1[6];
				}
			}
			else if(dozvoljeneoperacije[1] && !dozvoljeneoperacije[2] && dozvoljeneoperacije[3]) //Oduzimanje i deljenje
			{
				randOper=Random.Range(0,3);
				
				if(randOper==0)
				{
					koefzaoperaciju1=2;
					gornjagranica=operacija3[7];
					donjagranica=sabiros2[3];
				}
				else if(randOper==1)
				{
					koefzaoperaciju1=4;
					gornjagranica=k13;
					donjagranica=kminzaMnoz;
				}
				else
				{
					koefzaoperaciju1=1;
					gornjagranica=operacija[11];
					donjagranica=sabiros1[6];
				}
			}
			else //Sve tri operacije
			{
				randOper=Random.Range(0,4);
				
				if(randOper==0)
				{
					koefzaoperaciju1=4;
					gornjagranica=k13;
					donjagranica=kminzaMnoz;
				}
				else if(randOper==1)
				{
					koefzaoperaciju1=3;
					gornjagranica=k13;
					donjagranica=kminzaMnoz;
				}
				else if(randOper==2)
				{
					koefzaoperaciju1=1;
					gornjagranica=operacija[11];
					donjagranica=sabiros1[6];
				}
				else
				{
					koefzaoperaciju1=2;
					gornjagranica=operacija3[7];
					donjagranica=sabiros2[3];
				}
			}
		}
		
	}
	
	/// <summary>
	/// For example, level 1 has thresholds 60, 80 and 100, so a final score of 90 sends DveZvezdice
	/// to YouWon.
	/// </summary>
	void ZaZvezdice()
	{
		// The comparisons are strict, so a score exactly equal to a threshold earns the lower star
		// count, and a score at or below SkorZa1 earns none.
		if(skor>SkorZa3)
		{
			YouWon.SendMessage("TriZvezdice");
		}
		else if(skor>SkorZa2)
		{
			YouWon.SendMessage("DveZvezdice");
		}
		else if(skor>SkorZa1)
		{
			YouWon.SendMessage("JednaZvezdica");
		}
		else
		{
			YouWon.SendMessage("Nijedna");
		}
	}
	
	/// <summary>
	/// Freezes time and opens the pause panel the same way Escape does, unless an overlay is
	/// already showing.
	/// </summary>
	void OnApplicationPause()
	{
		if(!YouLost.activeSelf && !YouWon.activeSelf && !HolderPauza.activeSelf && !HolderQuit.activeSelf)
		{
			Time.timeScale=0;
			HolderPauza.SetActive(true);
		}	
	}
	
	
	
}
