/*
 * Builds every level as a tree of live objects in code and registers one builder per level name in
 * Engine.levels. Engine.Load runs a builder with waking held off and wakes the finished scene
 * afterwards, so every object that scripts look up by name, tag or field exists before any Awake
 * runs. Battle puts the game and tutorial scenes together from small helpers: Obj creates a named
 * object under a parent at local coordinates, and Add attaches a component. Text, Sprite, Button
 * and Part add tags, colliders and renderers on top of Obj. Subtrees passed to Prefab leave the
 * scene and serve only as templates that the scripts clone: the arrow, the hunter, the towers, the
 * rain, the banner, the gold and the enemy kinds.
 */
using System;
using UnityEngine;

// The host's part of the Unity scenes: each level built in code from the scripts in src/, with the objects, names,
// tags, components, field values and prefabs that those scripts look up. Art is blank.
public static class Scenes
{
	/// <summary>
	/// EnemyKind and Respawn index this array. Indices 0 to 2 share the name HUMAN but get
	/// different stats, and index 11 is the only kind marked lord, so its length sets how many
	/// kinds Respawn builds.
	/// </summary>
	static readonly string[] kinds = { "HUMAN", "HUMAN", "HUMAN", "LIZARD", "ZOMBIE", "SKELET", "DEMON", "EPIC DEMON", "ELDER", "GHOST", "DEATH", "LORD" };
	static readonly string[] buttons = { "b_pause", "b_camera", "b_hunter", "b_guard", "b_cannon", "b_ability", "b_play", "b_menu" };
	/// <summary>
	/// Row i holds the Russian and English text of tutorial cloud i, and Tutorial reads exactly 8
	/// rows.
	/// </summary>
	static readonly string[,] clouds = {
		{ "Стреляй в мишень: тяни правый стик", "Shoot the target: drag the right stick" },
		{ "Левый стик - бег, касание правого - прыжок", "Left stick to run, tap the right stick to jump" },
		{ "Нажми дождь стрел", "Press the arrow rain" },
		{ "+100 золота! Ещё раз дождь стрел", "+100 gold! The arrow rain once more" },
		{ "Готово! В бой", "Well done! To the battle" },
		{ "Дождь стрел", "Arrow rain" },
		{ "Золото", "Gold" },
		{ "Мишень", "Target" } };

	public static void Register()
	{
		// Game and Tutorial share one builder; the flag freezes the hero, adds the tutorial steps
		// and rain script, and leaves out the enemy respawner.
		Engine.levels["Game"] = () => Battle(false);
		Engine.levels["Tutorial"] = () => Battle(true);
		// The menu's system object: the walking humans report themselves to "_GameSystem", as in the battle.
		Engine.levels["MainMenu"] = () => Add<RespMenu>(Obj("_GameSystem", null, -60, 0)).human = EnemyKind(0);
	}

