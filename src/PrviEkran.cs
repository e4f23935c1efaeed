using UnityEngine;

/// <summary>
/// First screen of the menu. On a fresh install writes the first-run values that the other scripts
/// read; the difficulty buttons save "tezina" and open the level picker for it, and the settings
/// buttons switch "oduzimanje", "mnozenje", "deljenje" and "vibr" between 1 and 0.
/// </summary>
public class PrviEkran : MonoBehaviour {

	public Transform DugmeLako;
	public Transform DugmeSrednje;
	public Transform DugmeTesko;

	public Transform DugmeOduzimanje;
	public Transform DugmeMnozenje;
	public Transform DugmeDeljenje;
	public Transform DugmeVibracija;

	// Shown while the setting is off, as the Iksic markers of SkriptaZaZvuke.
	public GameObject IksicOduzimanje;
	public GameObject IksicMnozenje;
	public GameObject IksicDeljenje;
	public GameObject IksicVibracija;

	public GameObject NivoiRoot;


	void Awake ()
	{
		// Runs before XMLParser first reads "jezik"; a missing key counts as first run, so each value
		// is written only where its key is missing.
		if (!PlayerPrefs.HasKey("jezik"))
		{
			PlayerPrefs.SetString("jezik","local_en");
		}

		// Level 1 is open and current on each difficulty.
		for (int i = 1; i <= 3; i++)
		{
			Upisi("omogucen"+i, 1);
			Upisi("nivo"+i, 1);
		}

		Upisi("oduzimanje", 1);
		Upisi("mnozenje", 1);
		Upisi("deljenje", 1);
		Upisi("vibr", 1);
	}

	void Start ()
	{
		IksicOduzimanje.SetActive(PlayerPrefs.GetInt("oduzimanje") == 0);
		IksicMnozenje.SetActive(PlayerPrefs.GetInt("mnozenje") == 0);
		IksicDeljenje.SetActive(PlayerPrefs.GetInt("deljenje") == 0);
		IksicVibracija.SetActive(PlayerPrefs.GetInt("vibr") == 0);

		// Coming back from a level opens the level picker of the saved difficulty at once.
		if (PlayerPrefs.GetInt("izdruge") == 1)
		{
			PlayerPrefs.SetInt("izdruge",0);
			PlayerPrefs.SetInt("izdruge2",0);
			OtvoriNivoe();
		}
	}

	void Update ()
	{
		if(Input.GetMouseButtonDown(0))
		{
			RaycastHit hit;
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(ray, out hit))
			{
				if (hit.transform == DugmeLako.transform)
				{
					PlayerPrefs.SetInt("tezina",1);
					OtvoriNivoe();
				}
				else if (hit.transform == DugmeSrednje.transform)
				{
					PlayerPrefs.SetInt("tezina",2);
					OtvoriNivoe();
				}
				else if (hit.transform == DugmeTesko.transform)
				{
					PlayerPrefs.SetInt("tezina",3);
					OtvoriNivoe();
				}
				else if (hit.transform == DugmeOduzimanje.transform)
				{
					Prebaci("oduzimanje", IksicOduzimanje);
				}
				else if (hit.transform == DugmeMnozenje.transform)
				{
					Prebaci("mnozenje", IksicMnozenje);
				}
				else if (hit.transform == DugmeDeljenje.transform)
				{
					Prebaci("deljenje", IksicDeljenje);
				}
				else if (hit.transform == DugmeVibracija.transform)
				{
					Prebaci("vibr", IksicVibracija);
				}
			}
		}
	}

	void Upisi(string kljuc, int vrednost)
	{
		if (!PlayerPrefs.HasKey(kljuc))
		{
			PlayerPrefs.SetInt(kljuc, vrednost);
		}
	}

	// Switches the setting between 1 and 0 and saves it at once; the marker shows while it is 0.
	void Prebaci(string kljuc, GameObject iksic)
	{
		if (PlayerPrefs.GetInt(kljuc) == 1)
		{
			PlayerPrefs.SetInt(kljuc, 0);
			iksic.SetActive(true);
		}
		else
		{
			PlayerPrefs.SetInt(kljuc, 1);
			iksic.SetActive(false);
		}
	}

	// Hides this screen and shows the level picker with the locks and stars of the saved difficulty.
	void OtvoriNivoe()
	{
		gameObject.SetActive(false);
		NivoiRoot.SetActive(true);
		NivoiRoot.GetComponent<SwipeSkripta>().ProveriNivoe();
	}
}
