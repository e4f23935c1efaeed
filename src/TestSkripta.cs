using UnityEngine;

/// <summary>
/// Spawns one Zombie1 under TatkoNaZombiji, without positioning it.
/// </summary>
public class TestSkripta : MonoBehaviour
{
    public GameObject Zombie1; //stoji renci

    public GameObject TatkoNaZombiji;

    // Use this for initialization
    void Start()
    {
        GameObject tempinstanca = Instantiate(Zombie1) as GameObject;
        tempinstanca.transform.parent = TatkoNaZombiji.transform;
    }

    // Update is called once per frame
    void Update()
    {
	
    }

}
