using UnityEngine;


public class moneytext : MonoBehaviour {

	//使う前にセットしてね
	public factory pfactory;

	// Use this for initialization
	void Start () {
	}

	
	// Update is called once per frame
	void Update () {
		// Rebuilt every frame as current money over the cap, e.g. おかね120/300.
		GetComponent<GUIText>().text = "おかね" + pfactory .money + "/" + pfactory.Maxmoney;
	}
}
