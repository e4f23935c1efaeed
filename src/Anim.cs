/*
 * Runs one throwing round at a time: Pripremi picks a lane `rr` and an object `rand`, then shows
 * the matching held object on Geek. KlikT starts PucajT, which launches the flying copy of that
 * object in the chosen lane. PucajT enables that copy's collider, marks its Kolizija as `tacno`,
 * waits out Geek's animation and calls Pripremi for the next round, so `rr` and `rand` carry state
 * between these methods. KlikN plays a sound and raises `netacnobool` for 0.4 s, and OnGUI draws
 * edge strips while it is set. PucajN mirrors PucajT with the collider off and `tacno` false, and
 * Pusti plays a fixed timed sequence of throws.
 */
using UnityEngine;
using System.Collections;

public class Anim : MonoBehaviour {
	/// <summary>
	/// Animated figure that holds and throws; PucajT, PucajN and Pusti look up its clips `T1`, `L2`
	/// and `L3` by name, and Pripremi plays `L1`.
	/// </summary>
	public GameObject Geek;
	/// <summary>
	/// The four G-prefixed objects are the held versions, one per `rand` value: 0 Gsestar, 1
	/// Glenjir, 2 Gtrougao, 3 GOlovka.
	/// </summary>
	public GameObject Gtrougao;
	public GameObject Glenjir;
	public GameObject Gsestar;
	public GameObject GOlovka;
	/// <summary>
	/// Projectiles for lane `rr == 0`; the R set below serves lane 1 and the RR set serves lane 2,
	/// each indexed by `rand` the same way as the held objects.
	/// </summary>
	public GameObject lenjir;
	public GameObject trougao;
	public GameObject sestar;
	public GameObject olovka;
	public GameObject lenjirR;
	public GameObject trougaoR;
	public GameObject sestarR;
	public GameObject olovkaR;
	public GameObject lenjirRR;
	public GameObject trougaoRR;
	public GameObject sestarRR;
	public GameObject olovkaRR;
	/// <summary>
	/// Luk1 is shown while GOlovka is held (`rand == 3`), and Luk2 replaces it during the `L3`
	/// launch.
	/// </summary>
	public GameObject Luk2;
	public GameObject Luk1;

	/// <summary>
	/// Set only by Netacno for 0.4 s and read by OnGUI to decide whether to draw the strips.
	/// </summary>
	public bool netacnobool = false;
	public Texture netacnotextura;
	public Texture netacnotextura2;


	public AudioSource netacnozvuk;


	public GameObject HolderZaPauzu;
	public GameObject HolderWon;
	public GameObject HolderLost;
	public GameObject HolderQuit;

	/// <summary>
	/// Object choice, 0 to 3, written by Pripremi and read when PucajT or PucajN starts.
	/// </summary>
	private int rand;
	/// <summary>
	/// Lane choice, 0 to 2. It starts at 0, so the first round is never lane 0.
	/// </summary>
	private int rr;

