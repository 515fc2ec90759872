/*
 * Scales this bar's x by the root enemy base's hp divided by its Maxhp.
 */
using UnityEngine;
using UnityEngine.UI;

public class enefactoryhp : MonoBehaviour {

	public float bodyMaxhp;
	public float bodyhp;
	public float hpscale;
	public GameObject body;
	public enefactory enefacmaxhp;
	public enefactory enefachp;


	public void setup () {
		body = transform.root.gameObject;
		enefacmaxhp = body.GetComponent<enefactory> (); //bodyのmaxhp取得
		enefachp = body.GetComponent<enefactory> (); //bodyのhp取得
		bodyMaxhp = enefacmaxhp.Maxhp;

	}
	

	void Start(){
		// setup is delayed 0.3s so that enefactory.Start has set Maxhp first. Until setup runs,
		// enefachp is null and Update skips scaling.
		Invoke ("setup", 0.3f);
	}

	// Update is called once per frame
	void Update () {
		if (enefachp != null) {
			bodyhp = enefachp.hp;
			hpscale = (bodyhp / bodyMaxhp);
			transform.localScale = new Vector3 (hpscale, 1.0f, 1.0f);
		}
	}
}
