using UnityEngine;
using ArabicSupport;

public class Fix3dTextCS : MonoBehaviour {

	public string text;
	public bool tashkeel = true;
	public bool hinduNumbers = true;

	// Use this for initialization
	void Start () {
		// The TextMesh on this object is overwritten once at start, so later edits to text are not
		// reshaped.
		gameObject.GetComponent<TextMesh> ().text = ArabicFixer.Fix (text, tashkeel, hinduNumbers);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
