using UnityEngine;
using ArabicSupport;

public class FixGUITextCS : MonoBehaviour {

	public string text;
	public bool tashkeel = true;
	public bool hinduNumbers = true;

	// Use this for initialization
	void Start () {
		// Runs only once at start, so changing text afterwards leaves the displayed string
		// unfixed.
		gameObject.guiText.text = ArabicFixer.Fix (text, tashkeel, hinduNumbers);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
