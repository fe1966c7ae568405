/*
 * Drives the built level through scripted frames, clicks and key releases, then asserts on which
 * objects are active, HUD text, static hit counters, time scale and lines written to the console.
 * Each test gets a fresh instance, so the constructor captures console output, empties the scene
 * and picks level 3 before anything is built. Tests then build and start the level, act, and
 * check. Click projects an object through the main camera and runs exactly one frame, so a click
 * never spans more than one update.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The scripts share static state, so the tests run one at a time, each on an emptied scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One test for each thing the level does, on the level that the start builds, driven through the
/// stand-in's input and frame loop as a user drives the start; then the rules that these rest on.
/// </summary>
public class LevelTests
{
	readonly StringWriter output = new StringWriter();

	public LevelTests()
	{
		// Console.SetOut is process-wide, so Printed only sees this test's lines as long as tests
		// run one after another.
		Console.SetOut(output);
		Engine.Reset();
		// Must be set before Level.Build: level 3 shows a 300-second timer, while the test that
		// sets level 1 sees "0/0" and an immediate failure.
		Application.loadedLevel = 3;
	}

	/// <summary>Builds the level and runs it past LevelStart's 0.03 s.</summary>
	static void Start()
	{
		Level.Build();
		// 0.1 s is past the 0.03 s start delay, so the message is hidden and the timer enabled
		// before any test acts.
		Engine.Run(0.1f);
	}

	static GameObject Find(string name)
	{
		return GameObject.Find(name);
	}

	static T OnCamera<T>() where T : Component
	{
		return GameObject.FindWithTag("MainCamera").GetComponent<T>();
	}

	/// <summary>A click, for one frame, where the object shows on the screen.</summary>
	static void Click(GameObject g)
	{
		// Only x and y of the screen point are used; the depth in z is dropped.
		Vector3 p = OnCamera<Camera>().WorldToScreenPoint(g.transform.position);
		Input.Click(p.x, p.y);
		Engine.Frame();
	}

	int Printed(string line)
	{
		// TrimEnd strips a trailing '\r' left by Windows line endings, so only whole matching
		// lines count, never substrings.
		return output.ToString().Split('\n').Count(l => l.TrimEnd() == line);
	}

	[Fact]
	public void LevelStartHidesTheMessageAndStartsTheTimer()
	{
		Level.Build();
		// A single frame stays inside the 0.03 s delay, so the opening state can still be
		// observed.
		Engine.Frame();
		LevelStart start = OnCamera<LevelStart>();
		Assert.True(start.MessageDialog.activeSelf);
		Assert.False(Find("pause").collider.enabled);
		Assert.False(OnCamera<TimeController>().enabled);
		Engine.Run(0.04f);
		Assert.False(start.MessageDialog.activeSelf);
		Assert.True(Find("pause").collider.enabled);
		Assert.True(OnCamera<TimeController>().enabled);
	}

	[Fact]
	public void TimerCountsDownAndShowsTheCash()
	{
		Start();
		Engine.Run(2);
		TimeController timer = OnCamera<TimeController>();
		Assert.Equal("297/300", timer.timeTM.text);
		Assert.Equal("100", timer.cashh.text);
	}

	[Fact]
	public void TimeRunningOutFailsTheLevelOnce()
	{
		Application.loadedLevel = 1;
		Start();
		GameObject failed = OnCamera<GameDialogs>().FailedDialog;
		Assert.True(failed.activeSelf);
		Assert.Equal(0, Time.timeScale);
		Assert.Equal("0/0", OnCamera<TimeController>().timeTM.text);
		// Clearing the dialog and restoring time by hand, then running another second, shows the
		// failure does not fire again.
		failed.SetActive(false);
		Time.timeScale = 1;
		Engine.Run(1);
		Assert.False(failed.activeSelf);
	}

	[Fact]
	public void PauseOpensTheDialogAsksForAnAdAndStopsTheCountdown()
	{
		Start();
		Click(Find("pause"));
		// Read right after the pause click; with timeScale at 0, two more seconds must leave the
		// text unchanged.
		string left = OnCamera<TimeController>().timeTM.text;
		Engine.Run(2);
		Assert.True(OnCamera<GameDialogs>().PausedDialog.activeSelf);
		Assert.Equal(1, Printed("ad asked for at Default"));
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(left, OnCamera<TimeController>().timeTM.text);
	}

	[Fact]
	public void FireIconCoolsDownForNineAndAHalfSeconds()
	{
		Start();
		TimeController timer = OnCamera<TimeController>();
		Click(timer.fire);
		Assert.False(timer.fire.activeSelf);
		Assert.True(timer.firepause.activeSelf);
		Click(timer.firepause);
		// The runs of 9.4 s and then 0.2 s more bracket the 9.5-second cooldown, and the click on
		// firepause must not restart it.
		Engine.Run(9.4f);
		Assert.True(timer.firepause.activeSelf);
		Engine.Run(0.2f);
		Assert.True(timer.fire.activeSelf);
		Assert.False(timer.firepause.activeSelf);
	}

	[Fact]
	public void FixButtonPlaysTheAnimationThenFixesTheCrane()
	{
		Start();
		TimeController timer = OnCamera<TimeController>();
		Click(timer.fixCrane);
		Assert.False(timer.fixCrane.activeSelf);
		Assert.True(timer.fixAnim.animation.isPlaying);
		// The runs of 1.9 s and 2.1 s bracket the point where the animation ends and the crane
		// comes back.
		Engine.Run(1.9f);
		Assert.False(timer.mycrane.activeSelf);
		Engine.Run(0.2f);
		Assert.False(timer.fixAnim.activeSelf);
		Assert.True(timer.mycrane.activeSelf);
	}

	/// <summary>The driver is in: icon hidden, driver and controls shown, and the camera follows the vehicle without turning.</summary>
	static void AssertDriverIn(TimeController timer, Transform vehicle)
	{
		Assert.False(timer.diggerIcon.activeSelf);
		Assert.True(timer.pizzaboy.activeSelf);
		Assert.True(timer.controls.activeSelf);
		Vector3 offset = timer.transform.position - vehicle.position;
		// Moving the vehicle by (5, 0, 10) and running one frame must move the camera by the same
		// amount while its forward stays Vector3.forward.
		vehicle.position = vehicle.position + new Vector3(5, 0, 10);
		Engine.Frame();
		Assert.Equal(offset.ToString(), (timer.transform.position - vehicle.position).ToString());
		Assert.Equal(Vector3.forward.ToString(), timer.transform.forward.ToString());
	}

	[Fact]
	public void TapOnTheVehiclePutsTheDriverIn()
	{
		Start();
		GameObject vehicle = Find("vehicle");
		Click(vehicle);
		AssertDriverIn(OnCamera<TimeController>(), vehicle.transform);
	}

	[Fact]
	public void WalkerReachingTheVehiclePutsTheDriverIn()
	{
		Start();
		Transform vehicle = Find("vehicle").transform;
		// Placing the walker on the vehicle makes them overlap within the next frames; the static
		// flag being cleared afterwards shows the walker was consumed.
		Find("walker").transform.position = vehicle.position;
		Engine.Run(0.1f);
		Assert.False(heicalcollision.pizzaboy);
		AssertDriverIn(OnCamera<TimeController>(), vehicle);
	}

	[Fact]
	public void BackKeyLoadsLevelZero()
	{
		Start();
		Input.ReleaseKey(KeyCode.Escape);
		Engine.Frame();
		Assert.Equal(0, Application.loadedLevel);
		// An empty live list after loading level 0 means the whole scene was torn down.
		Assert.Empty(Engine.Live);
	}

	[Fact]
	public void ClickShootsAtMostOncePerFireRateAndNeverAtGroundOrHud()
	{
		Start();
		Func<int> shells = () => Engine.Live.Count(g => g.name == "shell");
		Click(Find("ground"));
		// Neither the ground nor a HUD icon may spawn a shell.
		Click(Find("diggerIcon"));
		Assert.Equal(0, shells());
		GameObject tank2 = Find("tank2");
		Transform turret = Find("tankmouth").transform;
		Click(tank2);
		Assert.Equal(1, shells());
		// A dot product above 0.999 means the turret points within about 2.6 degrees of the tank
		// it fired at.
		Assert.True(Vector3.Dot((tank2.transform.position - turret.position).normalized, turret.forward) > 0.999f);
		Click(Find("tank3"));
		// A click in the very next frame is refused; after one more second a click fires again.
		Assert.Equal(1, shells());
		Engine.Run(1);
		Click(Find("tank3"));
		Assert.Equal(2, shells());
		Assert.Equal("0", OnCamera<firearea>().count.text);
	}

	[Fact]
	public void ProjectileCountsOneHitOnTheTankItReaches()
	{
		Start();
		GameObject tank2 = Find("tank2");
		Click(tank2);
		Engine.Run(3);
		Assert.Equal(1, sphereray.countertank2);
		Assert.True(tank2.transform.GetChild(0).gameObject.activeSelf);
		Assert.Contains(Engine.Live, g => g.name == "chunks");
	}

	[Fact]
	public void EachSideRayCountsOneHitOnTheTankItMeets()
	{
		Start();
		// The shell flies along -x, +x and -z toward the wood, and meets a tank on its way with its
		// left, right and back ray.
		Vector3[] woods = { new Vector3(-30, 2.5f, 3), new Vector3(30, 2.5f, 3), new Vector3(0, 2.5f, -30) };
		Vector3[] tanks = { new Vector3(-15, 2.5f, 3), new Vector3(15, 2.5f, 3), new Vector3(0, 2.5f, -15) };
		for (int i = 0; i < 3; i++)
		{
			Find("wood").transform.position = woods[i];
			Find("tank" + (i + 3)).transform.position = tanks[i];
			Click(Find("wood"));
			Engine.Run(1.5f);
		}
		// Tank2 is never targeted, so it stays at 0, while tanks 3, 4 and 5 each take exactly one
		// side-ray hit.
		Assert.Equal(new[] { 0, 1, 1, 1 }, new[] { sphereray.countertank2, sphereray.countertank3, sphereray.countertank4, sphereray.countertank5 });
	}

	[Fact]
	public void EnemyInRangeStopsAndItsMissileTakesOneBar()
	{
		Start();
		GameObject tank2 = Find("tank2");
		// This spot brings tank2 within range of tank1, so tank2 stops moving on the next frame.
		Find("tank1").transform.position = new Vector3(-32, 1, 30);
		Engine.Frame();
		Assert.False(tank2.GetComponent<CharterScript>().enabled);
		Engine.Run(6);
		tankdistance enemy = tank2.GetComponent<tankdistance>();
		Assert.False(enemy.lifegreen[0].activeSelf);
		Assert.True(enemy.red[0].activeSelf);
		Assert.True(enemy.lifegreen[1].activeSelf);
		Assert.DoesNotContain(Engine.Live, g => g.name == "missile2");
	}

	[Fact]
	public void LevelFailsWhenMissilesTakeTheLastBar()
	{
		Start();
		Find("tank1").transform.position = new Vector3(-32, 1, 30);
		tankdistance enemy = Find("tank2").GetComponent<tankdistance>();
		GameObject failed = OnCamera<GameDialogs>().FailedDialog;
		// One missile each 20 s, from the one enemy in range.
		Engine.Run(110);
		// After 110 s six bars are red; the seventh, which is the last bar, arrives by 130 s and
		// fails the level.
		Assert.Equal(6, enemy.red.Count(bar => bar.activeSelf));
		Assert.False(failed.activeSelf);
		Engine.Run(20);
		Assert.Equal(7, enemy.red.Count(bar => bar.activeSelf));
		Assert.True(failed.activeSelf);
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void ThreeHitsDestroyAnEnemyAndCountItOnce()
	{
		Start();
		Transform tank2 = Find("tank2").transform;
		for (int shot = 0; shot < 3; shot++)
		{
			Click(tank2.gameObject);
			Engine.Run(2);
		}
		Engine.Run(2);
		Assert.Equal(3, sphereray.countertank2);
		// Children 0 to 3 and 6 are hidden, and child 5, checked next, is shown.
		Assert.All(new[] { 0, 1, 2, 3, 6 }, child => Assert.False(tank2.GetChild(child).gameObject.activeSelf));
		Assert.True(tank2.GetChild(5).gameObject.activeSelf);
		Assert.False(tank2.GetComponent<CharterScript>().enabled);
		// The enemy counter is static, and three hits must increase it only once.
		Assert.Equal(1, tankdistance.enemycounter);
		Assert.Equal(3, Printed("sound: blast"));
	}

	[Fact]
	public void TargetTurnsHalfADegreeEachPhysicsStep()
	{
		Start();
		Transform target = Find("target").transform;
		Vector3 before = target.forward;
		Engine.Run(1);
		// Half a degree per step giving 25 degrees over one second means 50 physics steps per
		// second; the angle is the arc cosine of the dot product, converted to degrees and checked
		// to one decimal place.
		Assert.Equal(25, Math.Acos(Vector3.Dot(before, target.forward)) * 180 / Math.PI, 1);
	}

	[Fact]
	public void WoodOnTheGroundFailsTheLevelHalfASecondLater()
	{
		Start();
		GameObject failed = OnCamera<GameDialogs>().FailedDialog;
		// A height of 0.4 puts the wood down on the ground; the 0.4 s and 0.6 s checks bracket the
		// half-second delay.
		Find("wood").transform.position = new Vector3(20, 0.4f, 10);
		Engine.Run(0.4f);
		Assert.False(failed.activeSelf);
		Engine.Run(0.2f);
		Assert.True(failed.activeSelf);
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(1, Printed("ad asked for at Default"));
	}
}
