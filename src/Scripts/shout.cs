using UnityEngine;

public class shout : MonoBehaviour {
	public string[] voice;
	public int line;
	public string str;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {

	}

	public void voicechange(int i){
		// factory uses indices 0–4 for summons, 5 for rank-up and 6 for a shortfall.
		GetComponent<GUIText> ().text = "    " + voice [i];
	}
}
