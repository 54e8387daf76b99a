/*
 * Drives the example levels through the same Player calls as the typed commands and checks the
 * results by object name, TextMesh text, position, sound play count and PlayerPrefs. Every test
 * begins with Play.Start, which clears saved prefs, seeds the random numbers, resets the time
 * scale, loads the level, lets go of both sticks and plays one frame. After that, the test makes
 * calls and asserts. The loaded scene, Engine.objects, the stick axes, Time.timeScale and the
 * prefs file are all static and shared, so parallel runs are turned off and each test relies on
 * Start to undo what the previous one left.
 */
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The levels of example/, played through the start's calls (Player), one at a time: the scene is shared.
public static class Play
{
	/// <summary>
	/// Runs once, before the first use of any Play member, so the levels are registered before any
	/// Load.
	/// </summary>
	static Play() { Scenes.Register(); }

	public static void Start(string level, params string[] prefs)
	{
		// Removes the prefs file so that saved gold, records or zoom from an earlier test don't
		// carry over. Each pref is then given as "name=int": "bow=10" becomes SetInt("bow", 10),
		// and an entry without '=' throws IndexOutOfRangeException.
		File.Delete("PlayerPrefs.txt");
		foreach (var p in prefs) PlayerPrefs.SetInt(p.Split('=')[0], int.Parse(p.Split('=')[1]));
		// A fixed seed makes the random draws repeat from run to run, which the exact spawn
		// timings and positions asserted below depend on.
		UnityEngine.Random.InitState(7);
		// A test that paused or died leaves the time scale at 0, and this resets it.
		Time.timeScale = 1;
		Player.Load(level);
		// CnInputManager keeps its axes in a static dictionary. Without these two calls, a stick
		// held at the end of the last test would still be held, and the one frame afterwards lets
		// the scripts see the cleared input.
		Player.Move(0);
		Player.Release();
		Player.Wait(Player.Frame);
	}

	public static GameObject Find(string name) { return GameObject.Find(name); }
	public static string Text(string name) { return Find(name).GetComponent<TextMesh>().text; }
	public static Vector3 At(string name) { return Find(name).transform.position; }
	/// <summary>
	/// Unlike Find, this returns every active object with the name.
	/// </summary>
	public static GameObject[] All(string name) { return Engine.objects.Where(g => g.name == name && g.activeInHierarchy).ToArray(); }
	public static Controllers Hero() { return Find("Hero").GetComponent<Controllers>(); }
	public static int Plays(string sound) { return Find(sound).GetComponent<AudioSource>().plays; }

	// Waits up to the given seconds for an object of that name.
	public static GameObject Await(string name, float seconds)
	{
		// Polls once per second of play, so a test can run up to a second past the object's
		// appearance. With 90 it waits at most 90 seconds and then returns whatever Find gives.
		for (; seconds > 0 && !Find(name); seconds -= 1) Player.Wait(1);
		return Find(name);
	}

	// The hero's arrow, loosed as Controllers looses it, where it touches only what is at (x, y): the damage number.
	public static TextMesh Shot(float x, float y)
	{
		// Clones the hero's arrow at (x, y) and gives it the Arrow script with 100 damage. The hit
		// zone there then scales that damage, and the Rules test expects 31, 61 or 100. One frame
		// lets it hit, and the newest active DmgText is returned.
		var arrow = Object.Instantiate(Hero().w_arrow, new Vector3(x, y, 0), new Quaternion());
		arrow.AddComponent(typeof(Arrow));
		arrow.BroadcastMessage("SetDmg", 100f);
		Player.Wait(Player.Frame);
		return All("DmgText(Clone)").Last().GetComponent<TextMesh>();
	}

	public static void Kill(GameObject enemy)
	{
		// 1000 damage is far above the hp of the enemies shown here, and the frame after lets the
		// death handling run: renaming, gold, sound.
		enemy.BroadcastMessage("Hitted", 1000f);
		Player.Wait(Player.Frame);
	}
}

public class Jobs
{
	[Fact]
	public void BattleStartsWithTheSavedBonusGold()
	{
		Play.Start("Game", "start150=1", "watch100=1");
		Assert.Equal("250", Play.Text("t_gold"));
		Assert.Equal(1, PlayerPrefs.GetInt("revive"));
	}

