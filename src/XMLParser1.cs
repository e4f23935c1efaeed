using UnityEngine;
using System.Xml;

public class XMLParser1 : MonoBehaviour {

	//Lista kroz koju prosledjujemo referencu na nizove koje vracamo kroz unity interfejs

	public TextMesh[] Tekstovi;

	// Text Asset file
	
	TextAsset aset;


	// Use this for initialization
	void Start () 
	{
		// Also runs on each W key release, so labels refresh when the language changes.
		PromeniJezik();

	}
	// Update is called once per frame
	void Update () 
	{
		if (Input.GetKeyUp (KeyCode.W)) 
		{
			string[] jezici = new string[20];
			jezici[0] = "local_en";
			jezici[1] = "local_ar";
			jezici[2] = "local_ch";
			jezici[3] = "local_cr";
			jezici[4] = "local_da";
			jezici[5] = "local_de";
			jezici[6] = "local_el";
			jezici[7] = "local_es";
			jezici[8] = "local_fr";
			jezici[9] = "local_in";
			jezici[10] = "local_it";
			jezici[11] = "local_ko";
			jezici[12] = "local_ml";
			jezici[13] = "local_pl";
			jezici[14] = "local_pt";
			jezici[15] = "local_rs";
			jezici[16] = "local_sr";
			jezici[17] = "local_sv";
			jezici[18] = "local_tr";
			jezici[19] = "local_vm";

			// jzzzz points to the next language to apply; it wraps to 0 after the last of the 20
			// entries.
			int brojac = PlayerPrefs.GetInt("jzzzz",0);

			PlayerPrefs.SetString ("jezik", jezici[brojac]);

			brojac = brojac +1;

			if(brojac == jezici.Length) brojac=0;

			PlayerPrefs.SetInt ("jzzzz",brojac);
			PromeniJezik ();
		}
		

	}
	void PromeniJezik()
	{
		// Defaults to English when no language is saved, as XMLParser does.
		string jezik = PlayerPrefs.GetString("jezik","local_en");
		
		aset = Resources.Load("Lokalizacija/"+jezik) as TextAsset;
		
		// Create an instance of XmlDocument and load the XML data from TextAsset.
		XmlDocument doc = new XmlDocument();
		doc.LoadXml(aset.ToString());
		
		//dovuci djelong (FIRST CHILD) od cjelog dokumenta, iza kojeg slijedi spisak tagova
		// Requires at least 26 child nodes under the root, since index 25 is read below.
		XmlNode Srb = doc.FirstChild;


		Tekstovi[0].text = Srb.ChildNodes[16].InnerText;
		//---------------------------------
		Tekstovi[1].text = Srb.ChildNodes[13].InnerText;
		Tekstovi[2].text = Srb.ChildNodes[14].InnerText;
        Tekstovi[3].text = Srb.ChildNodes[17].InnerText;
        Tekstovi[4].text = Srb.ChildNodes[2].InnerText;
		//--------------------------------
        Tekstovi[5].text = Srb.ChildNodes[21].InnerText;
        Tekstovi[6].text = Srb.ChildNodes[22].InnerText;
        Tekstovi[7].text = Srb.ChildNodes[18].InnerText;
        Tekstovi[8].text = Srb.ChildNodes[20].InnerText;
        Tekstovi[9].text = Srb.ChildNodes[19].InnerText;
		//-----------------------------------
		Tekstovi[10].text = Srb.ChildNodes[23].InnerText;
		Tekstovi[11].text = Srb.ChildNodes[24].InnerText;
		Tekstovi[12].text = Srb.ChildNodes[25].InnerText;
        

        if (jezik == "local_ar") SrediArapski();

        SrediSveSemKine();
		
		
		
	}
	public void SrediArapski() 
	{
		
		for (int i = 0; i < Tekstovi.Length; i++) 
		{
			Tekstovi[i].text = ArabicSupport.ArabicFixer.Fix(Tekstovi[i].text);
		}
		
	}


	/// <summary>
	/// Same wrapping as in XMLParser but on Tekstovi[7] with a 9-character step.
	/// </summary>
	public void SrediSveSemKine()
	{
		string fraza = Tekstovi[7].text;
		Tekstovi[7].text = string.Empty;
		int maks = 9;
		for(int i=0;i<fraza.Length;i++)
		{
			if (i > maks && fraza[i]==' ')
			{
				Tekstovi[7].text = Tekstovi[7].text+"\n";
				maks = i+9;
			}
			else 
			{
				Tekstovi[7].text = Tekstovi[7].text+fraza[i];
			}
		}
	}
	public void SrediKineski()
	{
		string fraza = Tekstovi[5].text;
		Tekstovi[5].text = string.Empty;
		int maks = 10;
		for(int i=0;i<fraza.Length;i++)
		{
			if (i > maks )
			{
				
				Tekstovi[5].text = Tekstovi[5].text+fraza[i]+"\n";
				maks = i+10;
				
				
			}
			else 
			{
				Tekstovi[5].text = Tekstovi[5].text+fraza[i];
			}
		}
	}
	
	
}
