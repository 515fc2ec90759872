/*
 * Spawns the first stage prefab once when the scene starts.
 */
using UnityEngine;

public class stagefactory : MonoBehaviour {

	public GameObject[] stage;

	void Start () {
		Instantiate (stage [0]);
		Debug.Log ("stagesummon");
	}
	
	void Update () {

	}
}
