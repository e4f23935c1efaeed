/*
 * Drives menu audio from two saved settings. "music" chooses between silence (0), the first
 * background track (1) and the second (2), and "zvuk" turns all sound effects on (1) or off (0).
 * Start applies the saved values, writing 1 for either key that is missing. Update raycasts each
 * left click: a hit on a listed button plays the click sound, the music button steps the music
 * setting and the sound button flips the effects setting. Effects are muted by setting their
 * volume to 0 rather than stopping them, so Play calls on them still run but are silent. The music
 * label is rebuilt from the stored tekstzamuziku text plus the track number.
 */
using UnityEngine;

public class SkriptaZaZvukeGlavna : MonoBehaviour
{
    /// <summary>
    /// The first track plays at volume 1 and the second at 0.8; at most one of them plays at a
    /// time.
    /// </summary>
    public AudioSource pozadinska1;
    public AudioSource pozadinska2;

    public AudioSource zvukzaklik;
    public AudioSource zvukzaOlovku1;
    public AudioSource zvukzaOlovku2;
    public AudioSource zvukzaOlovku3;
    public AudioSource zvukzaSestarILenjire1;
    public AudioSource zvukzaSestarILenjire2;
    public AudioSource zvukzaSestarILenjire3;
    public AudioSource zvukzaSestarILenjire4;
    public AudioSource zvukzaSestarILenjire5;
    public AudioSource zvukzaSestarILenjire6;
    public AudioSource zvukzaSestarILenjire7;
    public AudioSource zvukzaSestarILenjire8;
    public AudioSource zvukzaSestarILenjire9;
    public AudioSource zvukzaudarac;
    public AudioSource zvukzapromasaj;
    public AudioSource zvukzaZvezdicu1;
    public AudioSource zvukzaZvezdicu2;
    public AudioSource zvukzaZvezdicu3;

    /// <summary>
    /// Clicking any of these plays zvukzaklik; they need colliders for the raycast to find them.
    /// </summary>
    public Transform[] Dugmici;

    public Transform DugmeMuzika;
    public Transform DugmeZvuk;

    /// <summary>
    /// Each of these is shown while its setting is off and hidden while it is on.
    /// </summary>
    public GameObject IksicSoundEffects;
    public GameObject IksicMusic;

    public TextMesh TekstMuzika;

    /// <summary>
    /// Taken from Dugmici.Length in Start and used by Update's loop, so the array should not change
    /// size after Start.
    /// </summary>
    private int brojdugmica;

    //0=>muzikajeiskljucena, 1=>muzika1, 2=>muzika2,   zvuk 1=>jeuključen, 0=>jeisključen

    // Use this for initialization
    void Start()
    {
        // A first run stores 1 and starts the first track. A stored value other than 0, 1 or 2
        // matches no branch and leaves the audio sources as they are.
        if (!PlayerPrefs.HasKey("music"))
        {
            PlayerPrefs.SetInt("music", 1);

            pozadinska1.volume = 1;
            pozadinska2.volume = 0;
            pozadinska1.Play();
            pozadinska2.Stop();

			TekstMuzika.text = PlayerPrefs.GetString("tekstzamuziku") + " 1";
        }
        else if (PlayerPrefs.GetInt("music") == 0)
        {
            pozadinska1.volume = 0;
            IksicMusic.SetActive(true);
            pozadinska2.volume = 0;
            pozadinska1.Stop();
            pozadinska2.Stop();
			// With music off, the label gets a space in place of a track number.
			TekstMuzika.text = PlayerPrefs.GetString("tekstzamuziku") + " ";
        }
        else if (PlayerPrefs.GetInt("music") == 1)
        {
            pozadinska1.volume = 1;
            IksicMusic.SetActive(false);
            pozadinska2.volume = 0;
            pozadinska1.Play();
            pozadinska2.Stop();
			TekstMuzika.text = PlayerPrefs.GetString("tekstzamuziku") + " 1";
        }
        else if (PlayerPrefs.GetInt("music") == 2)
        {
            pozadinska1.volume = 0;
            IksicMusic.SetActive(false);
            pozadinska2.volume = 0.8f;
            pozadinska1.Stop();
            pozadinska2.Play();
			TekstMuzika.text = PlayerPrefs.GetString("tekstzamuziku") + " 2";
        }

        // Effects follow the same pattern: a missing key becomes 1, and a value other than 0 or 1
        // changes nothing.
        if (!PlayerPrefs.HasKey("zvuk"))
        {
            PlayerPrefs.SetInt("zvuk", 1);
            Ukljuci();
            IksicSoundEffects.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("zvuk") == 0)
        {
            Iskljuci();
            IksicSoundEffects.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("zvuk") == 1)
        {
            Ukljuci();
            IksicSoundEffects.SetActive(false);
        }


        brojdugmica = Dugmici.Length;


    }
    /// <summary>
    /// Sets every effect source to full volume; the two background tracks are not touched.
    /// </summary>
    void Ukljuci()
    {
        zvukzaklik.volume = 1;
        zvukzaOlovku1.volume = 1;
        zvukzaOlovku2.volume = 1;
        zvukzaOlovku3.volume = 1;
        zvukzaSestarILenjire1.volume = 1;
        zvukzaSestarILenjire2.volume = 1;
        zvukzaSestarILenjire3.volume = 1;
        zvukzaSestarILenjire4.volume = 1;
        zvukzaSestarILenjire5.volume = 1;
        zvukzaSestarILenjire6.volume = 1;
        zvukzaSestarILenjire7.volume = 1;
        zvukzaSestarILenjire8.volume = 1;
        zvukzaSestarILenjire9.volume = 1;
        zvukzaudarac.volume = 1;
        zvukzaZvezdicu1.volume = 1;
        zvukzaZvezdicu2.volume = 1;
        zvukzaZvezdicu3.volume = 1;
        zvukzapromasaj.volume = 1;
    }
    /// <summary>
    /// Mutes every effect source without stopping it.
    /// </summary>
    void Iskljuci()
    {
        zvukzaklik.volume = 0;
        zvukzaOlovku1.volume = 0;
        zvukzaOlovku2.volume = 0;
        zvukzaOlovku3.volume = 0;
        zvukzaSestarILenjire1.volume = 0;
        zvukzaSestarILenjire2.volume = 0;
        zvukzaSestarILenjire3.volume = 0;
        zvukzaSestarILenjire4.volume = 0;
        zvukzaSestarILenjire5.volume = 0;
        zvukzaSestarILenjire6.volume = 0;
        zvukzaSestarILenjire7.volume = 0;
        zvukzaSestarILenjire8.volume = 0;
        zvukzaSestarILenjire9.volume = 0;
        zvukzaudarac.volume = 0;
        zvukzaZvezdicu1.volume = 0;
        zvukzaZvezdicu2.volume = 0;
        zvukzaZvezdicu3.volume = 0;
        zvukzapromasaj.volume = 0;
    }



