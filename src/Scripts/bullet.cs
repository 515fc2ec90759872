using UnityEngine;

public class bullet : MonoBehaviour {
	public float speed;

	void Start () {
		// Fixed leftward speed set once. Any collision at all removes the bullet.
		this.GetComponent<Rigidbody2D> ().velocity = new Vector2 (-speed, 0);
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	private void OnCollisionEnter2D(Collision2D collision) {
		Debug.Log("たまきえたああ");
		Destroy(gameObject); // オブジェクトを消去
	}


}
