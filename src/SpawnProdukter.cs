using UnityEngine;

public class SpawnProdukter : MonoBehaviour {
	public Rigidbody Produkt;
	public float delay = 1;
	public static int spawnedItems = 0;
	static int spawning = 1;

	/// <summary>
	/// 0 halts spawning, 1 lets it go on.
	/// </summary>
	public static void setSpawning(int on) {
		spawning = on;
	}

	// Use this for initialization
	void Start () {
		Invoke("spawnProdukt", delay);
	}

	void spawnProdukt () {
		if (spawning == 1) {
			Instantiate(Produkt, transform.position, transform.rotation);
			spawnedItems = spawnedItems + 1;
		}
		Invoke("spawnProdukt", delay);
	}
}