	[Fact]
	public void LeftStickMovesAndTurnsTheHeroWithinTheField()
	{
		Play.Start("Game");
		Play.Hero().godMode = true;
		Player.Move(1);
		Player.Wait(1);
		Assert.Equal(38, Play.At("Hero").x);
		Assert.True(Play.Hero().character.GetComponent<Animator>().parameters["Run"]);
		Player.Move(-1);
		Player.Wait(0.5f);
		Assert.Equal(-1, Play.Hero().character.transform.localScale.x);
		Player.Wait(13);
		Assert.Equal(-140, Play.At("Hero").x);
	}

	[Fact]
	public void TapOnTheRightStickJumpsAndGravityLands()
	{
		Play.Start("Game");
		Player.Jump();
		Player.Wait(0.5f);
		Assert.True(Play.At("Hero").y > 3);
		Player.Wait(3);
		Assert.Equal(0, Play.At("Hero").y);
	}

	[Fact]
	public void DrawingShowsThePowerAndReleaseLoosesTheArrowAfterTheReload()
	{
		Play.Start("Game");
		Player.Wait(1.1f);
		Player.Aim(150, -100);
		Player.Wait(0.5f);
		Assert.Equal(Play.Find("hands").transform, Play.Find("arrow(Clone)").transform.parent);
		Assert.Equal(0, Play.Find("Arrow6").transform.localPosition.y);
		Assert.Equal(900, Play.Find("Arrow7").transform.localPosition.y);
		// Aim(150, -100) sets Horizontal2 to 1 and Vertical2 to -1, since 1.5 is clamped to 1 and
		// -1 stays -1.
		Assert.Equal(146, Mathf.Round(Play.Find("hand").transform.eulerAngles.z));
		Player.Release();
		Player.Wait(0.5f);
		Vector3 flying = Play.At("arrow(Clone)");
		Assert.True(flying.x < 28 && flying.y > 3);
		Assert.Equal(0, Play.Find("Reload").transform.localPosition.y);
		// Aiming again 0.2 s after the release gives no second arrow, because the reload has not
		// passed, so only the flying one exists.
		Player.Aim(150, -100);
		Player.Wait(0.2f);
		Assert.Single(Play.All("arrow(Clone)"));
	}

	[Fact]
	public void AnArrowInTheFaceDealsFullDamageInYellowOnce()
	{
		Play.Start("Tutorial");
		Player.Wait(1.1f);
		// Gives axes of 1 and -0.5, a drag that sends the arrow into the target's face in the
		// tutorial.
		Player.Aim(200, -50);
		Player.Wait(0.1f);
		Player.Release();
		Player.Wait(0.8f);
		var number = Play.Find("DmgText(Clone)").GetComponent<TextMesh>();
		Assert.Equal("24", number.text);
		Assert.Equal((1f, 1f, 0f), (number.color.r, number.color.g, number.color.b));
		Assert.Equal("face", Play.Find("arrow(Clone)").transform.parent.name);
		// The Arrow script is gone once the arrow sticks, which is why the hit counts once and
		// arrow_hit plays once.
		Assert.Null(Play.Find("arrow(Clone)").GetComponent<Arrow>());
		Assert.Equal(1, Play.Plays("arrow_hit"));
		Player.Wait(1);
		Assert.Null(Play.Find("DmgText(Clone)"));
	}

	[Fact]
	public void EnemiesWalkStopWhenHitAndDieForGold()
	{
		Play.Start("Game");
		Player.Wait(0.5f);
		var enemy = Play.Find("HUMAN(Clone)");
		Assert.Equal(Play.Find("Enemys").transform, enemy.transform.parent);
		// A 1-point hit doesn't kill but stops the walk, and the enemy moves on again within 0.7
		// s.
		enemy.BroadcastMessage("Hitted", 1f);
		float x = enemy.transform.position.x;
		Player.Wait(0.2f);
		Assert.Equal(x, enemy.transform.position.x);
		Player.Wait(0.5f);
		Assert.True(enemy.transform.position.x > x);
		Play.Kill(enemy);
		Assert.Equal("dead", enemy.name);
		Assert.Equal("10", Play.Text("t_gold"));
		Assert.Equal(10, PlayerPrefs.GetInt("gold"));
		Assert.Equal(1, Play.Plays("enemy_death"));
		Assert.Equal("Player", enemy.GetComponent<EnemySprite>().body.tag);
		Player.Wait(3.1f);
		Assert.True(enemy == null);
	}

