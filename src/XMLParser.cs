using UnityEngine;
using System.Xml;

/// <summary>
/// Fills the menu TextMeshes from the XML file for the saved language; the file's root element
/// lists strings by position.
/// </summary>
public class XMLParser : MonoBehaviour {
	
	//Lista kroz koju prosledjujemo referencu na nizove koje vracamo kroz unity interfejs
	
	public TextMesh[] Tekstovi;
	
	// Text Asset file
	
	TextAsset aset;
	

	void OnEnable()
	{
		// With no saved language the English file is read, as in XMLParser1.
		string jezik = PlayerPrefs.GetString("jezik","local_en");
		
		aset = Resources.Load("Lokalizacija/"+jezik) as TextAsset;
		
		// Create an instance of XmlDocument and load the XML data from TextAsset.
		XmlDocument doc = new XmlDocument();
		doc.LoadXml(aset.ToString());
		
		//dovuci djelong (FIRST CHILD) od cjelog dokumenta, iza kojeg slijedi spisak tagova
		XmlNode Srb = doc.FirstChild;


        Tekstovi[0].text = Srb.ChildNodes[0].InnerText;
        Tekstovi[1].text = Srb.ChildNodes[1].InnerText;
        // Slot 16 repeats entry 1, so Tekstovi needs at least 17 entries.
        Tekstovi[16].text = Srb.ChildNodes[1].InnerText;
        Tekstovi[2].text = Srb.ChildNodes[2].InnerText;
        Tekstovi[3].text = Srb.ChildNodes[3].InnerText;
        Tekstovi[4].text = Srb.ChildNodes[4].InnerText;
        Tekstovi[5].text = Srb.ChildNodes[5].InnerText;
        Tekstovi[6].text = Srb.ChildNodes[6].InnerText;
        Tekstovi[7].text = Srb.ChildNodes[7].InnerText;
        Tekstovi[8].text = Srb.ChildNodes[8].InnerText;
        Tekstovi[9].text = Srb.ChildNodes[9].InnerText;
        Tekstovi[10].text = Srb.ChildNodes[10].InnerText;
        Tekstovi[11].text = Srb.ChildNodes[11].InnerText;
        Tekstovi[12].text = Srb.ChildNodes[12].InnerText;
        Tekstovi[13].text = Srb.ChildNodes[13].InnerText;
		Tekstovi[14].text = Srb.ChildNodes[14].InnerText + " 1";
		// Saved without the " 1" suffix so the sound script can append the current track number
		// itself.
		PlayerPrefs.SetString("tekstzamuziku",Srb.ChildNodes[14].InnerText);
		Tekstovi[15].text = Srb.ChildNodes[15].InnerText;

        if (jezik == "local_ar")
        {
            // Shaping must run before wrapping, because wrapping counts characters of the shaped
            // text.
            SrediArapski();

        }
		
			SrediSveSemKine();

	}
	public void SrediArapski() 
	{

		for (int i = 0; i < Tekstovi.Length; i++) 
		{
			Tekstovi[i].text =  ArabicSupport.ArabicFixer.Fix(Tekstovi[i].text);
		}

	}
	/// <summary>
	/// Wraps Tekstovi[5] at the first space past each 15-character mark, replacing that space with
	/// a newline; e.g. a space at index 18 breaks there and the next break needs a space past index
	/// 33.
	/// </summary>
	public void SrediSveSemKine()
	{
		string fraza = Tekstovi[5].text;
		Tekstovi[5].text = string.Empty;
		int maks = 15;
		for(int i=0;i<fraza.Length;i++)
		{
			if (i > maks && fraza[i]==' ')
			{
				Tekstovi[5].text = Tekstovi[5].text+"\n";
				maks = i+15;
			}
			else 
			{
				Tekstovi[5].text = Tekstovi[5].text+fraza[i];
			}
		}
	}
	/// <summary>
	/// Breaks after every character once more than 10 have passed since the last break, ignoring
	/// spaces.
	/// </summary>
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