    // Update is called once per frame
    void Update()
    {
        // Only the frame the left button goes down counts, so one click acts once.
        if (Input.GetMouseButtonDown(0))
        {
            RaycastHit hit;
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

            if (Physics.Raycast(ray, out hit))
            {
                // Every listed button the hit matches plays the click, whether or not it also has
                // its own action below.
                for (int i = 0; i < brojdugmica; i++)
                {
                    if (hit.transform == Dugmici[i].transform)
                    {
                        zvukzaklik.Play();
                    }



                }

                // Each click moves the setting from 0 to 1 to 2 and back to 0, and saves it. The
                // else-if chain matters: each branch writes the next value, so separate ifs would
                // advance several steps in a single click.
                if (hit.transform == DugmeMuzika.transform)
                {
                    if (PlayerPrefs.GetInt("music") == 0)
                    {
                        pozadinska1.volume = 1;
                        pozadinska2.volume = 0;
                        pozadinska1.Play();
                        pozadinska2.Stop();
						TekstMuzika.text = PlayerPrefs.GetString("tekstzamuziku") + " 1";
                        PlayerPrefs.SetInt("music", 1);
                        IksicMusic.SetActive(false);
                    }
                    else if (PlayerPrefs.GetInt("music") == 1)
                    {
                        pozadinska1.volume = 0;
                        pozadinska2.volume = 0.8f;
                        pozadinska1.Stop();
                        pozadinska2.Play();
						TekstMuzika.text = PlayerPrefs.GetString("tekstzamuziku") + " 2";
                        PlayerPrefs.SetInt("music", 2);
                        IksicMusic.SetActive(false);
                    }
                    else if (PlayerPrefs.GetInt("music") == 2)
                    {
                        pozadinska1.volume = 0;
                        pozadinska2.volume = 0;
                        pozadinska1.Stop();
                        pozadinska2.Stop();
						TekstMuzika.text = PlayerPrefs.GetString("tekstzamuziku") + " ";
                        PlayerPrefs.SetInt("music", 0);
                        IksicMusic.SetActive(true);
                    }
                }
                // Flips effects between 0 and 1, again relying on else-if so that the value
                // written in one branch is not read by the next.
                if (hit.transform == DugmeZvuk.transform)
                {
                    if (PlayerPrefs.GetInt("zvuk") == 0)
                    {
                        Ukljuci();
                        PlayerPrefs.SetInt("zvuk", 1);
                        IksicSoundEffects.SetActive(false);
                    }
                    else if (PlayerPrefs.GetInt("zvuk") == 1)
                    {
                        Iskljuci();
                        PlayerPrefs.SetInt("zvuk", 0);
                        IksicSoundEffects.SetActive(true);
                    }
                }

            }
        }
    }
}