	[Fact]
	public void LevelsAdvanceWithTheirBannerAndAFlyingGoldCrosses()
	{
		Play.Start("Game");
		Play.Hero().godMode = true;
		Player.Wait(23.5f);
		Assert.Equal("HUMAN LEVEL 2", Play.Text("t_levelcurrent"));
		Assert.Equal(2, PlayerPrefs.GetInt("record"));
		var banner = Play.All("text_newlevel(Clone)").Last();
		Assert.Equal("HUMAN LEVEL 2", banner.GetComponent<TextMesh>().text);
		Assert.InRange(banner.transform.localPosition.x, -1, 0);
		Player.Wait(3);
		Assert.True(banner.transform.localPosition.x >= 15);
		Assert.NotNull(Play.Await("FlyingGold(Clone)", 90));
	}

	[Fact]
	public void AnArrowThatHitsTheFlyingGoldGivesItsGold()
	{
		Play.Start("Game");
		Play.Hero().godMode = true;
		var gold = Play.Await("FlyingGold(Clone)", 90);
		Player.Wait(1);
		Vector3 coin = Play.At("coin");
		Assert.True(coin.y > 15 && coin.x > -60);
		Play.Shot(coin.x, coin.y);
		Assert.True(gold == null);
		Assert.Equal("50", Play.Text("t_gold"));
		Assert.Equal(50, PlayerPrefs.GetInt("gold"));
	}

	[Fact]
	public void GoldBuysHelpersWhereSystemGamePutsThemAndTooLittleBuysNothing()
	{
		Play.Start("Game");
		// With the starting 0 gold, the hunter is not bought.
		Player.Tap("b_hunter");
		Assert.Null(Play.Find("hunter(Clone)"));
		Play.Start("Game", "start150=1", "watch100=1");
		Player.Tap("b_guard");
		Vector3 guard = Play.At("guard(Clone)");
		// The prefs give 250 gold, which the guard and hunter use up to 0, so the cannon after
		// them is refused.
		Assert.True(guard.x >= 38.1f && guard.x <= 45.1f && guard.y == 13);
		Player.Tap("b_hunter");
		Assert.Equal(new Vector3(41, 0, 0), Play.At("hunter(Clone)"));
		Assert.Equal("0", Play.Text("t_gold"));
		Player.Tap("b_cannon");
		Assert.Null(Play.Find("cannon(Clone)"));
	}

	[Fact]
	public void TheHunterShootsTheFirstEnemy()
	{
		Play.Start("Game", "start150=1");
		Player.Wait(5);
		Player.Tap("b_hunter");
		Player.Wait(3);
		Assert.NotEmpty(Play.All("arrow(Clone)"));
		Assert.True(Play.Plays("arrow_fly") > 0);
	}

	[Fact]
	public void TheCannonballExplodesAmongTheEnemies()
	{
		Play.Start("Game", "start150=1", "watch100=1");
		Player.Wait(10);
		Player.Tap("b_cannon");
		var boom = Play.Await("boom(Clone)", 8);
		Assert.True(boom.transform.position.x < Play.At("cannon(Clone)").x - 10);
		Assert.True(Play.Plays("explosing") > 0);
	}

	[Fact]
	public void TheArrowRainFallsThenTheButtonWaitsForItsCooldown()
	{
		Play.Start("Game");
		Player.Wait(20);
		Assert.True(Player.Tap("b_ability"));
		Assert.NotNull(Play.Find("ArrowRain(Clone)"));
		Player.Wait(1);
		Assert.Equal("9", Play.Text("t_ability_cd"));
		// Tap returns false only when no active b_ability is found, so the button is inactive
		// during the cooldown.
		Assert.False(Player.Tap("b_ability"));
		Assert.NotEmpty(Play.All("DmgText(Clone)"));
		Player.Wait(9.5f);
		Assert.NotNull(Play.Find("b_ability"));
		Assert.Equal(100, Play.Find("t_ability_cd").transform.localPosition.y);
	}

