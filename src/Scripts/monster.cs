/*
 * Moves a player unit left each frame. On an Enemy hit it takes damage equal to power minus
 * defense, never less than 1, then shifts by back and backup. It is destroyed at 0 hp.
 */
using UnityEngine;
using UnityEngine.UI;

public class monster : MonoBehaviour {

	public float speed;
	public int hp = 100;
	public int Maxhp;
	public int defense;
	public int ikeike = 1;

	public GameObject atatta;
	public Attackpower enepower;

	public float back;
	public float backup;

	public Slider hpSlider;

	public RectTransform hoge;
	

	// Use this for initialization
	void Start () {
		// The hp bar script reads Maxhp to scale the bar.
		Maxhp = hp;
	}
	
	// Update is called once per frame
	void Update () {
		if (ikeike == 1) {
			// Movement is applied per frame and not scaled by time, so speed is a distance per
			// frame.
			transform.Translate (-speed, 0, 0);
		}

		if (hp <= 0) {
			Destroy (gameObject); // オブジェクトを削除
		}
	}
	//敵が近づいた時の防御判定
	void attack(int power){
		int damage = power - defense; // 攻撃力から防御力を引いて、ダメージを算出
		Debug.Log ("ぐえええ");
		if(damage <=0){
			damage = 1;
		}
		hp += -damage;

	}
		
	private void OnCollisionEnter2D(Collision2D collision) {
		if (collision.gameObject.tag == "Enemy") {
			ikeike = 0;
			atatta = collision.gameObject; // 当たったオブジェクト情報をobjに格納
			enepower = atatta.GetComponent<Attackpower>(); // enepower属性スクリプトの参照

			attack(enepower.power); // 攻撃力分HPを減らす処理

			transform.Translate (back,backup,0);
			ikeike = 1;
		}
	}


}
