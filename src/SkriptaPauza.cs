using UnityEngine;

/// <summary>
/// Pause panel. Resume and Restart let time run again and hide the panel, Restart with a new task
/// from Generate; Quit shows the quit confirmation and leaves time frozen.
/// </summary>
public class SkriptaPauza : MonoBehaviour {

	public GameObject HolderQuit;
	public GameObject Generator;


		public Transform DugmeNastavi;
		public Transform DugmeRestart;
		public Transform DugmeIzlaz;


	// Update is called once per frame
	void Update () {

		if (Input.GetMouseButtonDown(0))
			{

		RaycastHit HitInfo;
		Ray MyRay = Camera.main.ScreenPointToRay(Input.mousePosition);

		if(Physics.Raycast(MyRay, out HitInfo))

		{

		if(HitInfo.transform==DugmeNastavi.transform)
				{
					Time.timeScale = 1.0f;
					this.gameObject.SetActive(false);
				}
				if(HitInfo.transform==DugmeRestart.transform)
				{
					Time.timeScale = 1.0f;
					Generator.SendMessage("IzPauzeDaGenerise");
					this.gameObject.SetActive(false);
				}
				if(HitInfo.transform==DugmeIzlaz.transform)
				{
					HolderQuit.SetActive(true);
					this.gameObject.SetActive(false);
				}

			}

		}

	}
}
