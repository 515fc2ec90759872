using UnityEngine;
using UnityEngine.UI;

public class factoryhp : MonoBehaviour {
	
	public float bodyMaxhp;
	public float bodyhp;
	public float hpscale;
	public GameObject body;
	public factory facmaxhp;
	public factory fachp;
	// Use this for initialization
	void Start () {
		body = transform.root.gameObject;
		facmaxhp = body.GetComponent<factory> ();//はこのmaxhp取得
		fachp = body.GetComponent<factory> (); //はこのhp取得
		// Max is read once, when Start runs.
		bodyMaxhp = facmaxhp.Maxhp;
	}
	
	// Update is called once per frame
	void Update () {
		bodyhp = fachp.hp;
		// Float ratio, e.g. 200 of 400 gives an x-scale of 0.5.
		hpscale = (bodyhp / bodyMaxhp);
		transform.localScale = new Vector3 (hpscale, 1.0f, 1.0f);
	}
}
