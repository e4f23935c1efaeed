/*
 * Spawns the zombies for the current level once, when the scene starts. Start reads the saved
 * difficulty and that difficulty's level number, and turns the level into three group counts. It
 * sizes the static zombiji array to their sum, then calls InstancirajZombija once per slot.
 * InstancirajZombija maps a random type number to one of seven prefabs, places the copy on the x
 * axis, parents it under TatkoNaZombiji and writes it into zombiji at the index it is given, so
 * Start must size the array before any call. Update does nothing.
 */
using UnityEngine;

public class SkriptaZaZombije : MonoBehaviour
{


    /// <summary>
    /// Prefabs for type numbers 1, 2 and 3; the first group of each level is drawn at random from
    /// these.
    /// </summary>
    public GameObject Zombie1; //stoji renci
    public GameObject Zombie2; //nogari
    public GameObject Zombie3; //pentrajucinventar

    /// <summary>
    /// ZombieA and ZombieB are type numbers 4 and 5 and make up the third group; ZombieC and
    /// ZombieD below are types 6 and 7 and make up the second group.
    /// </summary>
    public GameObject ZombieA; //nogari
    public GameObject ZombieB; //stoji renci
    public GameObject ZombieC; //el sporija brzina

    public GameObject ZombieD; //el pentrajuci inventar

    /// <summary>
    /// Static, so it is shared by every instance and replaced whenever Start runs again; each slot
    /// holds the zombie spawned at that index, or null if the type number matched no branch.
    /// </summary>
    public static GameObject[] zombiji;

    /// <summary>
    /// Every spawned zombie is made a child of this object's transform.
    /// </summary>
    public GameObject TatkoNaZombiji;
    

    /// <summary>
    /// World x of the zombie at index 0; each later index sits razlikapozicija further along,
    /// counting across all three groups.
    /// </summary>
    public float pozicija;
    public float razlikapozicija;
   
    
    private int koefOperacije;
    private int koefZombija;

    // Use this for initialization
    void Start()
    {
        int nivo = 1;
		// The level number is stored per difficulty under nivo1..nivo3; any other tezina value
		// leaves nivo at 1, and a missing key reads as 0.
		int tezina = PlayerPrefs.GetInt("tezina"); if(tezina==1)nivo = PlayerPrefs.GetInt("nivo1"); if(tezina==2)nivo = PlayerPrefs.GetInt("nivo2"); if(tezina==3)nivo = PlayerPrefs.GetInt("nivo3");
        Debug.Log("nivo iz Skripte za Zombije : " + nivo + " a za tezinu : " + tezina);

       
        // Zombie counts for the three groups, in spawn order: first group, second group, third
        // group.
        int promlj1 = 0;
        int promlj2 = 0;
        int promlj3 = 0;

        // Each level from 1 to 30 sets the three counts, as the trailing notes show. Any other
        // level, including 0 read from a missing key, keeps all three at 0, which gives an empty
        // array and no zombies.
        if (nivo == 1)//10-0-0
        {
            promlj1 = 10; promlj2 = 0; promlj3 = 0; 
        }
        else if (nivo == 2)//9-1-0
        {
            promlj1 = 9; promlj2 = 1; promlj3 = 0; 
        }
        else if (nivo == 3)//8-2-0
        {
            promlj1 = 8; promlj2 = 2; promlj3 = 0; 
        }
        else if (nivo == 4)//7-1-0
        {
            promlj1 = 7; promlj2 = 1; promlj3 = 0; 
        }
        else if (nivo == 5)//9-2-0
        {
            promlj1 = 9; promlj2 = 2; promlj3 = 0; 
        }
        else if (nivo == 6)//8-1-0
        {
            promlj1 = 8; promlj2 = 1; promlj3 = 0; 
        }
        else if (nivo == 7)//9-1-0
        {
            promlj1 = 9; promlj2 = 1; promlj3 = 0; 
        }
        else if (nivo == 8)//8-3-0
        {
            promlj1 = 8; promlj2 = 3; promlj3 = 0; 
        }
        else if (nivo == 9)//6-3-0
        {
            promlj1 = 6; promlj2 = 3; promlj3 = 0; 
        }
        else if (nivo == 10)//9-3-0
        {
            promlj1 = 9; promlj2 = 3; promlj3 = 0; 
        }
        else if (nivo == 11)//8-1-0
        {
            promlj1 = 8; promlj2 = 1; promlj3 = 0; 
        }
        else if (nivo == 12)//9-1-1
        {
            promlj1 = 9; promlj2 = 1; promlj3 = 1; 
        }
        else if (nivo == 13)//5-1-1
        {
            promlj1 = 5; promlj2 = 1; promlj3 = 1; 
        }
        else if (nivo == 14)//5-2-1
        {
            promlj1 = 5; promlj2 = 2; promlj3 = 1; 
        }
        else if (nivo == 15)//9-1-0
        {
            promlj1 = 9; promlj2 = 1; promlj3 = 0; 
        }
        else if (nivo == 16)//7-3-0
        {
            promlj1 = 7; promlj2 = 3; promlj3 = 0; 
        }
        else if (nivo == 17)//8-2-1
        {
            promlj1 = 8; promlj2 = 2; promlj3 = 1; 
        }
        else if (nivo == 18)//8-3-0
        {
            promlj1 = 8; promlj2 = 3; promlj3 = 0; 
        }
        else if (nivo == 19)//9-2-0
        {
            promlj1 = 9; promlj2 = 2; promlj3 = 0; 
        }
        else if (nivo == 20)//8-2-1
        {
            promlj1 = 8; promlj2 = 2; promlj3 = 1; 
        }
        else if (nivo == 21)//8-1-0
        {
            promlj1 = 8; promlj2 = 1; promlj3 = 0; 
        }
        else if (nivo == 22)//7-2-2
        {
            promlj1 = 7; promlj2 = 2; promlj3 = 2; 
        }
        else if (nivo == 23)//7-3-2
        {
            promlj1 = 7; promlj2 = 3; promlj3 = 2; 
        }
        else if (nivo == 24)//7-3-1
        {
            promlj1 = 7; promlj2 = 3; promlj3 = 1; 
        }
        else if (nivo == 25)//5-2-1
        {
            promlj1 = 5; promlj2 = 2; promlj3 = 1; 
        }
        else if (nivo == 26)//5-3-3
        {
            promlj1 = 5; promlj2 = 3; promlj3 = 3; 
        }
        else if (nivo == 27)//3-3-3
        {
            promlj1 = 3; promlj2 = 3; promlj3 = 3; 
        }
        else if (nivo == 28)//2-3-3
        {
            promlj1 = 2; promlj2 = 3; promlj3 = 3; 
        }
        else if (nivo == 29)//1-3-3
        {
            promlj1 = 1; promlj2 = 3; promlj3 = 3; 
        }
        else if (nivo == 30)//0-4-4
        {
            promlj1 = 0; promlj2 = 4; promlj3 = 4; 
        }
        
        

        // For level 3, 8 + 2 + 0 gives ten slots: indices 0 to 7 for the first group, and 8 and 9
        // for the second.
        zombiji = new GameObject[promlj1+promlj2+promlj3];
        
        // Random.Range with integers excludes its upper bound, so this picks type 1, 2 or 3.
        for (int i = 0; i < promlj1; i++)
        {
           InstancirajZombija(Random.Range(1, 4), pozicija + i* razlikapozicija , i);
        }
        
        // Indices continue from promlj1 so the row keeps even spacing; Range(6, 8) picks type 6 or
        // 7.
        for (int i = promlj1; i < promlj2+promlj1; i++)
        {
           InstancirajZombija(Random.Range(6, 8), pozicija + i * razlikapozicija, i);
        }
        
        // Range(4, 6) picks type 4 or 5. With pozicija 0 and razlikapozicija 2, the zombie at
        // index 9 lands at x = 18.
        for (int i = promlj2+promlj1; i < promlj1+promlj2+promlj3; i++)
        {
           InstancirajZombija(Random.Range(4, 6), pozicija + i * razlikapozicija, i);
        }       
    }

