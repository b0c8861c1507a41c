// The start: does the Unity player's part. Scenes builds each level as the editor would have
// wired it (art left out); the lines below run the frames and give what a player's hands and the
// physics engine would.
using System;
using UnityEngine;

Engine.SceneBuilder = Scenes.Build;
Engine.Load(0);
int level = -1, products = 0, dropped = 0;
GUIText info = null;
while (info == null || info.text == "")
{
	if (Application.loadedLevel != level)
		Console.WriteLine("Level " + (level = Application.loadedLevel));
	if (level == 5)
		Input.held.Add("space");
	else
		Input.held.Remove("space");
	Engine.Step(0.02f);
	// Each product that appears goes through the Scanner to the till's end; every fourth falls.
	foreach (GameObject product in GameObject.FindGameObjectsWithTag("Product"))
	{
		Collider contact = product.GetComponent<Collider>();
		if (++products % 4 == 0)
		{
			dropped++;
			Enter<hitsFloor>(contact);
			continue;
		}
		Enter<Scanner>(contact);
		Enter<deleteProducts>(contact);
	}
	info = UnityEngine.Object.FindObjectOfType<GUIText>();
}
Console.WriteLine("The start let " + dropped + " of " + products + " products fall and sent the rest through the Scanner to the till's end.");
Console.WriteLine(info.text);
Input.held.Add("space");
Engine.Step(0.02f);
Console.WriteLine("Level " + Application.loadedLevel + " after the restart: " + SpawnProdukter.spawnedItems + " spawned, " + hitsFloor.droppedItems + " dropped, " + Scanner.successfullyScanned + " scanned, " + deleteProducts.successfullySold + " sold");

// A contact of the product with the trigger T, as the physics engine would hand it over.
static void Enter<T>(Collider contact) where T : Component
{
	UnityEngine.Object.FindObjectOfType<T>().gameObject.SendMessage("OnTriggerEnter", contact);
}

public static class Scenes
{
	public static void Build(int level)
	{
		switch (level)
		{
			case 0: Make<GameMasterLogo>(); break;
			case 1: Make<gmMaster>(); break;
			case 2: Make<gm2Master>(); break;
			case 3: Make<gm3Master>(); break;
			case 4: Make<gm4Master>(); break;
			case 5: Make<GameMasteHow>(); break;
			case 6: Store(); break;
		}
	}

	// An object with a Collider and T.
	static T Make<T>(string tag = "Untagged") where T : Component, new()
	{
		GameObject g = new GameObject { tag = tag };
		g.AddComponent<Collider>();
		return g.AddComponent<T>();
	}

	// Prefabs are kept inactive, so that only their copies run.
	static Rigidbody Prefab(string tag)
	{
		Rigidbody body = Make<Rigidbody>(tag);
		body.gameObject.SetActive(false);
		return body;
	}

	static void Store()
	{
		Playermoves hand = Make<Playermoves>("Player");
		hand.speed = 100;
		hand.rotationspeed = 1;
		hand.gameObject.AddComponent<Grip>();
		hand.gameObject.AddComponent<Animation>()["Take 001"].length = 1;
		hand.gameObject.AddComponent<Arm>();
		Rigidbody segment = Prefab("Bond"), segmentLeft = Prefab("Bond");
		segment.gameObject.AddComponent<BondMovement>().Bond = segment;
		segmentLeft.gameObject.AddComponent<BondMovementLeft>().BondLeft = segmentLeft;
		Make<SpawnBond>().Bond = segment;
		Make<SpawnBondLeft>().BondLeft = segmentLeft;
		Make<DeleteBond>();
		Make<SpawnProdukter>().Produkt = Prefab("Product");
		Make<Scanner>().gameObject.AddComponent<AudioSource>();
		Make<hitsFloor>();
		Make<deleteProducts>();
		Make<btnClick>().gameObject.AddComponent<AudioSource>();
		Make<btnClickGreen>().gameObject.AddComponent<AudioSource>();
		Make<btnStop>().gameObject.AddComponent<AudioSource>();
		Make<RotateMin>();
		Make<RotateHour>();
		Make<noiseScript>().gameObject.AddComponent<AudioSource>();
		Make<spawnAI>().ai = Prefab("Customer");
		Make<adjustRenderer>().gameObject.AddComponent<Renderer>();
		GameMaster master = Make<GameMaster>();
		master.info = master.gameObject.AddComponent<GUIText>();
		master.Bond = segment;
	}
}
