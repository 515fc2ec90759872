using UnityEngine;

public class Attackpower : MonoBehaviour  {

	public int power;
	public int purapower;
	public bool commander;//指揮官かどうか

	public GameObject Ally;

	void Start () {
		if (commander ){
		Debug.Log("指揮官入ってます！");

			foreach(Object found in FindObjectsOfType(typeof(GameObject))){
				GameObject gameBj = (GameObject)found;
				if (gameBj.gameObject.tag == "Ally") {
					Debug.Log("こいつは仲間だぜ！");

					Ally = gameBj.gameObject;

					Ally.GetComponent<Attackpower>().commanderpower(purapower);
				}
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void commanderpower (int sikipower){
		Debug.Log("ぱわーあーっぷ");
		power += sikipower;
	}
}