    // Update is called once per frame
    void Update()
    {
	
    }

    //funkcija koja instancira zombija, hoce da instancira odredjeni zombi po svojim svojstvima (brzina, inventar, varijacija slike...)
    void InstancirajZombija(int tipzombija, float promenljiva, int rednibroj)
    {
        // Each branch repeats the same three steps for a different prefab; a type outside 1 to 7
        // spawns nothing and leaves the slot empty.
        if (tipzombija == 1)
        {
            zombiji[rednibroj] = Instantiate(Zombie1) as GameObject;
            // Only x is replaced; y and z come from the prefab's own position.
            zombiji[rednibroj].transform.position = new Vector3(promenljiva, zombiji[rednibroj].transform.position.y, zombiji[rednibroj].transform.position.z);
            // Setting the parent through the property keeps the world position just set.
            zombiji[rednibroj].transform.parent = TatkoNaZombiji.transform;
        }
        else if (tipzombija == 2)
        {
            zombiji[rednibroj] = Instantiate(Zombie2) as GameObject;
            zombiji[rednibroj].transform.position = new Vector3(promenljiva, zombiji[rednibroj].transform.position.y, zombiji[rednibroj].transform.position.z);
            zombiji[rednibroj].transform.parent = TatkoNaZombiji.transform;
        }
        else if (tipzombija == 3)
        {
            zombiji[rednibroj] = Instantiate(Zombie3) as GameObject;
            zombiji[rednibroj].transform.position = new Vector3(promenljiva, zombiji[rednibroj].transform.position.y, zombiji[rednibroj].transform.position.z);
            zombiji[rednibroj].transform.parent = TatkoNaZombiji.transform;
        }
        else if (tipzombija == 4)//zdravi agr
        {
            zombiji[rednibroj] = Instantiate(ZombieA) as GameObject;
            zombiji[rednibroj].transform.position = new Vector3(promenljiva, zombiji[rednibroj].transform.position.y, zombiji[rednibroj].transform.position.z);
            zombiji[rednibroj].transform.parent = TatkoNaZombiji.transform;
        }
        else if (tipzombija == 5)//zdravi kenji
        {
            zombiji[rednibroj] = Instantiate(ZombieB) as GameObject;
            zombiji[rednibroj].transform.position = new Vector3(promenljiva, zombiji[rednibroj].transform.position.y, zombiji[rednibroj].transform.position.z);
            zombiji[rednibroj].transform.parent = TatkoNaZombiji.transform;
        }
        else if (tipzombija == 6)//zdravi sporiagr
        {
            zombiji[rednibroj] = Instantiate(ZombieC) as GameObject;
            zombiji[rednibroj].transform.position = new Vector3(promenljiva, zombiji[rednibroj].transform.position.y, zombiji[rednibroj].transform.position.z);
            zombiji[rednibroj].transform.parent = TatkoNaZombiji.transform;
        }
        else if (tipzombija == 7)//zdravi agr s namernim propustom
        {
            zombiji[rednibroj] = Instantiate(ZombieD) as GameObject;
            zombiji[rednibroj].transform.position = new Vector3(promenljiva, zombiji[rednibroj].transform.position.y, zombiji[rednibroj].transform.position.z);
            zombiji[rednibroj].transform.parent = TatkoNaZombiji.transform;
        }

    
    }
  
}
