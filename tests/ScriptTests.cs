using System.Linq;
using UnityEngine;
using Xunit;

// DataCenter and the engine's stand-in are static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ScriptTests
{
	public ScriptTests()
	{
		Engine.Reset();
	}

	private static T Add<T>(string name = null) where T : MonoBehaviour
	{
		return (T)Engine.Add(typeof(T), name ?? typeof(T).Name);
	}

	/// <summary>
	/// Stops at the first frame that starts at or past time, so RunTo(15, 0.5f) runs 30 frames and
	/// leaves Time.time at exactly 15.
	/// </summary>
	private static void RunTo(float time, float frame = 1f / 60)
	{
		while (Time.time < time)
			Engine.Frame(frame);
	}

	/// <summary>
	/// The point stays in Input.mousePosition afterwards, but it counts as a click only in this one
	/// frame.
	/// </summary>
	private static void Click(float x, float y)
	{
		Engine.Frame(1f / 60, new Vector3(x, y, 0));
	}

	private static bool Saw(string what)
	{
		return Engine.Log.Exists(e => e.what == what);
	}

	private static float When(string what)
	{
		// Single throws when the entry is missing or logged twice, so this also asserts that the
		// event happened exactly once.
		return Engine.Log.Single(e => e.what == what).time;
	}

	private static Collider Body(string name, string tag)
	{
		// A bare tagged object for passing to OnTriggerEnter by hand, because nothing here
		// simulates physics.
		return new GameObject(name) { tag = tag }.AddComponent<Collider>();
	}

	[Fact]
	public void LogoLoadsHomeAfterThreeSecondsOrOnAClickOnIt()
	{
		Add<GUIControl_Logo>();
		RunTo(1);
		Click(100, 100);
		// The click at (100, 100) is expected to leave the three-second timer running, while in
		// the second run a click at the centre of the 800 by 600 screen loads home at once.
		RunTo(2.9f);
		Assert.False(Saw("load home"));
		RunTo(3.1f);
		Assert.Equal(3, When("load home"), 0.02);

		Engine.Reset();
		Add<GUIControl_Logo>();
		RunTo(1);
		Click(400, 300);
		Assert.Equal(1, When("load home"), 0.02);
	}

	[Fact]
	public void HudCountsDownAndShowsHpScoreLevelAndButtons()
	{
		DataCenter.score = 7;
		DataCenter.updateHP = 80;
		Add<GUIControl>();
		RunTo(10.5f);
		// Labels are matched by their position in drawing order, as the Labels[2] and Skip(6)
		// checks below also are.
		Assert.Equal(new[] { "clockIcon", "hpIcon", "50", "80", "0", "LEVEL 1" }, Engine.Labels);
		// Click points have y measured from the bottom, and GUI.Button turns y 30 into 570 on the
		// 600-high screen, so these clicks land near the bottom edge.
		Click(770, 30);
		Assert.True(Saw("open https://example.com/contact"));
		Click(100, 30);
		Assert.True(Saw("load Game"));

		Engine.Reset();
		Add<GUIControl>();
		Click(30, 30);
		Assert.True(Saw("load Home"));
	}

	[Fact]
	public void AllDestroyedWithTimeLeftScoresBonusesOnceAndShowsThePanel()
	{
		Add<GUIControl>();
		DataCenter.hitCounter = 31;
		RunTo(15, 0.5f); // 45 s left
		DataCenter.allDestroyed = true;
		RunTo(20, 0.5f); // the win: 44.5 s left, 15.5 s used
		Engine.Frame(0.5f); // a blink-on frame
		// 450 is the 45 seconds left times DataCenter.bonusMultiplier's initial 10, 100 is
		// levelBonus, and the hit speed of 2 is 31 hits over 15.5 seconds.
		Assert.Equal(100 + 450, DataCenter.score);
		Assert.Equal("45", Engine.Labels[2]);
		Assert.Equal(new[] { "levelCompleteTitle", "TIME BONUS: 450", "LEVEL BONUS: 100", "HIT SPEED: 2 hits/sec!", "playerTitle1" },
			Engine.Labels.Skip(6));
		Click(420, 140);
		Assert.True(Saw("open https://example.com/fans"));
		Click(520, 130);
		Assert.True(Saw("open https://example.com/contact"));
		Click(250, 130);
		Assert.True(Saw("load Game"));
	}

	[Theory]
	[InlineData(50, "playerTitle1")] // exactly 5 hits a second
	[InlineData(51, "playerTitle2")]
	[InlineData(70, "playerTitle2")] // exactly 7
	[InlineData(71, "playerTitle3")]
	public void RankTitleFollowsHitSpeedAndIsHiddenInTheBlinkOffPhase(int hits, string title)
	{
		Add<GUIControl>();
		DataCenter.hitCounter = hits;
		RunTo(9.5f, 0.5f);
		DataCenter.allDestroyed = true;
		Engine.Frame(0.5f); // the win, 10 s used; blink off
		Assert.DoesNotContain(Engine.Labels, l => l.StartsWith("playerTitle"));
		Engine.Frame(0.5f);
		Assert.Equal(new[] { title }, Engine.Labels.Where(l => l.StartsWith("playerTitle")));
	}

	[Fact]
	public void TimeUpFailsTheLevelAndAWinCannotFollow()
	{
		Add<GUIControl>();
		// 120 frames of half a second bring the clock to 60.
		RunTo(60, 0.5f);
		Assert.True(DataCenter.levelFail);
		Assert.False(DataCenter.enableBreak || DataCenter.enableCounting);
		DataCenter.allDestroyed = true;
		Engine.Frame(0.5f);
		Assert.False(DataCenter.levelComplete);
		Assert.Equal("0", Engine.Labels[2]);
		Assert.Equal(new[] { "levelFailTitle", "levelFailTitle2" }, Engine.Labels.Skip(6));
		Click(400, 250);
		Assert.True(Saw("load Game"));
	}

	[Fact]
	public void DeadBossLeavesARagdollAndABriefExplosionCollider()
	{
		DataCenter.hitFinalPt = new Vector3(1, 2, 3);
		var boss = Add<BomberBossHealth>();
		boss.transform.position = new Vector3(5, 0, 0);
		boss.transform.rotation = new Quaternion { y = 1 };
		RunTo(1);
		boss.currentHealth = 0;
		RunTo(1.1f);
		Assert.Equal(1, When("make ragdoll(Clone) at (5.00, 0.00, 0.00)"), 0.02);
		Assert.Equal(boss.transform.rotation, GameObject.Find("ragdoll(Clone)").transform.rotation);
		Assert.True(Saw("make explosionCollider(Clone) at (1.00, 2.00, 3.00)"));
		Assert.Equal(1, When("remove BomberBossHealth"), 0.02);
		// A Destroy with delay t is done at the end of the first frame starting at or after now
		// plus t, so with 1/60 s frames it may land up to a frame late, which the 0.02 tolerance
		// allows.
		Assert.Equal(1.05, When("remove explosionCollider(Clone)"), 0.02);
	}

	[Fact]
	public void BossAliveTwentySecondsReloadsTheWarSceneUnlessDestroyedFirst()
	{
		Add<BomberBossHealth>();
		RunTo(21, 0.5f);
		Assert.Equal(20, When("load War Scene Landscape HD"));

		Engine.Reset();
		Add<BomberBossHealth>().currentHealth = 0;
		// Reset cleared the log, so Saw sees only this second run's entries.
		RunTo(25, 0.5f);
		Assert.False(Saw("load War Scene Landscape HD"));
	}

	[Fact]
	public void BreakablesEnteringTheZoneCostALifeEachUntilMainMenu()
	{
		var zone = Add<LevelLost>();
		zone.OnTriggerEnter(Body("rock", "Untagged"));
		zone.OnTriggerEnter(Body("crate", "breakable"));
		Engine.Frame(1f / 60);
		// GameObject's constructor records nothing, so the only expected entry is the crate's
		// removal, and the untagged rock leaves none.
		Assert.Equal(new[] { "remove crate" }, Engine.Log.Select(e => e.what));
		Assert.Equal("Life: 9", zone.Life.text);
		for (int i = 0; i < 9; i++)
			zone.OnTriggerEnter(Body("crate", "breakable"));
		Engine.Frame(1f / 60);
		Assert.True(Saw("load MainMenu"));

		Engine.Reset();
		zone = Add<LevelLost>();
		zone.Collider = 1; // two in the same step with one life left
		zone.OnTriggerEnter(Body("crate", "breakable"));
		zone.OnTriggerEnter(Body("crate", "breakable"));
		Engine.Frame(1f / 60);
		Assert.True(Saw("load MainMenu"));
	}

	[Fact]
	public void EnemiesEnteringTheZoneCostALifeWithAlarmsUntilGameOver()
	{
		var zone = Add<LostLevel>();
		zone.transform.position = new Vector3(0, 0, 4);
		zone.OnTriggerEnter(Body("crate", "breakable"));
		zone.OnTriggerEnter(Body("enemy", "Enemy"));
		Engine.Frame(1f / 60);
		// The sounds are logged inside OnTriggerEnter, before the frame runs, and the enemy's
		// removal comes at the frame's end, which fixes this order.
		Assert.Equal(new[] { "sound Breach at (0.00, 0.00, 4.00)", "sound Radar at (0.00, 0.00, 4.00)", "remove enemy" },
			Engine.Log.Select(e => e.what));
		Assert.Equal("Life: 9", zone.Life.text);
		for (int i = 0; i < 9; i++)
			zone.OnTriggerEnter(Body("enemy", "Enemy"));
		Engine.Frame(1f / 60);
		Assert.True(Saw("load GameOver"));

		Engine.Reset();
		zone = Add<LostLevel>();
		zone.Collider = 1; // two in the same step with one life left
		zone.OnTriggerEnter(Body("enemy", "Enemy"));
		zone.OnTriggerEnter(Body("enemy", "Enemy"));
		Engine.Frame(1f / 60);
		Assert.True(Saw("load GameOver"));
	}

	[Fact]
	public void RateUsOpensTheStoreThenBringsAWaveAndLives()
	{
		// Named Lost_Level, as the example host also names it.
		var zone = Add<LostLevel>("Lost_Level");
		var rate = Add<WaveRateUs>();
		rate.ReceivedLife = 3;
		// One frame, so Awake and Start have run before RateUs is called directly.
		Engine.Frame(1);
		rate.RateUs(null);
		Assert.True(Saw("open https://play.google.com/store/apps/details?id=com.example.defender"));
		RunTo(16, 1);
		Assert.Equal(11, When("show Wave4"));
		// 13 matches the 10 lives the other zone tests start from, plus ReceivedLife's 3.
		Assert.Equal(13, zone.Collider);
		Assert.Equal(13, When("hide WaveRate"));
		Assert.Equal(15, When("remove WaveRateUs"));
	}

	[Fact]
	public void AdSlotsShowOneEveryTwoMinutes()
	{
		Add<InterstitialControl>();
		RunTo(721, 1);
		// One-second frames keep Time.time on whole seconds, so the logged times can be compared
		// exactly.
		Assert.Equal(new float[] { 120, 240, 360, 480, 600, 720 }, Enumerable.Range(1, 6).Select(i => When("show Slot" + i)));
	}

	[Fact]
	public void PopUpsShowAds1AtFiveSecondsAndAds2At160()
	{
		Add<IntertitialPop>();
		Add<IntertitialPoPup>();
		RunTo(161, 1);
		Assert.Equal(5, When("show Ads1"));
		Assert.Equal(160, When("show Ads2"));
	}

	[Fact]
	public void LoadChapter3LoadsLevel1FiveSecondsLater()
	{
		var next = Add<LoadNextLvl>();
		RunTo(2, 1);
		// Started at 2 seconds, the coroutine runs at once to its first yield, and the load is
		// expected 5 seconds later, at 7.
		next.StartCoroutine(next.LoadChapter3());
		RunTo(8, 1);
		Assert.Equal(7, When("load Level1"));
	}

	[Fact]
	public void FloaterSinksForASecondThenRises()
	{
		var floater = Add<f>();
		RunTo(1);
		Assert.Equal(-2, floater.transform.position.y, 0.1);
		RunTo(2);
		Assert.Equal(0, floater.transform.position.y, 0.1);
		RunTo(3);
		Assert.Equal(-2, floater.transform.position.y, 0.1);
	}

	[Fact]
	public void TapJumpsThenRunsAndIgnoresClicksWithinASecond()
	{
		// Camera.main finds this object by its MainCamera tag, and the hero gets a 0.5 s jump clip
		// and a Rigidbody as the example host gives it.
		new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
		var hero = Add<tapjump>();
		hero.gameObject.AddComponent<Animation>().clipLengths["jump"] = 0.5f;
		hero.gameObject.AddComponent<Rigidbody>();
		Engine.Frame(1f / 60);
		Click(400, 300); // at 1/60 s, a frame with no fixed step
		RunTo(0.5f);
		Assert.Equal(new[] { "force (0.00, 25000.00, 0.00) on tapjump", "animation jump on tapjump" }, Engine.Log.Select(e => e.what));
		RunTo(0.6f);
		Assert.Equal(0.53, When("animation run on tapjump"), 0.02); // once the jump has played
		RunTo(0.9f);
		Click(400, 300);
		// Three entries, force, jump and run: the click at 0.9 s, less than a second after the
		// first jump, adds nothing.
		Assert.Equal(3, Engine.Log.Count);
		RunTo(1.1f);
		Click(400, 300);
		// By 1.1 s more than a second has passed, so this click brings a second force.
		Assert.Equal(2, Engine.Log.Count(e => e.what.StartsWith("force")));
	}
}
