/*
 * Both Unity callbacks are empty, so this component adds no behaviour.
 */
using UnityEngine;

public class summon : MonoBehaviour {
	
	void Start () {
	}
	
	void Update () {

	}
}