	[Fact]
	public void PauseStopsTimeAndPlayBringsItBack()
	{
		Play.Start("Game");
		Player.Tap("b_pause");
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(100, Play.Find("GUI_Buttons").transform.localPosition.x);
		float x = Play.At("HUMAN(Clone)").x;
		// Wait still plays frames at 0 time scale, but the scripts see no time pass, so the enemy
		// stays put.
		Player.Wait(1);
		Assert.Equal(x, Play.At("HUMAN(Clone)").x);
		Player.Tap("b_play");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(0, Play.Find("GUI_Buttons").transform.localPosition.x);
	}

	[Fact]
	public void TheCameraFollowsTheHeroAndCyclesItsZoom()
	{
		Play.Start("Game");
		Player.Move(-1);
		Player.Wait(4);
		Assert.True(Play.At("Main Camera").x < 20);
		Assert.Equal("X2", Play.Text("t_cam"));
		// Each tap steps the zoom from X2 to X1, X3 and back to X2, moving the camera's z. The
		// last step saves zoom 2.
		foreach (var (text, z) in new[] { ("X1", -26), ("X3", -18), ("X2", -23) })
		{
			Player.Tap("b_camera");
			Assert.Equal(text, Play.Text("t_cam"));
			Assert.Equal(z, Play.At("Main Camera").z);
		}
		Assert.Equal(2, PlayerPrefs.GetInt("zoom"));
	}

	[Fact]
	public void AnEnemyKillsTheHeroAndTheAdRevivesHimOnTheSameLevel()
	{
		Play.Start("Game");
		// Without godMode, 40 seconds is long enough for an enemy to reach and kill the hero,
		// which pauses the game behind death_bg.
		Player.Wait(40);
		Assert.Null(Play.Find("Hero"));
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(0, Play.Find("death_bg").transform.localPosition.x);
		string level = Play.Text("t_levelcurrent");
		Player.Tap("b_revive");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(level, Play.Text("t_levelcurrent"));
		Assert.Empty(Play.All("HUMAN(Clone)"));
		Player.Wait(1);
		Assert.Equal(new Vector3(30, 0, 0), Play.At("Hero"));
		Assert.Equal(990, Play.Find("death_bg").transform.localPosition.x);
	}

	[Fact]
	public void TheMenuButtonOpensTheMenuWhereHumansWalk()
	{
		Play.Start("Game");
		Player.Tap("b_menu");
		Assert.Equal("MainMenu", Application.loadedLevelName);
		var human = Play.Await("HUMAN(Clone)", 3);
		Player.Wait(2);
		Assert.Equal(2, Play.All("HUMAN(Clone)").Length);
		Player.Wait(24);
		Assert.True(human == null);
	}

	[Fact]
	public void TheTutorialStepsThroughTargetMoveJumpAndRainToTheMenu()
	{
		Play.Start("Tutorial");
		var target = Play.Find("HUMAN(Clone)");
		// Shoots up to six times and stops early as soon as the target object is gone. Aim(200,
		// -40) gives axes of 1 and -0.4.
		for (int i = 0; i < 6 && target; i++)
		{
			Player.Aim(200, -40);
			Player.Wait(1.1f);
			Player.Release();
			Player.Wait(1);
		}
		Player.Wait(3);
		Assert.NotNull(Play.Find("cloud1"));
		Assert.Null(Play.Find("cloud0"));
		Player.Move(-1);
		Player.Wait(2);
		Assert.Equal(15, Play.At("Hero").x);
		Player.Jump();
		Player.Wait(1);
		Assert.NotNull(Play.Find("cloud2"));
		Player.Tap("b_ability");
		Player.Wait(3.5f);
		Assert.NotNull(Play.Find("cloud3"));
		Assert.Equal("110", Play.Text("t_gold"));
		Player.Wait(7);
		Player.Tap("b_ability");
		Player.Wait(5.5f);
		Assert.NotNull(Play.Find("cloud4"));
		Player.Wait(10);
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void ButtonsPulseAndShrinkWhenPressedAndTextsFollowTheLanguage()
	{
		// The Russian culture is set only around Start, so the level's texts are picked in
		// Russian. It is restored at once so that later tests run in the usual culture.
		var culture = CultureInfo.CurrentCulture;
		CultureInfo.CurrentCulture = new CultureInfo("ru-RU");
		Play.Start("Tutorial");
		CultureInfo.CurrentCulture = culture;
		Assert.Equal("Стреляй в мишень: тяни правый стик", Play.Text("cloud0"));
		Assert.Equal(5, Play.Find("t_gold").GetComponent<Renderer>().sortingOrder);
		var button = Play.Find("b_pause").transform;
		float size = button.localScale.x;
		Player.Wait(2);
		Assert.NotEqual(size, button.localScale.x);
		// The idle pulse keeps the scale within 6 % of 1.
		Assert.InRange(button.localScale.x, 0.94f, 1.06f);
		Player.Tap("b_pause");
		size = button.localScale.x;
		Player.Wait(Player.Frame);
		// One frame after a press, the button is at 0.85 of its size, compared to 3 decimals.
		Assert.Equal(size * 0.85f, button.localScale.x, 3);
	}
}

public class Rules
{
	[Fact]
	public void DamageFollowsTheHitZoneWithItsColour()
	{
		Play.Start("Tutorial");
		// With 1000 hp, the three shots don't kill, and 808 must be left after 31, 61 and 100.
		Play.Find("HUMAN(Clone)").GetComponent<Enemy>().hp = 1000;
		// 100 * 0.3f and 100 * 0.6f round up in floats, as in the game.
		foreach (var (x, y, text, r, g, b) in new[] { (18f, 0.5f, "31", 1, 1, 1), (17.5f, 3.5f, "61", 0, 1, 1), (19.6f, 3f, "100", 1, 1, 0) })
		{
			var number = Play.Shot(x, y);
			Assert.Equal(text, number.text);
			// Each colour channel is cut to an int, so white, cyan and yellow are compared as 0s
			// and 1s.
			Assert.Equal((r, g, b), ((int)number.color.r, (int)number.color.g, (int)number.color.b));
		}
		Assert.Equal(1000 - 31 - 61 - 100, Play.Find("HUMAN(Clone)").GetComponent<Enemy>().hp);
	}

