using UnityEngine;
using UnityEngine.UI;

public class enemyhp : MonoBehaviour {

	public float bodyMaxhp;
	public float bodyhp;
	public float hpscale;
	public GameObject body;
	public enemy enemaxhp;
	public enemy enehp;
	// Use this for initialization
	void Start () {
		body = transform.root.gameObject;
		enemaxhp = body.GetComponent<enemy> ();//やつのmaxhp取得

		enehp = body.GetComponent<enemy> (); //やつのhp取得

		// Max is read once. Later changes to the enemy's Maxhp do not rescale the bar.
		bodyMaxhp = enemaxhp.Maxhp;
	}
	
	// Update is called once per frame
	void Update () {
		bodyhp = enehp.hp;
		// Float division, e.g. hp 30 of 100 gives 0.3.
		hpscale = (bodyhp / bodyMaxhp);
		transform.localScale = new Vector3 (hpscale, 1.0f, 1.0f);
	}
}
