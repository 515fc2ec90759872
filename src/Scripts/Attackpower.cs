/*
 * Holds a unit's attack power, which other scripts read in their collision handlers. On start, a
 * commander adds its purapower to the power of every object tagged Ally that exists at that
 * moment, for example +5 each.
 */
using UnityEngine;

public class Attackpower : MonoBehaviour  {

	public int power;
	public int purapower;
	public bool commander;//指揮官かどうか

	public GameObject Ally;

	void Start () {
		if (commander ){
		Debug.Log("指揮官入ってます！");

			foreach(GameObject found in FindObjectsOfType(typeof(GameObject))){
				if (found.tag == "Ally") {
					Debug.Log("こいつは仲間だぜ！");

					Ally = found;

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
