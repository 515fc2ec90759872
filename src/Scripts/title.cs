/*
 * Persists across scene loads. It carries the chosen level into the stage scene and winflag (1
 * loss, 2 win) into the end scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class title : MonoBehaviour {
	public int level;
	public int winflag;

	// Use this for initialization
	void Start () {
		DontDestroyOnLoad (gameObject);
	}

	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// Arguments other than 1 or 2 load nothing.
	/// </summary>
	public void battle(int stage){
		switch (stage) {
		case 1 :
			level = 1;
			SceneManager.LoadScene ("stage");
			break;
		case 2 :
			level = 2;
			SceneManager.LoadScene ("stage");
			break;
		}

	}

	public void resultCheck(int result){
		switch (result) {
		case 1:
			winflag = 1;
			Debug.Log ("maketaaaaaaaaaaa");
			SceneManager.LoadScene ("end");
			break;
		case 2 :
			winflag = 2;
			SceneManager.LoadScene ("end");
			break;
		}
	}
}
