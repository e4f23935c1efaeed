/*
 * Restores and toggles the music and sound-effect settings kept in PlayerPrefs under music and
 * zvuk. Music has three states: 0 is off, 1 is the first track at full volume, and 2 is the second
 * track at 0.8. zvuk is 0 or 1 and sets the click sound's volume. Start applies the saved states
 * to the sources, cross icons and label. Update plays the click sound for listed buttons and
 * advances a setting when its button is hit.
 */
using UnityEngine;

public class SkriptaZaZvuke : MonoBehaviour {


		
	public AudioSource pozadinska1;
	public AudioSource pozadinska2;
	public AudioSource zvukzaklik;

	public Transform[] Dugmici;
	public Transform DugmeMuzika;
	public Transform DugmeZvuk;



	public GameObject IksicSoundEffects;
	public GameObject IksicMusic;
	

	private int brojdugmica;


	public TextMesh TekstMuzika;



	void Start () 
	{
		// With no saved music key, track 1 becomes the default and is saved. A saved value outside
		// 0–2 matches no branch and leaves the sources as the scene set them.
		if (!PlayerPrefs.HasKey("music"))
		{
			PlayerPrefs.SetInt("music",1);

			pozadinska1.volume = 1.0f;
			pozadinska2.volume = 0;
			
			pozadinska1.Play();
			pozadinska2.Stop();

			TekstMuzika.text = PlayerPrefs.GetString("tekstzamuziku")+" 1";
			
		}else if (PlayerPrefs.GetInt("music") == 0)
		{
			pozadinska1.volume = 0;
			pozadinska2.volume = 0;
			
			pozadinska1.Stop();
			pozadinska2.Stop();
			IksicMusic.SetActive(true);
			
			TekstMuzika.text = PlayerPrefs.GetString("tekstzamuziku")+" ";
			
		}else if (PlayerPrefs.GetInt("music") == 1)
		{
			pozadinska1.volume = 1.0f;
			pozadinska2.volume = 0;
			
			pozadinska1.Play();
			pozadinska2.Stop();

			TekstMuzika.text = PlayerPrefs.GetString("tekstzamuziku")+" 1";
		
		}else if (PlayerPrefs.GetInt("music") == 2)
		{
			pozadinska1.volume = 0;
			pozadinska2.volume = 0.8f;
			
			pozadinska1.Stop();
			pozadinska2.Play();

			TekstMuzika.text = PlayerPrefs.GetString("tekstzamuziku")+" 2";
		
			
		}
		
		
		// Sound effects default to on in the same way. Only the click source's volume changes; it
		// is never stopped.
		if (!PlayerPrefs.HasKey("zvuk"))
		{
			PlayerPrefs.SetInt("zvuk",1);
			zvukzaklik.volume = 1.0f;

			
		}else if (PlayerPrefs.GetInt("zvuk") == 0)
		{
			
			zvukzaklik.volume = 0;
			IksicSoundEffects.SetActive(true);
			
		}else if (PlayerPrefs.GetInt("zvuk") == 1)
		{
			zvukzaklik.volume = 1;
			
		}
		
		
		
		// The count is cached once, so Update loops over the array as long as it was at Start.
		brojdugmica = Dugmici.Length;
	}
	
	
	void Update () 
	{
		if(Input.GetMouseButtonDown(0))
        {
            RaycastHit hit;
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            if(Physics.Raycast(ray, out hit))
            {
				for (int i = 0; i < brojdugmica; i++)
				{
			        if(hit.transform == Dugmici[i].transform)
			        {
						 // This plays before the toggles below, so a listed button that is also
						 // the sound toggle is heard at the volume in effect before the click.
						 zvukzaklik.Play();
					}
				}	
			        
			        
			     if(hit.transform == DugmeMuzika.transform)
			    	{
						// Each press advances the state 0, 1, 2, 0 and saves it. Only one branch
						// runs, since the new value is saved inside the branch already taken.
						if (PlayerPrefs.GetInt("music")==0)
						{
							pozadinska1.volume = 1.0f;
							pozadinska2.volume = 0;
							
							pozadinska1.Play();
							pozadinska2.Stop();
							
							TekstMuzika.text = PlayerPrefs.GetString("tekstzamuziku")+" 1";
							PlayerPrefs.SetInt("music",1);
							IksicMusic.SetActive(false);

						}else if (PlayerPrefs.GetInt("music")==1)
						{
							pozadinska1.volume = 0;
							pozadinska2.volume = 0.8f;
							
							pozadinska1.Stop();
							pozadinska2.Play();
							
							TekstMuzika.text = PlayerPrefs.GetString("tekstzamuziku")+" 2";
							PlayerPrefs.SetInt("music",2);
							IksicMusic.SetActive(false);

					}else if (PlayerPrefs.GetInt("music")==2)
					{
						pozadinska1.volume = 0;
						pozadinska2.volume = 0;
						
						pozadinska1.Stop();
						pozadinska2.Stop();
						
						TekstMuzika.text = PlayerPrefs.GetString("tekstzamuziku")+" ";
						PlayerPrefs.SetInt("music",0);
						IksicMusic.SetActive(true);
					}					
				
			     
					}

				if (hit.transform == DugmeZvuk.transform)
				{
					if (PlayerPrefs.GetInt("zvuk")==0)
					{
						zvukzaklik.volume = 1.0f;
						PlayerPrefs.SetInt("zvuk",1);
						IksicSoundEffects.SetActive(false);

					}else if (PlayerPrefs.GetInt("zvuk")==1)
					{
						zvukzaklik.volume = 0;
						PlayerPrefs.SetInt("zvuk",0);
						IksicSoundEffects.SetActive(true);			
					}
					
				}
			
		}
	}
	}
	}
