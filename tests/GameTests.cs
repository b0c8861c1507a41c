/*
 * Runs the game's scenes under xUnit without a Unity player. Each test loads a level through
 * Engine.Load with the start's Scenes.Build, steps 20 ms frames, and feeds input through
 * Input.held and Input.mousePosition. Physics is played by hand: trigger messages go straight to
 * the scripts, carrying the other object's Collider. The engine's scene, its pending invokes and
 * the input are all statics shared by every test, so parallel runs are turned off.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test loads its scene through the start's builder and runs frames, so the scripts run as
// the game joins them. The scripts keep their state in statics, which each test first clears.
public class GameTests
{
	public GameTests()
	{
		// Engine.Load calls SceneBuilder, so it must be set before any test loads a level. Load
		// clears the scene and pending invokes but none of the statics below, which would
		// otherwise carry one test's held keys, halts and counts into the next.
		Engine.SceneBuilder = Scenes.Build;
		Input.held.Clear();
		Input.mousePosition = new Vector3(0, 0, 0);
		Screen.showCursor = true;
		BondMovement.halted = BondMovementLeft.halted = adjustRenderer.activate = 0;
		SpawnProdukter.setSpawning(1);
		SpawnProdukter.spawnedItems = hitsFloor.droppedItems = Scanner.successfullyScanned = deleteProducts.successfullySold = 0;
	}

	/// <summary>
	/// Runs seconds / 0.02 frames, rounded to the nearest whole number, so Run(0.02f) is one frame
	/// and Run(1.5f) is 75; the rounding keeps float division from losing a frame.
	/// </summary>
	static void Run(float seconds)
	{
		for (int i = 0; i < Math.Round(seconds / 0.02f); i++)
			Engine.Step(0.02f);
	}

	static T Find<T>() where T : Component { return UnityEngine.Object.FindObjectOfType<T>(); }
	static GameObject[] Tagged(string tag) { return GameObject.FindGameObjectsWithTag(tag); }

	/// <summary>
	/// Sends the message to every script on the first active object that carries T, with other's
	/// Collider as the argument; every object Scenes makes has a Collider.
	/// </summary>
	static void Touch<T>(Component other, string message = "OnTriggerEnter") where T : Component
	{
		Find<T>().gameObject.SendMessage(message, other.GetComponent<Collider>());
	}

	/// <summary>
	/// Gives the earliest spawned product that is still active, because copies join the scene list
	/// in order and the inactive prefab is skipped.
	/// </summary>
	static Component Product() { return Tagged("Product")[0].transform; }

	[Fact]
	public void SplashAndIntroScenesAdvanceOnTheirTimers()
	{
		Engine.Load(0);
		// Levels 0 to 4 each move on by themselves after these many seconds, and level 5 waits for
		// space, so the loop ends there. The 300-frame cap (6 s) keeps a stuck level from looping
		// forever, and the check allows 0.1 s of slack.
		foreach (float wait in new[] { 4f, 3, 3, 4, 3 })
		{
			int level = Application.loadedLevel, frames = 0;
			while (Application.loadedLevel == level && frames++ < 300)
				Engine.Step(0.02f);
			Assert.InRange(frames * 0.02f, wait, wait + 0.1f);
			Assert.Equal(level + 1, Application.loadedLevel);
		}
	}

	[Fact]
	public void HowToScreenWaitsForSpace()
	{
		Engine.Load(5);
		// A second without space leaves the how-to screen up. One frame with space held is enough,
		// because the engine loads the requested level at the end of that same Step.
		Run(1);
		Assert.Equal(5, Application.loadedLevel);
		Input.held.Add("space");
		Run(0.02f);
		Assert.Equal(6, Application.loadedLevel);
	}

	[Fact]
	public void MouseSlidesLiftsAndTurnsTheHand()
	{
		Engine.Load(6);
		Input.mousePosition = new Vector3(50, 100, 0);
		Run(0.02f);
		Transform hand = Find<Playermoves>().transform;
		Input.mousePosition = new Vector3(100, 200, 0);
		Run(0.02f);
		// A slide of (50, 100) pixels with no button held moves the hand by (0.5, 0, 1), across x
		// and z.
		Assert.Equal(new Vector3(0.5f, 0, 1), hand.position);
		// With button 1 held, the next slide of (50, 50) changes only y, by 0.5.
		Input.held.Add(1);
		Input.mousePosition = new Vector3(150, 250, 0);
		Run(0.02f);
		Assert.Equal(new Vector3(0.5f, 0.5f, 1), hand.position);
		Input.held.Remove(1);
		Input.held.Add(2);
		// After a quarter turn about y, a drag with button 2 held leaves the position alone and
		// turns the hand until its forward axis points straight up, checked to four decimals.
		hand.Rotate(new Vector3(0, 90, 0));
		Input.mousePosition = new Vector3(240, 300, 0);
		Run(0.02f);
		Assert.Equal(new Vector3(0.5f, 0.5f, 1), hand.position);
		Assert.Equal(1, hand.TransformDirection(new Vector3(0, 0, 1)).y, 4);
		// Each mode stores both axes, so the next slide starts from where the mouse is.
		Input.held.Clear();
		Run(0.02f);
		Assert.Equal(new Vector3(0.5f, 0.5f, 1), hand.position);
		Assert.False(Screen.showCursor);
	}

	[Fact]
	public void HandHoldsATouchedProductWhileTheButtonIsHeld()
	{
		Engine.Load(6);
		Run(1.5f);
		Component product = Product(), hand = Find<Playermoves>();
		Rigidbody body = product.rigidbody;
		// With button 0 held, a stay message makes the hand take the product: it is parented,
		// loses gravity and gets infinite drag, and the exit message that follows does not undo
		// the grip.
		Input.held.Add(0);
		Touch<Playermoves>(product, "OnTriggerStay");
		Touch<Playermoves>(product, "OnTriggerExit");
		Assert.Same(hand.transform, product.transform.parent);
		Assert.False(body.useGravity);
		Assert.Equal(float.PositiveInfinity, body.drag);
		Input.held.Clear();
		// With the button up, the next stay message releases the product and restores gravity and
		// zero drag.
		Touch<Playermoves>(product, "OnTriggerStay");
		Assert.Null(product.transform.parent);
		Assert.True(body.useGravity);
		Assert.Equal(0, body.drag);
		// Only objects with a Rigidbody are let go.
		Touch<Playermoves>(Find<Scanner>(), "OnTriggerExit");
	}

	[Fact]
	public void ArmPlaysForwardOnPressAndBackOnRelease()
	{
		Engine.Load(6);
		Run(0.02f);
		Animation arm = Find<Arm>().animation;
		AnimationState take = arm["Take 001"];
		Input.held.Add(0);
		// Scenes makes the clip 1 s long, and five frames with the button held play it forward at
		// speed 7.
		Run(0.1f);
		Assert.True(arm.isPlaying);
		Assert.Equal(7, take.speed);
		float pressed = take.time;
		Input.held.Clear();
		// Releasing mid-clip turns the clip round, so its time falls from where it was.
		Run(0.02f);
		Assert.True(arm.isPlaying);
		Assert.True(take.time < pressed);
		// After a second the backward play has finished. Holding again for 0.5 s lets the forward
		// play pass the end, since 7 × 0.02 = 0.14 per frame goes past 1 on the eighth frame, and
		// then stop.
		Run(1);
		Input.held.Add(0);
		Run(0.5f);
		Assert.False(arm.isPlaying);
		Input.held.Clear();
		Run(0.02f);
		Assert.True(arm.isPlaying);
		Assert.Equal(-7, take.speed);
		Assert.True(take.time > pressed);
	}

	[Fact]
	public void BeltsSpawnMoveHaltAndEnd()
	{
		Engine.Load(6);
		Run(0.02f);
		// The prefabs are inactive, so only the two segments made by the first frame are found,
		// and the Single calls prove there is one of each kind.
		Rigidbody[] segments = Tagged("Bond").Select(g => g.GetComponent<Rigidbody>()).ToArray();
		Rigidbody main = segments.Single(s => s.GetComponent<BondMovement>() != null), left = segments.Single(s => s != main);
		Assert.All(segments, s => Assert.Equal(new Vector3(0, 0, 1), s.velocity));
		// A segment leaving its own spawner's trigger spawns the next one, while the Scanner
		// leaving spawns none, so the count goes from two to four.
		Touch<SpawnBond>(main, "OnTriggerExit");
		Touch<SpawnBondLeft>(left, "OnTriggerExit");
		Touch<SpawnBond>(Find<Scanner>(), "OnTriggerExit");
		Touch<SpawnBondLeft>(Find<Scanner>(), "OnTriggerExit");
		Assert.Equal(4, Tagged("Bond").Length);
		BondMovement.halted = BondMovementLeft.halted = 1;
		Run(0.02f);
		Assert.Equal(new Vector3(0, 0, 0), main.velocity);
		Assert.Equal(new Vector3(0, 0, 0), left.velocity);
		// Clearing the halts starts only the main belt again; the left segment keeps its zero
		// velocity.
		BondMovement.halted = BondMovementLeft.halted = 0;
		Run(0.02f);
		Assert.Equal(new Vector3(0, 0, 1), main.velocity);
		Assert.Equal(new Vector3(0, 0, 0), left.velocity);
		// DeleteBond deactivates a belt segment and leaves other objects active.
		Touch<DeleteBond>(main);
		Touch<DeleteBond>(Find<Scanner>());
		Assert.False(main.gameObject.activeSelf);
		Assert.True(Find<Scanner>().gameObject.activeSelf);
	}

	[Fact]
	public void ProductsSpawnOnlyWhileTheMainBeltRuns()
	{
		Engine.Load(6);
		// Spawns come due one second apart from the first frame, so three arrive in 3.5 s. A
		// halted main belt then keeps the count at three.
		Run(3.5f);
		Assert.Equal(3, SpawnProdukter.spawnedItems);
		Assert.Equal(3, Tagged("Product").Length);
		BondMovement.halted = 1;
		Run(3);
		Assert.Equal(3, SpawnProdukter.spawnedItems);
	}

	[Fact]
	public void ButtonsHaltAndRunTheMainBeltForThePlayerOnly()
	{
		Engine.Load(6);
		Run(0.02f);
		Component hand = Find<Playermoves>(), other = Find<Scanner>();
		// Only the object tagged Player presses the buttons; touches by the Scanner change
		// nothing.
		Touch<btnClick>(other);
		Touch<btnStop>(other);
		Assert.Equal(0, BondMovement.halted);
		Touch<btnClick>(hand);
		Assert.Equal(1, BondMovement.halted);
		Assert.True(Find<btnClick>().audio.isPlaying);
		Touch<btnClickGreen>(other);
		Assert.Equal(1, BondMovement.halted);
		Touch<btnClickGreen>(hand);
		Assert.Equal(0, BondMovement.halted);
		Assert.True(Find<btnClickGreen>().audio.isPlaying);
		// The stop button keeps the main belt halted, so the first product, due after one second,
		// never arrives.
		Touch<btnStop>(hand);
		Run(1.5f);
		Assert.Equal(1, BondMovement.halted);
		Assert.Equal(new Vector3(0, 0, 0), Tagged("Bond")[0].GetComponent<Rigidbody>().velocity);
		Assert.Equal(0, SpawnProdukter.spawnedItems);
	}

	[Fact]
	public void ScannerFloorAndTillCountOnlyProducts()
	{
		Engine.Load(6);
		// 2.5 s gives two products: the first is carried through to the till and sold, and the
		// second falls. The hand passes through every trigger without being counted.
		Run(2.5f);
		Component hand = Find<Playermoves>(), sold = Product(), dropped = Tagged("Product")[1].transform;
		foreach (Component other in new[] { hand, sold })
		{
			Touch<Scanner>(other);
			Touch<deleteProducts>(other);
		}
		Touch<hitsFloor>(hand);
		Touch<hitsFloor>(dropped);
		Assert.Equal(1, Scanner.successfullyScanned);
		Assert.True(Find<Scanner>().audio.isPlaying);
		Assert.Equal(1, deleteProducts.successfullySold);
		Assert.Equal(1, hitsFloor.droppedItems);
		Assert.False(sold.gameObject.activeSelf);
		Assert.False(dropped.gameObject.activeSelf);
		Assert.True(hand.gameObject.activeSelf);
	}

	[Fact]
	public void RoundEndsAfterSixtySecondsWithTheResults()
	{
		Engine.Load(6);
		// Four products spawn in the first five seconds. Three go through the Scanner and the
		// till, and the first is scanned and then falls, which gives 4 scanned, 3 sold and 1
		// dropped in the results text.
		Run(5);
		foreach (GameObject product in Tagged("Product").Skip(1))
		{
			Touch<Scanner>(product.transform);
			Touch<deleteProducts>(product.transform);
		}
		Touch<Scanner>(Product());
		Touch<hitsFloor>(Product());
		// At 59.9 s the round is still on, so there is no text and the results renderer is off.
		// The next 0.2 s crosses 60 s.
		Run(54.9f);
		GUIText info = Find<GUIText>();
		Assert.Equal("", info.text);
		Assert.False(Find<adjustRenderer>().renderer.enabled);
		Run(0.2f);
		int spawned = SpawnProdukter.spawnedItems;
		// Once the round has ended nothing more spawns and both belts stand still. The text's
		// fallen and unfallen counts add up to all the products spawned.
		Run(2);
		Assert.Equal(spawned, SpawnProdukter.spawnedItems);
		Assert.Equal(new Vector3(0, 0, 0), Tagged("Bond")[0].GetComponent<Rigidbody>().velocity);
		Assert.Equal(1, BondMovementLeft.halted);
		Assert.True(Find<adjustRenderer>().renderer.enabled);
		Assert.Equal("1 items fell on the ground\n" + (spawned - 1) + " items didn't fall on the ground\n4 barcodes were scanned\n"
			+ "3 items successfully traveled from beginning to end\n16 - ish dosh in value from sold items\nPress 'SPACE' to restart", info.text);
	}

	[Fact]
	public void SpaceInTheStoreRestartsTheRound()
	{
		Engine.Load(6);
		Run(1.5f);
		Touch<Scanner>(Product());
		Touch<hitsFloor>(Product());
		// 1.5 s plus 60 s puts the round past its end, so space reloads level 6 with a new
		// GameMaster and every counter back at zero.
		Run(60);
		GameMaster master = Find<GameMaster>();
		Input.held.Add("space");
		Run(0.02f);
		Assert.Equal(6, Application.loadedLevel);
		Assert.NotSame(master, Find<GameMaster>());
		Assert.Equal(0, BondMovement.halted + BondMovementLeft.halted + adjustRenderer.activate);
		Assert.Equal(0, SpawnProdukter.spawnedItems + hitsFloor.droppedItems + Scanner.successfullyScanned + deleteProducts.successfullySold);
		// Space still held restarts only once.
		Run(1.5f);
		Assert.Equal(1, SpawnProdukter.spawnedItems);
	}

	[Fact]
	public void HourHandTurnsAtATwelfthOfTheMinuteHand()
	{
		Engine.Load(6);
		// After one second the minute hand has turned about 19 to 20.5 degrees about y, read with
		// atan2(x, z) from where its forward axis points. The hour hand stands at a twelfth of
		// that angle, to three decimals.
		Run(1);
		Vector3 minute = Find<RotateMin>().transform.TransformDirection(new Vector3(0, 0, 1));
		Vector3 hour = Find<RotateHour>().transform.TransformDirection(new Vector3(0, 0, 1));
		double minuteAngle = Math.Atan2(minute.x, minute.z) * 180 / Math.PI;
		Assert.InRange(minuteAngle, 19, 20.5);
		Assert.Equal(minuteAngle / 12, Math.Atan2(hour.x, hour.z) * 180 / Math.PI, 3);
	}

	[Fact]
	public void NoiseZonePlaysWhenThePlayerEnters()
	{
		Engine.Load(6);
		Run(0.02f);
		// The sound starts only when the player enters; the Scanner entering leaves it silent.
		Touch<noiseScript>(Find<Scanner>());
		Assert.False(Find<noiseScript>().audio.isPlaying);
		Touch<noiseScript>(Find<Playermoves>());
		Assert.True(Find<noiseScript>().audio.isPlaying);
	}

	[Fact]
	public void CustomerSpawnerStartsOneCustomer()
	{
		Engine.Load(6);
		// Within two seconds exactly one customer is made, moving at 0.3 along z.
		Run(2);
		Assert.Equal(new Vector3(0, 0, 0.3f), Tagged("Customer").Single().GetComponent<Rigidbody>().velocity);
	}
}