	static void Battle(bool tutorial)
	{
		// The tag lets Camera.main find this object, and the camera's z of -23 is where screen
		// rays start.
		var cam = Obj("Main Camera", null, 20, 9.5f, -23);
		cam.tag = "MainCamera";
		Add<Camera>(cam);
		var joyBase = Obj("JoystickBase2");
		var stick = Obj("Stick2", joyBase);
		// The base starts inactive until Player.Aim shows it. Player finds Stick2 by scanning
		// Engine.objects rather than GameObject.Find, which skips inactive objects.
		joyBase.active = false;
		Add<RectTransform>(Obj("JoystickLeft"));
		Add<RectTransform>(Obj("JoystickRight"));
		// Ten markers under the camera at x -4 to 5, parked at y 900, out of view.
		for (int i = 1; i <= 10; i++) Obj("Arrow" + i, cam, i - 5, 900, 10);

		// A single arrow template is shared by both heroes, the hunter and the guard tower.
		var arrow = Prefab(ArrowBody("arrow", null, 0));
		var hero = Hero(arrow, joyBase, stick);
		hero.GetComponent<Controllers>().stopMove = tutorial;
		// The spare hero stays inactive and goes to CameraMovement; an inactive object is not
		// woken, so its scripts wait until it is activated.
		var newhero = Hero(arrow, joyBase, stick);
		newhero.active = false;
		Add<CameraMovement>(cam).newhero = newhero;

		Text("t_gold", cam, -14, 8, "0");
		Text("t_levelcurrent", cam, 0, 8);
		Text("t_cam", cam, -10, -9.5f);
		Text("text_afterdead", cam, 990, 4, "LAST LIFE");
		var gui = Obj("GUI_Buttons", cam, 0, 0, 10);
		for (int i = 0; i < buttons.Length; i++)
			Button(buttons[i], gui, i < 6 ? -15 + 5 * i : -100, i < 6 ? -7 : 4 * i - 24);
		// This must come after the button loop, since Find only sees b_ability once it exists and
		// is active.
		Text("t_ability_cd", GameObject.Find("b_ability"), 0, 100);
		// The revive button is a child of the YOU DIED text, which sits at x 990, off screen.
		Button("b_revive", Text("death_bg", cam, 990, 0, "YOU DIED"), 0, -4);
		Obj("Revive", cam, 0, -9.5f);

		var system = Obj("_GameSystem");
		var game = Add<SystemGame>(system);
		Add<AudioSource>(system);
		game.hunter = Hunter(arrow);
		game.guard = Tower("guard", arrow, 25, 2);
		var ball = Obj("cannonball");
		Add<Rigidbody>(ball);
		var blast = Add<SphereCollider>(ball);
		// The blast sphere of radius 4 starts disabled, so it overlaps nothing until a script
		// enables it.
		blast.enabled = false;
		blast.radius = 4;
		Add<OnCannonBoom>(ball).boomEffect = Prefab(Obj("boom"));
		// The cannon fires the cannonball template for 60 damage at attack speed 4, against the
		// guard's 25 and 2.
		game.cannon = Tower("cannon", Prefab(ball), 60, 4);
		game.cannon.GetComponent<TowerArcher>().cannon = true;

		Text("DmgText", null, 0, -100);
		foreach (var sound in new[] { "arrow_fly", "arrow_hit", "cannon_shot", "explosing", "enemy_death" }) Add<AudioSource>(Obj(sound));
		var ability = Add<Ability>(Obj("Ability"));
		// Abilities and cooldowns are parallel arrays: ability 0, the arrow rain, has cooldown 10.
		ability.abilities = new[] { Rain(tutorial) };
		ability.abilitiesCooldown = new float[] { 10 };
		Add<RewardedAd>(Obj("ADS"));
		if (tutorial) Tutorial(cam);
		else Respawn();
	}

	static GameObject Hero(GameObject arrow, GameObject joyBase, GameObject stick)
	{
		var hero = Obj("Hero", null, 30, 0);
		var c = Add<Controllers>(hero);
		// Without gravity the hero only moves through its velocity or position; the box is 1 wide
		// and 2 high.
		Add<Rigidbody>(hero).useGravity = false;
		Add<BoxCollider>(hero).size = new Vector3(1, 2, 1);
		c.Speed = 15;
		c.w_arrow = arrow;
		c.joyRight = joyBase;
		c.joyRight2 = stick;
		c.character = Obj("character", hero);
		Add<Animator>(c.character);
		c.head = Obj("head", c.character, 0, 3);
		c.hand = Obj("hand", c.character, 0, 2.5f);
		c.hands = Obj("hands", c.hand);
		var bow = Obj("bow", c.hand);
		Add<SpriteRenderer>(bow);
		Add<OnCharacterWeapon>(bow).bows = Sprites(10);
		// The ray and reload objects are parked at y 900, out of view.
		c.RayArrow = Obj("RayArrow", hero, 0, 900);
		c.HeroName = Text("HeroName", hero, -2, 7, "HERO");
		c.Indicator = Obj("Indicator", Obj("Reload", hero, 0, 900));
		return hero;
	}

