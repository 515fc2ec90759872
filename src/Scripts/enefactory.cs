/*
 * Runs the enemy base. It sets HP and spawn pacing from the difficulty on the persistent title
 * object and earns money over time. It spends that money on small and large enemies in a repeating
 * cycle, loses HP from Ally or AllyBullet hits, and reports a player win when its hp runs out.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class enefactory : MonoBehaviour {
	public GameObject[] Enemymonster;
	public float span;
	public float delta;
	public int moneylate = 1;
	public int money;
	public int[] monsterprice;
	public int hp;
	public int Maxhp;
	public GameObject atatta;
	public Attackpower monpower;
	public Slider hpSlider;
	public GameObject titleobj; // titleオブジェクトを格納
	public title gametitle; // titleスクリプトの参照

	public int summonarugo;
	public int summonchange;
	

	// Use this for initialization
	void Start () {

		if (titleobj == null) { // titleスクリプトがアタッチされているオブジェクトをセット
			titleobj = GameObject.Find ("Title");
			Debug.Log("title発見");
			gametitle = titleobj.GetComponent<title>();
		}
		
		// Levels other than 1 and 2 leave hp and span at their inspector values. Maxhp is then
		// copied from hp below in every case.
		switch (gametitle.level){
		case 1:
			Debug.Log("level1!");
			Maxhp = 500;
			this.hp = 500;
			summonchange = 4;//敵が雑魚を出す回数
			span = 2;//雑魚を出す際に強制クールタイム
			break;
		case 2:
			Debug.Log("level2!");
			Maxhp = 1000; 
			this.hp = 1000;
			summonarugo = 2;
			summonchange = 5;
			break;
		}

		Maxhp = hp;
	}
	
	// Update is called once per frame
	void Update () {
		delta += Time.deltaTime;

		if (delta > span) {
			delta = 0;
			money += moneylate; // 敵のお金を増加
		}

		//お金がリーサー以上あって、雑魚を出す回数が凸撃砲より少なかったら
		if (money >= monsterprice [0] && summonarugo <= summonchange) {
			Instantiate (Enemymonster [0], new Vector2 (transform.position.x, transform.position.y), Quaternion.identity);
			money = money - monsterprice [0];
			Debug.Log ("お支払い");
			summonarugo += 1;
		}
		//お金が凸撃砲以上かつ、雑魚を出す回数が規定回数越したら
		if (money >= monsterprice [1] && summonarugo >= summonchange) {
			Instantiate (Enemymonster [1], new Vector2 (transform.position.x, transform.position.y), Quaternion.identity);
			money = money - monsterprice [1];
			summonarugo = 0;
			// Each large spawn shortens the cycle by one small enemy, with a floor of 0, and cuts
			// the income interval by 5%, for example from 2s to 1.9s.
			summonchange--;
			span *= 0.95f;
			if (summonchange < 0) {
				summonchange = 0;
			}
		}

		if (hp <= 0) {
			gametitle.resultCheck(2);
			Destroy(gameObject);
		}


	}

	private void OnCollisionEnter2D(Collision2D collision) {
		if (collision.gameObject.tag == "Ally") { 
			atatta = collision.gameObject;
			monpower = atatta.GetComponent<Attackpower> ();

			attack (monpower.power); // 攻撃力分HPを減らす処理
		}
		if (collision.gameObject.tag == "AllyBullet") { 
			Debug.Log("ﾀﾏﾆｱﾀｯﾀ");
			atatta = collision.gameObject;
			monpower = atatta.GetComponent<Attackpower> ();

			attack (monpower.power); // 攻撃力分HPを減らす処理
		}
	}

	void attack(int damage) {
		hp -= damage;
	}
}
