/*
 * Runs a timed round: sixty seconds after Start it halts both belts and spawning, reads the static
 * counters kept by the scanner, floor, sell and spawn scripts, and writes a summary to info.
 * Pressing space zeroes those counters and flags, then reloads the current scene.
 */
using UnityEngine;

public class GameMaster : MonoBehaviour {

	int droppedItems;
	int scannedItems;
	int processedItems;
	int value;
    public GUIText info;
	public int activateUpdate=0;
	public Rigidbody Bond;
	public Vector3 speed = new Vector3(0f, 0f, 1f);

	void Start ()
	{

	info.text = string.Empty;
	prepareJudgement();

	}
	void Update ()
	{

				// Statics survive a scene reload, so the counters and flags must be cleared before
				// LoadLevel. Only the press restarts, so a held key doesn't reload every frame.
				if(Input.GetKeyDown("space")){
		restartTheWorld();
		Application.LoadLevel(Application.loadedLevel);
		}
		}

void prepareJudgement(){
	
	Invoke("judgementDay", 60);

}

void judgementDay(){
	adjustRenderer.activate = 1;
	BondMovement.halted = 1;
	BondMovementLeft.halted = 1;
	SpawnProdukter.setSpawning(0);
	Bond.velocity = transform.TransformDirection(speed);
	droppedItems = hitsFloor.droppedItems;
	processedItems = deleteProducts.successfullySold;
	// Spawned items the floor never counted; for example 30 spawned minus 7 dropped gives 23.
	int notDroppedItems = SpawnProdukter.spawnedItems - droppedItems;
	scannedItems = Scanner.successfullyScanned;
	// Each scanned item is worth 4, so 12 scans show 48.
	value = scannedItems * 4;
	info.text = droppedItems + " items fell on the ground\n";
	info.text += notDroppedItems + " items didn't fall on the ground\n";
	info.text += scannedItems + " barcodes were scanned\n";
	info.text += processedItems + " items successfully traveled from beginning to end\n";
	info.text += value + " - ish dosh in value from sold items\n";
	info.text += "Press 'SPACE' to restart";

}

void restartTheWorld(){
	adjustRenderer.activate = 0;
	BondMovement.halted = 0;
	BondMovementLeft.halted = 0;
	SpawnProdukter.setSpawning(1);
	SpawnProdukter.spawnedItems = 0;
	deleteProducts.successfullySold = 0;
	hitsFloor.droppedItems = 0;
	Scanner.successfullyScanned = 0;
}
	
	
}