	static GameObject Hunter(GameObject arrow)
	{
		var hunter = Obj("hunter");
		var b = Add<BotFriend>(hunter);
		Add<Rigidbody>(hunter);
		b.Speed = 6;
		b.dmg = 30;
		b.AtkSpeed = 1.5f;
		b.w_arrow = arrow;
		b.HeroName = Text("HeroName", hunter, 0, 5, "HUNTER");
		b.character = Obj("character", hunter);
		Add<Animator>(b.character);
		// Prefab also takes the hunter's HeroName and character children out of the scene.
		return Prefab(hunter);
	}

	static GameObject Tower(string name, GameObject shot, float dmg, float atkSpeed)
	{
		var tower = Obj(name);
		var t = Add<TowerArcher>(tower);
		t.w_arrow = shot;
		t.dmg = dmg;
		t.AtkSpeed = atkSpeed;
		return Prefab(tower);
	}

	// An arrow: a rigidbody without gravity, a box, and the sprite child that Arrow.Start takes.
	static GameObject ArrowBody(string name, GameObject parent, float x)
	{
		var a = Obj(name, parent, x, 8);
		Add<Rigidbody>(a).useGravity = false;
		Add<BoxCollider>(a);
		Add<SpriteRenderer>(Obj("sprite", a));
		return a;
	}

	static GameObject Rain(bool tutorial)
	{
		var rain = Obj("ArrowRain");
		for (int i = 0; i < 10; i++)
		{
			// Ten rain arrows, 4 apart from x -40 to -4, each turned 250 degrees about z.
			var a = ArrowBody("rain_arrow", rain, -40 + 4 * i);
			a.transform.eulerAngles = new Vector3(0, 0, 250);
			Add<Arrow>(a).ArrowPad = true;
		}
		Add<ArrowPadAbilka>(Text("t_rain", rain, 0, 0, "ARROW RAIN"));
		if (tutorial) Add<ArrowMassTutorial>(rain);
		return Prefab(rain);
	}

	static void Respawn()
	{
		var respawn = Add<MainGameRespawn>(Obj("MainGameRespawn", null, -60, 0));
		Obj("Enemys");
		// Enemy[i] is kind i, so respawn indices match the kinds array.
		respawn.Enemy = new GameObject[kinds.Length];
		for (int i = 0; i < kinds.Length; i++) respawn.Enemy[i] = EnemyKind(i);
		var banner = Text("text_newlevel", null, 0, 0);
		Add<text_newlevel>(banner).speed = 20;
		// A second text offset by 0.1, -0.1 under the banner.
		Text("bg_text_level", banner, 0.1f, -0.1f);
		respawn.EffTextLevel = Prefab(banner);
		var gold = Obj("FlyingGold");
		var coin = Obj("coin", Obj("gold", gold));
		// The coin carries the same Enemy tag as the enemy part colliders and has a 2 by 2 box.
		coin.tag = "Enemy";
		Add<BoxCollider>(coin).size = new Vector3(2, 2, 1);
		var f = Add<FlyingGold>(coin);
		f.gold = 50;
		f.gold_effect = Prefab(Obj("gold_effect"));
		respawn.flyingGold = Prefab(gold);
	}

	static void Tutorial(GameObject cam)
	{
		var steps = Add<TutorialMain>(Obj("TutorialSteps"));
		steps.clouds = new GameObject[8];
		for (int i = 0; i < 8; i++)
		{
			// Clouds sit under the camera at local (0, 4, 10).
			var t = Add<Translate>(Text("cloud" + i, cam, 0, 4));
			t.Rus = clouds[i, 0];
			t.Eng = clouds[i, 1];
			steps.clouds[i] = t.gameObject;
		}
		// Instantiate's own Wake does nothing while the level is being built; Engine.Load wakes
		// this target along with the rest of the scene afterwards.
		var target = UnityEngine.Object.Instantiate(EnemyKind(0), new Vector3(18, 0, 0), new Quaternion());
		target.GetComponent<Enemy>().stopMove = true;
		steps.keys = new[] { target };
	}

