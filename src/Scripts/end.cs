/*
 * Shows the result screen. Each frame it reads level and winflag from the persistent title object,
 * picks one of four outcomes, and sets the GUIText to game over or game clear. UI buttons call
 * ending to return to the title or to share the outcome.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class end : MonoBehaviour {
	public GameObject titleobj; // titleオブジェクトを格納
	public title gametitle; // titleスクリプトへの参照
	public int winpart;

	void Start () {
		// The Title object survives scene loads, so it is looked up by name here when the
		// inspector leaves it unset.
		if (titleobj == null) { // titleスクリプトがアタッチされているオブジェクトをセット
			titleobj = GameObject.Find ("Title");
			Debug.Log("title発見");
			gametitle = titleobj.GetComponent<title>();
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (gametitle == null) {
			gametitle = titleobj.GetComponent<title> ();
		}

		// winflag 1 is a loss and 2 a win, and level is 1 or 2; for example, winflag 2 with level
		// 2 gives winpart 4. Any other pair keeps the previous winpart.
		if (gametitle.winflag == 1 && gametitle.level == 1) {
			winpart = 1; //敗北簡単
		} else if (gametitle.winflag == 2 && gametitle.level == 1) {
			winpart = 2; //勝利簡単
		} else if (gametitle.winflag == 1 && gametitle.level == 2) {
			winpart = 3; //敗北難関
		}	else if (gametitle.winflag == 2 && gametitle.level == 2) {
			winpart = 4; //勝利難関
		}

		switch (winpart) {
		case 1 :
			GetComponent<GUIText> ().text = "GAME\tOVER！\nThank you for playing";
			break;
		case 2:
			GetComponent<GUIText> ().text = "GAME\tCLEAR！\nThank you for playing";
			break;
		case 3 :
			GetComponent<GUIText> ().text = "GAME\tOVER！\nThank you for playing";
			break;
		case 4:
			GetComponent<GUIText> ().text = "GAME\tCLEAR！\nThank you for playing";
			break;
		}	
	}

	public void ending(int part){
		switch(part){
		case 1 :
			SceneManager.LoadScene("Title");
			break;
		case 2 :
			// Opens a Twitter compose page whose URL-escaped text depends on winpart; when winpart
			// is 0 nothing opens.
			switch(winpart){
			case 1 :
				Application.OpenURL("http://twitter.com/intent/tweet?text=" + WWW.EscapeURL("今遊んでるゲームはこれ！ゴーストサモナー\n私は「やさしい」で負けました...\n製作者@ghostdev_example\nhttps://ghostgame.example"));
				break;
			case 2 :
				Application.OpenURL("http://twitter.com/intent/tweet?text=" + WWW.EscapeURL("今遊んでるゲームはこれ！ゴーストサモナー\n私は「やさしい」で勝ちました！\n製作者@ghostdev_example\nhttps://ghostgame.example"));
				break;
			case 3 :
				Application.OpenURL("http://twitter.com/intent/tweet?text=" + WWW.EscapeURL("今遊んでるゲームはこれ！ゴーストサモナー\n私は「むずかしい」で負けました...\n製作者@ghostdev_example\nhttps://ghostgame.example"));
				break;
			case 4:
				Application.OpenURL("http://twitter.com/intent/tweet?text=" + WWW.EscapeURL("今遊んでるゲームはこれ！ゴーストサモナー\n私は「むずかしい」で勝ちました！\n製作者@ghostdev_example\nhttps://ghostgame.example"));
				break;
			}

			break;
		}
	}
}
