/*
 * Moves an enemy along x toward the object named "Gee" at a difficulty-dependent speed and
 * switches to attacking once in range. After 1.5 seconds of attack, it sends Aktiviraj to the
 * object named "ZaLost". Damage reduces health and, at zero, kills and detaches the enemy.
 */
using UnityEngine;

public class brainiacprati : MonoBehaviour {
    
    public GameObject target;
    public int health;
    public GameObject partikli, udarac;
    public float walkspeed = 3;
    public float attackspeed = 2;
    /// <summary>
    /// Walking continues while the x gap stays above this. Example: enemy x 2 and target x 10 give
    /// -8, which is not above -7, so it attacks.
    /// </summary>
    public float range = -7.0f;
    private float razdaljina = 1000, BrzinaKretanja = 0.45f;
    private bool inflicting;
    /// <summary>
    /// Time of the first attack frame; jedanprolaz makes the Aktiviraj message go out once.
    /// </summary>
    private float sekunde = 0;
    private bool jedanprolaz = false;
    public bool dozvola = true, ziv = true;
    
    void Start ()
    {
        int tezina = PlayerPrefs.GetInt("tezina");
        if(tezina == 1) { BrzinaKretanja = 0.45f; } else if(tezina == 2) { BrzinaKretanja = 0.59f;} else if(tezina == 3) { BrzinaKretanja = 0.75f; }
        
        // Both clips share layer 4, so Play on one stops the other.
        transform.GetChild(0).animation["attack"].layer = 4;
        transform.GetChild(0).animation["walk"].layer = 4;
    udarac = GameObject.Find("udarac") ;
    target = GameObject.Find("Gee") ;
    }
    
    
    void Update ()
    {
        razdaljina = transform.position.x - target.transform.position.x;
        
        // dozvola becomes false at death, which stops both walking and attacking.
        if(razdaljina > range && dozvola)
        {
            transform.GetChild(0).animation["walk"].speed = walkspeed;
            transform.GetChild(0).animation.Play("walk");
            transform.position = Vector3.MoveTowards(transform.position, new Vector3(target.transform.position.x, transform.position.y, transform.position.z), BrzinaKretanja * Time.deltaTime);
        }
        
        else if(dozvola)
        {
            transform.GetChild(0).animation["attack"].speed = attackspeed;
            transform.GetChild(0).animation.Play("attack");
            // inflicting is never reset, so Inflict and the vibration happen only on the first
            // attack frame; a "vibr" pref of 0 disables vibration.
            if(!inflicting)
            {
                Inflict();
                if(PlayerPrefs.GetInt("vibr") != 0)  Handheld.Vibrate();
            }
            
            else if( (Time.time - sekunde  > 1.5f) && jedanprolaz == true ) {
                GameObject ZaLost = GameObject.Find("ZaLost");
                ZaLost.SendMessage("Aktiviraj");
                jedanprolaz = false;
            }
        }
        
    }
    
    public void Inflict() {sekunde = Time.time;  inflicting = true; jedanprolaz = true; }
    
    public void Damage()
    {
        // Each hit removes 4, so health 12 dies on the third hit and health 10 too.
        int steta = 4;
        health -= steta;
        if(health <= 0)
        {
            Instantiate(partikli, new Vector3(transform.position.x+0.5f, -1.57f, -5.800826f), Quaternion.identity);
            gameObject.collider.enabled = false; dozvola = false; transform.GetChild(0).animation.Stop(); transform.GetChild(0).animation.Play("deadlevo"); ziv = false;
            // Before detaching, it pushes the enemy back in z by childCount × 0.8 + 18, e.g. 3
            // siblings give z + 20.4. This needs a parent.
            int rr = gameObject.transform.parent.childCount;
            Vector3 worldPosition = gameObject.transform.position;
            gameObject.transform.position = new Vector3(worldPosition.x, worldPosition.y, worldPosition.z + rr*0.8f + 18 );
            gameObject.transform.parent = null;
        }
        else
        {
            Instantiate(partikli, new Vector3(transform.position.x-0.4615f, -1.57f, -5.800826f), Quaternion.identity);
            // A surviving hit knocks the enemy 0.25 units to the right.
            transform.position = new Vector3(transform.position.x + 0.25f,transform.position.y,transform.position.z);
        }
        // Every hit, fatal or not, activates the first child of the object named "udarac".
        udarac.transform.GetChild(0).transform.gameObject.SetActive(true);
    }
    
}