	[Theory]
	[InlineData(0, 0, 30, 1, 0)]
	[InlineData(10, 10, 72, 0.4f, 9)]
	public void SavedBowAndArrowLevelsSetDamageReloadAndBow(int bow, int arrow, float dmg, float atkSpeed, int sprite)
	{
		Play.Start("Game", "bow=" + bow, "arrow=" + arrow);
		Assert.Equal(dmg, Play.Hero().dmg);
		Assert.Equal(atkSpeed, Play.Hero().AtkSpeed);
		// Assert.Same checks that the renderer holds the very sprite at that index of the bow's
		// list.
		Assert.Same(Play.Find("bow").GetComponent<OnCharacterWeapon>().bows[sprite], Play.Find("bow").GetComponent<SpriteRenderer>().sprite);
	}

	[Fact]
	public void TheLevelTableChangesTheEnemyKindAndHoldsItsLastLevel()
	{
		Play.Start("Game");
		Play.Hero().godMode = true;
		var respawn = Play.Find("MainGameRespawn");
		// Each NewLevelParam message moves one level on without waiting, so five take level 1 to
		// level 6, whose kind is LIZARD.
		for (int level = 2; level <= 6; level++) respawn.SendMessage("NewLevelParam");
		Assert.Equal("LIZARD LEVEL 6", Play.Text("t_levelcurrent"));
		Assert.NotNull(Play.Await("LIZARD(Clone)", 5));
		for (int level = 7; level <= 45; level++) respawn.SendMessage("NewLevelParam");
		// Twenty-five seconds lets a LORD spawn at level 45 so its lord flag can be read.
		Player.Wait(25);
		Assert.Equal("LORD LEVEL 45", Play.Text("t_levelcurrent"));
		Assert.True(Play.Find("LORD(Clone)").GetComponent<Enemy>().lord);
	}

	[Fact]
	public void CheckFirstKeepsTheLivingEnemyNearestTheTower()
	{
		Play.Start("Game");
		Player.Wait(7);
		// Sorted by descending x, so the first entry is the enemy furthest right, which FirstGo
		// must match. After it is killed, 0.6 s lets SystemGame move on to the next one.
		var enemies = Play.All("HUMAN(Clone)").OrderByDescending(e => e.transform.position.x).ToArray();
		Assert.True(enemies.Length >= 2);
		var system = Play.Find("_GameSystem").GetComponent<SystemGame>();
		Assert.Same(enemies[0], system.FirstGo);
		Play.Kill(enemies[0]);
		Player.Wait(0.6f);
		Assert.Same(enemies[1], system.FirstGo);
	}
}
