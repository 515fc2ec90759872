using UnityEngine;
using UnityEngine.UI;

public class hp : MonoBehaviour {

	public float bodyMaxhp;
	public float bodyhp;
	public float hpscale;
	public GameObject body;
	public monster pmaxhp;
	public monster php;
	// Use this for initialization
	void Start () {
		body = transform.root.gameObject;
		pmaxhp = body.GetComponent<monster> ();//ぽんすけのmaxhp取得
		php = body.GetComponent<monster> ();//ぽんすけのhp取得

		// Max is read once, when Start runs.
		bodyMaxhp = pmaxhp.Maxhp;
	}
	
	// Update is called once per frame
	void Update () {
		bodyhp = php.hp;
		// Float ratio, e.g. 50 of 100 gives an x-scale of 0.5.
		hpscale = (bodyhp / bodyMaxhp);
		transform.localScale = new Vector3 (hpscale, 1.0f, 1.0f);
	}
}