	// Use this for initialization
	void Start () {
		// Gives `rr` and `rand` their first values and shows a held object before any click can
		// start a throw.
		Pripremi ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Each call starts a separate coroutine that reads the current `rr` and `rand`.
	/// </summary>
	public void KlikT(){
		StartCoroutine (PucajT()) ;

		}

	public void KlikN(){
		StartCoroutine(Netacno());
		}

	/// <summary>
	/// If called again within 0.4 s, the earlier coroutine still clears the flag on its own timer,
	/// so the strips vanish 0.4 s after the first call.
	/// </summary>
	public IEnumerator Netacno(){
		netacnobool = true;
		netacnozvuk.Play();
		yield return new WaitForSeconds (0.4f);

		netacnobool = false;
	}

	void OnGUI(){
		// Checked on every GUI event, so the strips are hidden as soon as any of the four holders
		// becomes active, even mid-flash.
		if (netacnobool == true && !HolderZaPauzu.activeSelf && !HolderWon.activeSelf && !HolderQuit.activeSelf && !HolderLost.activeSelf) {
			// Top strip: full width, 20% of screen height.
			GUI.DrawTexture (new Rect (Screen.width * 0, Screen.height * 0f, Screen.width, Screen.height * 0.2f), netacnotextura);
			// A negative width and height anchored at the bottom-right corner draw the same strip
			// flipped along the bottom edge; on 1920x1080 it covers y 864 to 1080.
			GUI.DrawTexture (new Rect (Screen.width, Screen.height, -Screen.width, -Screen.height * 0.2f), netacnotextura);
			// The left strip mirrors the right one, as the top and bottom strips mirror each other.
			GUI.DrawTexture (new Rect (Screen.width * 0, Screen.height * 0f, Screen.width  * 0.10f, Screen.height), netacnotextura2);
			// Right strip, 10% wide, flipped from the bottom-right corner; on a 1920-wide screen
			// it spans x 1728 to 1920.
			GUI.DrawTexture (new Rect (Screen.width, Screen.height, -Screen.width * 0.1f, -Screen.height), netacnotextura2);
		}



	}

	public void Pripremi(){


		// Keeps the previous lane so the new one can be forced to differ.
		int r = rr;
			rr = Random.Range (0, 3);
		// A repeat is bumped to the next lane and wrapped: a previous 2 with a draw of 2 gives 3,
		// then 0. So the lane never repeats, and the lane after the previous one is the likelier
		// choice.
		if(r == rr) {rr = r + 1;

			if(rr == 3) {rr = 0;}
		}
			// `Random.Range` with ints excludes the maximum, so this yields 0 to 3, and the `rr`
			// draw above yields 0 to 2.
			rand = Random.Range(0, 4);
		// Only shows the newly chosen held object; the previous one was already hidden by the
		// throw coroutine that called this method.
		if(rand == 0){
			Luk1.SetActive(false);
			Gsestar.SetActive(true);
			
			Gsestar.renderer.enabled = true;
		}
		else if(rand == 1){
			Luk1.SetActive(false);
			Glenjir.SetActive(true);
			
			Glenjir.renderer.enabled = true;
		}
		else if(rand == 2){
			Luk1.SetActive(false);
			Gtrougao.SetActive(true);
			
			Gtrougao.renderer.enabled = true;
		}

		else if(rand == 3){
			// The only case that keeps Luk1 visible and plays `L1` on Geek.
			Luk1.SetActive(true);
			Geek.animation.Play("L1");
			GOlovka.SetActive(true);
			GOlovka.renderer.enabled = true;
		}





	}

	/// <summary>
	/// The branch is picked once from `rr` and `rand` at entry; both change only when Pripremi runs
	/// at the end.
	/// </summary>
	IEnumerator PucajT(){
		if(rr == 0)
							{
		if(rand == 0){
		sestar.SetActive(true);
	
		sestar.renderer.enabled = true;
		sestar.animation.Play("letsestar");
		sestar.collider.enabled = true;
		// PucajN sets this same flag to false on the same objects, which is the only difference
		// between the two coroutines besides the collider.
		sestar.GetComponent<Kolizija>().tacno = true;
			Geek.animation.Play("T1");
			// Waiting the full `T1` length keeps the held object visible until the throw animation
			// ends.
			yield return new WaitForSeconds(Geek.animation["T1"].length);
			Gsestar.SetActive(false);

		}
		else if(rand == 1){
		lenjir.SetActive(true);
	
		lenjir.renderer.enabled = true;
		lenjir.animation.Play("letlenjir");
		lenjir.collider.enabled = true;
		lenjir.GetComponent<Kolizija>().tacno = true;
			Geek.animation.Play("T1");
			yield return new WaitForSeconds(Geek.animation["T1"].length);
			Glenjir.SetActive(false);

		}
		else if(rand == 2){
		trougao.SetActive(true);
	
		trougao.renderer.enabled = true;
		trougao.animation.Play("letresto");
		trougao.collider.enabled = true;
		trougao.GetComponent<Kolizija>().tacno = true;
			Geek.animation.Play("T1");
			yield return new WaitForSeconds(Geek.animation["T1"].length);
			Gtrougao.SetActive(false);

		}
		else if(rand == 3){
			// Case 3 swaps Luk1 for Luk2 and plays `L3` before the projectile appears.
			Luk1.SetActive(false);
			Luk2.SetActive(true);
			Geek.animation.Play("L3");
			// The projectile is launched 0.3 s into `L3` rather than at the start.
			yield return new WaitForSeconds(0.3f);
			olovka.SetActive(true);

			olovka.renderer.enabled = true;
			olovka.animation.Play("leti");
			olovka.collider.enabled = true;
			olovka.GetComponent<Kolizija>().tacno = true;
			// Here the held GOlovka is hidden right at launch, unlike cases 0 to 2, which hide
			// theirs only after `T1` finishes.
			Luk2.SetActive(false);
			Luk1.SetActive(true);
			GOlovka.SetActive(false);
			// The coroutine waits 0.5 s, then waits the whole of `L2`, before the next round is
			// prepared.
			yield return new WaitForSeconds(0.5f);
			Geek.animation.Play("L2");
			yield return new WaitForSeconds(Geek.animation["L2"].length);
		}
								}








		else if(rr == 1)
		{
			if(rand == 0){
			sestarR.SetActive(true);
		
			sestarR.renderer.enabled = true;
			sestarR.animation.Play("letsestar");
			sestarR.collider.enabled = true;
			sestarR.GetComponent<Kolizija>().tacno = true;
			Geek.animation.Play("T1");
			yield return new WaitForSeconds(Geek.animation["T1"].length);
			Gsestar.SetActive(false);
			
		}
		else if(rand == 1){
			lenjirR.SetActive(true);
		
			lenjirR.renderer.enabled = true;
			lenjirR.animation.Play("letlenjir");
			lenjirR.collider.enabled = true;
			lenjirR.GetComponent<Kolizija>().tacno = true;
			Geek.animation.Play("T1");
			yield return new WaitForSeconds(Geek.animation["T1"].length);
			Glenjir.SetActive(false);
			
		}
		else if(rand == 2){
			trougaoR.SetActive(true);
		
			trougaoR.renderer.enabled = true;
			trougaoR.animation.Play("letresto");
			trougaoR.collider.enabled = true;
			trougaoR.GetComponent<Kolizija>().tacno = true;
			Geek.animation.Play("T1");
			yield return new WaitForSeconds(Geek.animation["T1"].length);
			Gtrougao.SetActive(false);
			
		}

		else if(rand == 3){
			Luk1.SetActive(false);
			Luk2.SetActive(true);
			Geek.animation.Play("L3");
			yield return new WaitForSeconds(0.3f);
			olovkaR.SetActive(true);
			
			olovkaR.renderer.enabled = true;
			olovkaR.animation.Play("leti");
			olovkaR.collider.enabled = true;
			olovkaR.GetComponent<Kolizija>().tacno = true;
			Luk2.SetActive(false);
			Luk1.SetActive(true);
			GOlovka.SetActive(false);
			yield return new WaitForSeconds(0.5f);
			Geek.animation.Play("L2");
			yield return new WaitForSeconds(Geek.animation["L2"].length);
		}
		}








		else if(rr == 2)
		{
			if(rand == 0){
			sestarRR.SetActive(true);
		
			sestarRR.renderer.enabled = true;
			sestarRR.animation.Play("letsestar");
			sestarRR.collider.enabled = true;
			sestarRR.GetComponent<Kolizija>().tacno = true;
			Geek.animation.Play("T1");
			yield return new WaitForSeconds(Geek.animation["T1"].length);
			Gsestar.SetActive(false);
			
		}
		else if(rand == 1){
			lenjirRR.SetActive(true);
		
			lenjirRR.renderer.enabled = true;
			lenjirRR.animation.Play("letlenjir");
			lenjirRR.collider.enabled = true;
			lenjirRR.GetComponent<Kolizija>().tacno = true;
			Geek.animation.Play("T1");
			yield return new WaitForSeconds(Geek.animation["T1"].length);
			Glenjir.SetActive(false);
			
		}
		else if(rand == 2){
			trougaoRR.SetActive(true);
		
			trougaoRR.renderer.enabled = true;
			trougaoRR.animation.Play("letresto");
			trougaoRR.collider.enabled = true;
			trougaoRR.GetComponent<Kolizija>().tacno = true;
			Geek.animation.Play("T1");
			yield return new WaitForSeconds(Geek.animation["T1"].length);
			Gtrougao.SetActive(false);
			
		}

		else if(rand == 3){
			Luk1.SetActive(false);
			Luk2.SetActive(true);
			Geek.animation.Play("L3");
			yield return new WaitForSeconds(0.3f);
			olovkaRR.SetActive(true);
			
			olovkaRR.renderer.enabled = true;
			olovkaRR.animation.Play("leti");
			olovkaRR.collider.enabled = true;
			olovkaRR.GetComponent<Kolizija>().tacno = true;
			Luk2.SetActive(false);
			Luk1.SetActive(true);
			GOlovka.SetActive(false);
			yield return new WaitForSeconds(0.5f);
			Geek.animation.Play("L2");
			yield return new WaitForSeconds(Geek.animation["L2"].length);
		}
		}


		// Runs after every wait in the chosen branch, so the next held object appears only once
		// the previous throw animation is over. With `rr` outside 0 to 2 it would run at once.
		Pripremi();
	}

	/// <summary>
	/// Same lane and object branches as PucajT, but each projectile is launched with its collider
	/// disabled and `tacno` false.
	/// </summary>
	IEnumerator PucajN(){
		if(rr == 0)
		{
			if(rand == 0){
				sestar.SetActive(true);
			
				sestar.renderer.enabled = true;
				sestar.animation.Play("letsestar");
				// The collider is disabled here, where PucajT enables it.
				sestar.collider.enabled = false;
				sestar.GetComponent<Kolizija>().tacno = false;
				Geek.animation.Play("T1");
				yield return new WaitForSeconds(Geek.animation["T1"].length);
				Gsestar.SetActive(false);

			}
			else if(rand == 1){
				lenjir.SetActive(true);
			
				lenjir.renderer.enabled = true;
				lenjir.animation.Play("letlenjir");
				lenjir.collider.enabled = false;
				lenjir.GetComponent<Kolizija>().tacno = false;
				Geek.animation.Play("T1");
				yield return new WaitForSeconds(Geek.animation["T1"].length);
				Glenjir.SetActive(false);

			}
			else if(rand == 2){
				trougao.SetActive(true);
			
				trougao.renderer.enabled = true;
				trougao.animation.Play("letresto");
				trougao.collider.enabled = false;
				trougao.GetComponent<Kolizija>().tacno = false;
				Geek.animation.Play("T1");
				yield return new WaitForSeconds(Geek.animation["T1"].length);
				Gtrougao.SetActive(false);

			}

			else if(rand == 3){
				Luk1.SetActive(false);
				Luk2.SetActive(true);
				Geek.animation.Play("L3");
				yield return new WaitForSeconds(0.3f);
				olovka.SetActive(true);
				
				olovka.renderer.enabled = true;
				olovka.animation.Play("leti");
				olovka.collider.enabled = false;
				olovka.GetComponent<Kolizija>().tacno = false;
				Luk2.SetActive(false);
				Luk1.SetActive(true);
				GOlovka.SetActive(false);
				yield return new WaitForSeconds(0.5f);
				Geek.animation.Play("L2");
				yield return new WaitForSeconds(Geek.animation["L2"].length);
			}
		}





		else if(rr == 1)
		{
			if(rand == 0)
		
		{
			
			sestarR.SetActive(true);
			
			sestarR.renderer.enabled = true;
			sestarR.animation.Play("letsestar");
			sestarR.collider.enabled = false;
			sestarR.GetComponent<Kolizija>().tacno = false;
			Geek.animation.Play("T1");
			yield return new WaitForSeconds(Geek.animation["T1"].length);
			Gsestar.SetActive(false);
			
		}
		else if(rand == 1){
			
			lenjirR.SetActive(true);
			
			lenjirR.renderer.enabled = true;
			lenjirR.animation.Play("letlenjir");
			lenjirR.collider.enabled = false;
			lenjirR.GetComponent<Kolizija>().tacno = false;
			Geek.animation.Play("T1");
			yield return new WaitForSeconds(Geek.animation["T1"].length);
			Glenjir.SetActive(false);
			
		}
		else if(rand == 2){
			
			trougaoR.SetActive(true);
			
			trougaoR.renderer.enabled = true;
			trougaoR.animation.Play("letresto");
			trougaoR.collider.enabled = false;
			trougaoR.GetComponent<Kolizija>().tacno = false;
			Geek.animation.Play("T1");
			yield return new WaitForSeconds(Geek.animation["T1"].length);
			Gtrougao.SetActive(false);
			
		}
		
		else if(rand == 3){
			Luk1.SetActive(false);
			Luk2.SetActive(true);
			Geek.animation.Play("L3");
			yield return new WaitForSeconds(0.3f);
			olovkaR.SetActive(true);
			
			olovkaR.renderer.enabled = true;
			olovkaR.animation.Play("leti");
			olovkaR.collider.enabled = false;
			olovkaR.GetComponent<Kolizija>().tacno = false;
			Luk2.SetActive(false);
			Luk1.SetActive(true);
			GOlovka.SetActive(false);
			yield return new WaitForSeconds(0.5f);
			Geek.animation.Play("L2");
			yield return new WaitForSeconds(Geek.animation["L2"].length);
		}
		}








		else if(rr == 2)
		{
			if(rand == 0)
					
				{
					
					sestarRR.SetActive(true);
					
					sestarRR.renderer.enabled = true;
					sestarRR.animation.Play("letsestar");
					sestarRR.collider.enabled = false;
					sestarRR.GetComponent<Kolizija>().tacno = false;
					Geek.animation.Play("T1");
					yield return new WaitForSeconds(Geek.animation["T1"].length);
					Gsestar.SetActive(false);
					
				}
				else if(rand == 1){
					
					lenjirRR.SetActive(true);
					
					lenjirRR.renderer.enabled = true;
					lenjirRR.animation.Play("letlenjir");
					lenjirRR.collider.enabled = false;
					lenjirRR.GetComponent<Kolizija>().tacno = false;
					Geek.animation.Play("T1");
					yield return new WaitForSeconds(Geek.animation["T1"].length);
					Glenjir.SetActive(false);
					
				}
				else if(rand == 2){
					
					trougaoRR.SetActive(true);
					
					trougaoRR.renderer.enabled = true;
					trougaoRR.animation.Play("letresto");
					trougaoRR.collider.enabled = false;
					trougaoRR.GetComponent<Kolizija>().tacno = false;
					Geek.animation.Play("T1");
					yield return new WaitForSeconds(Geek.animation["T1"].length);
					Gtrougao.SetActive(false);
					
				}
				
				else if(rand == 3){
					Luk1.SetActive(false);
					Luk2.SetActive(true);
					Geek.animation.Play("L3");
					yield return new WaitForSeconds(0.3f);
					
					
					
					olovkaRR.SetActive(true);
					
					olovkaRR.renderer.enabled = true;
					olovkaRR.animation.Play("leti");
					olovkaRR.collider.enabled = false;
					olovkaRR.GetComponent<Kolizija>().tacno = false;
					Luk2.SetActive(false);
					Luk1.SetActive(true);
					GOlovka.SetActive(false);
					yield return new WaitForSeconds(0.5f);
					Geek.animation.Play("L2");
					yield return new WaitForSeconds(Geek.animation["L2"].length);

				}
				}




		// Prepares the next round exactly as PucajT does.
		Pripremi();
	}



	/// <summary>
	/// Hides the three held tool objects, then throws on a fixed clock: sestar at 2 s, 4 s and 6 s,
	/// lenjir at 8 s and trougao at 10 s after start.
	/// </summary>
	IEnumerator Pusti(){
		yield return new WaitForSeconds (2f);
		Glenjir.SetActive(false);
		Gsestar.SetActive(false);
		Gtrougao.SetActive(false);
		Gsestar.SetActive(true);
		
		sestar.SetActive(true);
		sestar.animation.Play("letsestar");
		Geek.animation.Play("T1");
		// Each throw shows its held object for 0.4 s and gives the projectile 1.6 s more, a 2 s
		// cycle. Renderer, collider and Kolizija are left as they are.
		yield return new WaitForSeconds (0.4f);
		Gsestar.SetActive(false);
		yield return new WaitForSeconds (1.6f);
		sestar.SetActive(false);
		Gsestar.SetActive(true);
		
		sestar.SetActive(true);
		sestar.animation.Play("letsestar");
		Geek.animation.Play("T1");
		yield return new WaitForSeconds (0.4f);
		Gsestar.SetActive(false);
		yield return new WaitForSeconds (1.6f);
		sestar.SetActive(false);
		Gsestar.SetActive(true);
		
		sestar.SetActive(true);
		sestar.animation.Play("letsestar");
		Geek.animation.Play("T1");
		yield return new WaitForSeconds (0.4f);
		Gsestar.SetActive(false);
		// Glenjir appears 1.6 s before lenjir is thrown, and Gtrougao likewise before trougao.
		Glenjir.SetActive(true);
		yield return new WaitForSeconds (1.6f);
		sestar.SetActive(false);
		
		lenjir.SetActive(true);
		lenjir.animation.Play("letlenjir");
		Geek.animation.Play("T1");
		yield return new WaitForSeconds (0.4f);
		Glenjir.SetActive(false);
		Gtrougao.SetActive(true);
		yield return new WaitForSeconds (1.6f);
		lenjir.SetActive(false);
		// The last projectile and Gtrougao are never deactivated here; they stay as the sequence
		// leaves them.
		trougao.SetActive(true);
		trougao.animation.Play("letresto");
		Geek.animation.Play("T1");



	}
}
