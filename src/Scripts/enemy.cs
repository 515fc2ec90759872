/*
 * Moves an enemy unit each frame until it dies. It takes damage from Ally and AllyBullet hits and
 * pays its moneyprice to the player base on death.
 */
using UnityEngine;
using UnityEngine.UI;

public class enemy : MonoBehaviour {
	public float speed;
	public int hp = 100;
	public int defense;
	public int Maxhp;
	public int gangan = 1;

	public int moneyprice;
	public GameObject atatta;
	public Attackpower monpower;
	
	public Slider hpSlider;
	
	// Use this for initialization
	void Awake () {
		Maxhp = hp;
	}
	
	// Update is called once per frame
	void Update () {
		if (gangan == 1) {
			transform.Translate (speed,0,0);
		}
		if (hp <= 0) {
			Destroy (gameObject); // オブジェクトを削除
			// Destroy takes effect at the end of the frame, so this call still runs once.
			FindObjectOfType<factory> ().puramoney (moneyprice);
			Debug.Log ("ぐえー");
		}
	}
	//味方が近づいた時の防御判定
	void attack(int power){
		// Damage is at least 1: power 8 against defense 10 gives 1, while power 30 gives 20.
		int damage = power - defense; // 攻撃力から防御力を引いて、ダメージを算出
		if(damage <=0){
			damage = 1;
		}
		hp += -damage;
	}

	private void OnCollisionEnter2D(Collision2D collision) {
		if (collision.gameObject.tag == "Ally") {
			gangan = 0;
			atatta = collision.gameObject; // 当たったオブジェクト情報をobjに格納
			monpower = atatta.GetComponent<Attackpower>(); // Attackpowerスクリプトの参照

			attack(monpower.power); // 攻撃力分HPを減らす処理

			// Shifts the unit by (-2, 1) after a melee hit; bullet hits do not move it.
			transform.Translate (-2,1,0);
			gangan = 1;
		}
		if (collision.gameObject.tag == "AllyBullet") {
			Debug.Log ("ﾀﾏﾆｱﾀｯﾀ");
			atatta = collision.gameObject; // 当たったオブジェクト情報をobjに格納
			monpower = atatta.GetComponent<Attackpower>(); // Attackpowerスクリプトの参照
			attack(monpower.power); // 攻撃力分HPを減らす処理
		}
	}
}