	// An enemy kind: Enemy and EnemySprite on the root, the Animator on "Character", and the colliders tagged
	// "Enemy" that Arrow finds the enemy through: "body" and "head" under Character, "face" under "head".
	static GameObject EnemyKind(int i)
	{
		var root = Obj(kinds[i]);
		var e = Add<Enemy>(root);
		// With i from 0 to 11, hp runs from 30 to 250 and gold from 10 to 65; speed is 3 for all
		// kinds.
		e.hp = 30 + 20 * i;
		e.speed = 3;
		e.gold = 10 + 5 * i;
		e.lord = i == 11;
		// Each kind builds its own gold particle template.
		e.gold_particle = Prefab(Obj("gold_particle"));
		var ch = Obj("Character", root);
		Add<Animator>(ch);
		var s = Add<EnemySprite>(root);
		s.body = Part(root, "body", ch, 0, 1.5f, new Vector3(1.2f, 2, 1));
		s.head = Part(root, "head", ch, 0, 3, new Vector3(1, 1, 1));
		// The face hangs under the head, 0.9 forward, with a smaller 0.6 box.
		Part(root, "face", s.head, 0.9f, 0, new Vector3(0.6f, 0.6f, 1));
		s.hat = Sprite("hat", s.head, 0, 0.7f);
		s.weapon = Sprite("weapon", ch, 0.8f, 1.5f);
		s.hand1 = Sprite("hand1", ch, 0.5f, 1.5f);
		s.hand2 = Sprite("hand2", ch, -0.5f, 1.5f);
		s.foot1 = Sprite("foot1", ch, 0.3f, 0.2f);
		s.foot2 = Sprite("foot2", ch, -0.3f, 0.2f);
		s.HatSprite = Sprites(2);
		s.HeadSprite = Sprites(2);
		s.BodySprite = Sprites(2);
		s.WeaponSprite = Sprites(2);
		s.HandSprite = Sprites(1);
		s.FootSprite = Sprites(1);
		s.Shields = new[] { Prefab(Sprite("shield", null, 0, 0)) };
		return Prefab(root);
	}

	static GameObject Part(GameObject root, string name, GameObject parent, float x, float y, Vector3 size)
	{
		var p = Sprite(name, parent, x, y);
		p.tag = "Enemy";
		Add<BoxCollider>(p).size = size;
		// mainEn points at the kind's root; when a kind is cloned, Engine's remap points it at the
		// clone's root.
		Add<OffColliderEnemy>(p).mainEn = root;
		return p;
	}

	static GameObject Button(string name, GameObject parent, float x, float y)
	{
		var b = Obj(name, parent, x, y);
		b.tag = "Button";
		Add<BoxCollider>(b).size = new Vector3(3, 3, 1);
		Add<ScaleZButton>(b);
		return b;
	}

	static GameObject Text(string name, GameObject parent, float x, float y, string text = "")
	{
		// A text under any parent is lifted 10 in z; a text with no parent sits at z 0.
		var t = Obj(name, parent, x, y, parent ? 10 : 0);
		Add<TextMesh>(t).text = text;
		Add<Renderer>(t);
		Add<OnTextLayer>(t).SortingOrder = 5;
		return t;
	}

	static GameObject Sprite(string name, GameObject parent, float x, float y)
	{
		var s = Obj(name, parent, x, y);
		Add<SpriteRenderer>(s);
		return s;
	}

	static Sprite[] Sprites(int n)
	{
		var sprites = new Sprite[n];
		// Blank sprites: only the array lengths matter here.
		for (int i = 0; i < n; i++) sprites[i] = new Sprite();
		return sprites;
	}

	static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0)
	{
		var go = new GameObject(name);
		// The parent is set first because the parent setter keeps the world position. Setting
		// localPosition afterwards makes x, y, z relative to the parent; in the other order they
		// would end up as world coordinates.
		if (parent) go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	/// <summary>
	/// AddComponent calls Engine.Wake, which does nothing during a level build, so Awake waits
	/// until Load finishes.
	/// </summary>
	static T Add<T>(GameObject go) where T : Component { return (T)go.AddComponent(typeof(T)); }
	static GameObject Prefab(GameObject go) { return Engine.Prefab(go); }
}
