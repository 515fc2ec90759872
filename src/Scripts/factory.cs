/*
 * Runs the player base. It earns money on a timer up to Maxmoney and re-enables each UI button
 * after that button's own cooldown. It spends money in summon and moneylateup when buttons are
 * pressed, takes damage from Enemy hits, and reports a loss to the persistent title object when
 * its hp runs out. Enemy units call puramoney when they die.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class factory : MonoBehaviour {

	public int hp;
	public int Maxhp;
	public GameObject atatta;
	public Attackpower monpower;

	public float span = 0.1f;
	public float delta;
	public GameObject[] monster; // 召喚するモンスターのPrefabを入れる
	public int money = 0;
	public int moneylate = 1;
	public int Maxmoney;
	public int setMoney;
	/// <summary>
	/// Price of the next income upgrade; it grows by 40 after each purchase.
	/// </summary>
	public int moneylateprice;

	public Button knightButton;//すでに抽出されていたら無効にしていくよ
	public float knightdelta;
	public float knightspan = 2f;

	public Button sikikanButton;
	public float sikikandelta;
	public float sikikanspan = 3f;

	public Button moneylateButton;
	public float moneydelta;
	public float moneyspan = 2f;

	public Button guardianButton;
	public float guardiandelta;
	public float guardianspan = 1f;

	public Button lancerButton;
	public float lancerdelta;
	public float lancerspan = 2f;

	public Button wizardButton;
	public float wizarddelta;
	public float wizardspan = 2f;
	
	/// <summary>
	/// Indexed by summon's argument, in the same order as the monster array.
	/// </summary>
	public int[] monsterprice = new int[0];

	public Slider hpSlider;

	public GameObject voice;
	public GameObject titleobj; // titleオブジェクトを格納

	public title gametitle; // titleスクリプトの参照
	
	void Start () {
		if (titleobj == null) { // titleスクリプトがアタッチされているオブジェクトをセット
			titleobj = GameObject.Find ("Title");
			Debug.Log("title発見");
			gametitle = titleobj.GetComponent<title>();
		}
		// Maxhp is taken from the inspector hp so the hp bar can scale against it.
		money = setMoney;		
		Maxhp = this.hp;

		voice = null;

		if (knightButton == null) {
			knightButton = GameObject.Find ("Canvas/KnightButton").GetComponent<Button>();
		}
		if (moneylateButton== null) {
			moneylateButton = GameObject.Find ("Canvas/おかねButton").GetComponent<Button >();
		}
		if (sikikanButton == null) {
			sikikanButton = GameObject.Find ("Canvas/うさぎButton").GetComponent<Button>();
		}
		if (guardianButton == null) {
			guardianButton = GameObject.Find ("Canvas/GuardianButton").GetComponent<Button>();
		}
		if (lancerButton == null) {
			lancerButton = GameObject.Find ("Canvas/LancerButton").GetComponent<Button>();
		}
		if (wizardButton == null) {
			wizardButton = GameObject.Find ("Canvas/WizardButton").GetComponent<Button>();
		}
	}
	
	// Update is called once per frame
	void Update () {

		delta += Time.deltaTime;
		knightdelta += Time.deltaTime;
		moneydelta += Time.deltaTime;
		sikikandelta += Time.deltaTime;
		guardiandelta += Time.deltaTime;
		lancerdelta += Time.deltaTime;
		wizarddelta += Time.deltaTime;

		// One moneylate is added each time delta passes span, so a span of 0.1s yields at most
		// about ten per second.
		if (delta > span) {
			delta = 0;
			money += moneylate;
		}

		// The cap is applied every frame, so puramoney rewards and key presses that overshoot it
		// are trimmed on the next frame.
		if (money >= Maxmoney) {
			money = Maxmoney;
		}

		// Each timer keeps running while its button is enabled, so it only matters after
		// buttondome or moneylateup reset it. The button returns once the span elapses, for
		// example 2s after a knight summon.
		if (knightdelta > knightspan) {
			knightdelta = 0;
			knightButton.interactable =true;
		}

		if (moneydelta > moneyspan) {
			moneydelta = 0;
			moneylateButton.interactable =true;
		}

		if (sikikandelta > sikikanspan) {
			sikikandelta = 0;
			sikikanButton.interactable =true;
		}

		if (guardiandelta > guardianspan) {
			guardiandelta = 0;
			guardianButton.interactable =true;
		}

		if (lancerdelta > lancerspan) {
			lancerdelta = 0;
			lancerButton.interactable =true;
		}

		if (wizarddelta > wizardspan) {
			wizarddelta = 0;
			wizardButton.interactable =true;
		}

		//werasoだすとこ
		if (Input .GetKeyDown("a")) {
			money += 1000;
		}

		if (hp <= 0) {
			gametitle = titleobj.GetComponent<title>();
			gametitle.resultCheck(1);
			Destroy(gameObject);
			Debug.Log("ばたんきゅ～");
		}
	}

	public void summon(int i) {
		Debug.Log("sumon");
		voice = GameObject.Find ("voicewindow"); // voiceオブジェクトをセット
		if (money >= monsterprice [i]) {
			voice.GetComponent<shout> ().voicechange (i); //ボイスとテキストを流す
			Instantiate (monster [i], new Vector2(transform.position.x, transform.position.y), Quaternion.identity); // ここでモンスター召喚
			money = money - monsterprice [i];
			// Buttons are numbered from 1. Monster 0 disables the knight button, monster 1 the
			// sikikan button, and so on up to the wizard at 4.
			buttondome (i+1);
			Debug.Log ("お支払い");
		} else {
			voice.GetComponent<shout> ().voicechange (6);
		}


	}

	public void buttondome(int button){
		switch (button) {
		case 1 :
			knightButton.interactable =false;
			knightdelta = 0;
			break;
		case 2 :
			sikikanButton.interactable = false;
			sikikandelta = 0;
			break;
		case 3:
			guardianButton.interactable = false;
			guardiandelta = 0;
			break;
		case 4 :
			lancerButton.interactable = false;
			lancerdelta = 0;
			break;
		case 5 :
			wizardButton.interactable = false;
			wizarddelta = 0;
			break;
			
		}
	}

	public void puramoney(int moneyprice){
		money += moneyprice;
	}

	public void moneylateup(){
		voice = GameObject.Find ("voicewindow"); // voiceオブジェクトをセット
		if (money >= moneylateprice) {
			voice.GetComponent<shout> ().voicechange (5);
			Maxmoney += 50;
			money -= moneylateprice;
			// Each upgrade shortens the income interval by a quarter, for example from 0.1s to
			// 0.075s, and raises the cap by 50.
			span = span * 0.75f;
			moneylateprice += 40;
			Debug.Log ("ランクあーっぷ");

			//何秒待機するか設定
			moneydelta = 0;
			//ボタンを使用不可能にする
			moneylateButton.interactable =false;
		} else {
			voice.GetComponent<shout> ().voicechange (6);
		}
	}


	private void OnCollisionEnter2D(Collision2D collision) {
		if (collision.gameObject.tag == "Enemy") { 
			atatta = collision.gameObject; // 当たったオブジェクト情報をobjに格納
			monpower = atatta.GetComponent<Attackpower>(); // enepower属性スクリプトの参照

			attack(monpower.power); // 攻撃力分HPを減らす処理
		}
	}

	public void attack(int damage) {
		hp += -damage;
		Debug.Log ("城に破損あり！");
	}
}
