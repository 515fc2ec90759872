using UnityEngine;

public class wizard : MonoBehaviour {
	public GameObject bullet; // bulletのPrefabを入れる
	public float attackspan;
	public float attackdelta;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		attackdelta += Time.deltaTime;

		// One bullet per attackspan, spawned 1 unit to the left, the direction bullets travel.
		if (attackspan < attackdelta) {
			Debug.Log("バレット発射！！");
			Instantiate (bullet, new Vector2(transform.position.x-1, transform.position.y), Quaternion.identity); // ここでbullet召喚
			attackdelta = 0f;
		}
	}
}
