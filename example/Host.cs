// The host's part, which Unity plays for the game: builds the scenes in code (Unity reads them from scene files),
// steps the frames, turns typed commands into clicks and keys, and prints the screen.
using System;
using System.Globalization;
using System.Text;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static class Host {
	static void Main() {
		// The invariant culture makes the "0.00" formats in Screen and the float parse in "wait"
		// use a dot as the decimal mark on any machine.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Start();
		Console.Write(Screen());
		// The loop ends when ReadLine returns null at the end of input. Each line is echoed, then
		// any reply is printed, then the screen after the command's frames.
		for (string line; (line = Console.ReadLine()) != null;) {
			Console.WriteLine("> " + line);
			var said = Command(line);
			if (said != "") Console.WriteLine(said);
			Console.Write(Screen());
		}
	}

	// Registers the scenes and opens the title.
	public static void Start() {
		Engine.Register("Title", Title);
		Engine.Register("stage", Stage);
		Engine.Register("end", End);
		Engine.Start("Title");
	}

	// click NAME, key K, mouse, wait S: each runs the frames it takes.
	public static string Command(string line) {
		// With a count of 2, everything after the first space stays one argument. For example,
		// "wait 0.5" gives "wait" and "0.5". An empty line gives a single empty word, which falls
		// to the usage reply.
		var word = line.Trim().Split(' ', 2);
		var arg = word.Length > 1 ? word[1] : "";
		switch (word[0]) {
		case "click":
			// Find checks the path from its end, so this matches a live object named arg whose
			// parent is named Canvas. Find returns null when nothing matches, and the ?. carries
			// that on.
			var button = GameObject.Find("Canvas/" + arg)?.GetComponent<Button>();
			if (button == null) return "there is no button " + arg + " here";
			// These early returns run no frame, so game time does not move.
			if (!button.interactable) return arg + " is off";
			// The listeners run here, before the frame below. A scene load they ask for takes
			// effect at the end of that frame.
			button.onClick.Invoke();
			break;
		case "key":
			// The key stays down only for the single frame run at the end of this method.
			Engine.Press(arg);
			break;
		case "mouse":
			Engine.Press("mouse 0");
			break;
		case "wait" when float.TryParse(arg, out var seconds):
			// Together with the frame at the end of the method, this runs ceil(seconds × 60)
			// frames, and never fewer than one. For example, "wait 1" runs 59 frames here and 1
			// below, which makes 60, and "wait 0" runs only the final one.
			for (int i = 1; i < seconds * 60; i++) Engine.Frame();
			break;
		default:
			return "commands: click NAME, key K, mouse, wait S";
		}
		Engine.Frame();
		return "";
	}

	// The scene's name, each text shown, each HP bar with its owner's name, x and fill, and the bullets.
	public static string Screen() {
		var s = new StringBuilder($"== {Engine.scene} {Time.time:0.00}s\n");
		foreach (var g in Engine.Live()) {
			// GUIText is read first, then UI Text. An object with neither, or with an empty text,
			// gets no line.
			var text = g.GetComponent<GUIText>()?.text ?? g.GetComponent<Text>()?.text;
			if (!string.IsNullOrEmpty(text)) s.AppendLine($"{g.name}: {text}");
			// transform.root is the topmost ancestor. For a bar made by Bar, that is the unit or
			// castle that carries it.
			var owner = g.transform.root;
			// The tests expect an HP bar's x scale to follow hp/Maxhp, so fill is that ratio.
			if (g.name == "HP") s.AppendLine($"HP {owner.gameObject.name} x={owner.position.x:0.00} fill={g.transform.localScale.x:0.00}");
			if (g.GetComponent<bullet>() != null) s.AppendLine($"{g.name} x={g.transform.position.x:0.00}");
		}
		return s.ToString();
	}

	static void Title() {
		new GameObject("Title").AddComponent<title>();
		var canvas = new GameObject("Canvas");
		// Find runs at click time, so the button reaches whichever Title object is live then. The
		// tests read level 1 from the easy button and level 2 from the hard one.
		Button(canvas, "やさしいButton", () => GameObject.Find("Title").GetComponent<title>().battle(1));
		Button(canvas, "むずかしいButton", () => GameObject.Find("Title").GetComponent<title>().battle(2));
		var story = Child(canvas, "Story");
		var lines = story.AddComponent<TextController>();
		// Awake has already run when these fields are set, because AddComponent on a live object
		// calls it. Start runs on the next frame and sees the fields.
		lines.uiText = story.AddComponent<Text>();
		lines.scenarios = new[] {
			"ゴーストの城に、となりの城から敵がせめてきた。",
			"城の右から仲間をよびだし、左の敵の城をたおせ！",
			"むずかしさをえらんでね。",
		};
	}

	static void Stage() {
		new GameObject("Stage").AddComponent<stagefactory>().stage = new[] { Engine.Prefab("Backdrop") }; // blank placeholder art

		// The player's castle stands at x 8. The enemy castle stands at -8, and summoned units
		// appear at x 8.
		var castle = Body(new GameObject("Castle"), 8, "Ally", 5);
		var wallet = castle.AddComponent<factory>();
		wallet.hp = 300;
		wallet.Maxmoney = 100;
		wallet.moneylateprice = 20;
		// The prices match the monster array and the button list by index. For example, index 1 is
		// the rabbit at 50.
		wallet.monsterprice = new[] { 10, 50, 30, 20, 30 };
		wallet.monster = new[] {
			Ally("Knight", 100, 10, 2, 0.02f), Ally("Rabbit", 60, 4, 0, 0.02f), Ally("Guardian", 300, 5, 8, 0.01f),
			Ally("Lancer", 80, 15, 0, 0.04f), Ally("Wizard", 60, 3, 0, 0.005f),
		};
		// Summoning the rabbit raises the power of every live Ally-tagged object by purapower, the
		// castle included, as the tests check.
		var commander = wallet.monster[1].GetComponent<Attackpower>();
		commander.commander = true;
		commander.purapower = 5;
		var magic = wallet.monster[4].AddComponent<wizard>();
		magic.attackspan = 0.8f;
		// The bullet is a prefab body with power 8, tagged AllyBullet. The tests see it fly left
		// at speed units per second.
		magic.bullet = Body(Engine.Prefab("Bullet"), 0, "AllyBullet", 8);
		magic.bullet.AddComponent<bullet>().speed = 2;
		Bar<factoryhp>(castle);

		var canvas = new GameObject("Canvas");
		var buttons = new[] { "KnightButton", "うさぎButton", "GuardianButton", "LancerButton", "WizardButton" };
		for (int i = 0; i < buttons.Length; i++) {
			// The index is copied so that each lambda captures its own value. If i were captured,
			// every button would see 5 at click time.
			int unit = i;
			Button(canvas, buttons[i], () => wallet.summon(unit));
		}
		Button(canvas, "おかねButton", wallet.moneylateup);

		var voice = new GameObject("voicewindow");
		voice.AddComponent<GUIText>();
		voice.AddComponent<shout>().voice = new[] {
			"ナイト、出陣！", "うさぎ隊長、みんなをひきいるよ！", "ガーディアン、ここは通さん！", "ランサー、突撃！", "ウィザード、魔法をうつよ！",
			"おさいふが大きくなった！", "おかねが足りない…",
		};
		var money = new GameObject("Money");
		money.AddComponent<GUIText>();
		money.AddComponent<moneytext>().pfactory = wallet;

		var enemies = Body(new GameObject("EnemyCastle"), -8, "Enemy", 10).AddComponent<enefactory>();
		enemies.span = 1.5f; // the hard level's; the easy one sets its own
		enemies.monsterprice = new[] { 3, 10 };
		// The last argument is what the enemy pays into the player's wallet when it reaches 0 hp.
		enemies.Enemymonster = new[] { Enemy("Soldier", 30, 5, 0, 0.02f, 10), Enemy("Giant", 150, 20, 5, 0.01f, 50) };
		Bar<enefactoryhp>(enemies.gameObject);
	}

	static void End() {
		var result = new GameObject("Result");
		result.AddComponent<GUIText>();
		var ending = result.AddComponent<end>();
		var canvas = new GameObject("Canvas");
		Button(canvas, "TitleButton", () => ending.ending(1));
		Button(canvas, "TweetButton", () => ending.ending(2));
	}

	static GameObject Ally(string name, int hp, int power, int defense, float speed) {
		var unit = Body(Engine.Prefab(name), 0, "Ally", power).AddComponent<monster>();
		unit.hp = hp;
		unit.defense = defense;
		unit.speed = speed;
		unit.back = 2;
		// Copy takes children along, so a clone's bar is found as, for example,
		// "Knight(Clone)/HP".
		Bar<hp>(unit.gameObject);
		return unit.gameObject;
	}

	static GameObject Enemy(string name, int hp, int power, int defense, float speed, int price) {
		var unit = Body(Engine.Prefab(name), 0, "Enemy", power).AddComponent<enemy>();
		unit.hp = hp;
		unit.defense = defense;
		unit.speed = speed;
		unit.moneyprice = price;
		Bar<enemyhp>(unit.gameObject);
		return unit.gameObject;
	}

	// A body in the lane: it touches others, and strikes with its power.
	static GameObject Body(GameObject g, float x, string tag, int power) {
		// The tag decides the side. The Rigidbody2D makes the engine move the object by its
		// velocity and test it for contacts.
		g.tag = tag;
		g.transform.position = new Vector3(x, 0, 0);
		g.AddComponent<Attackpower>().power = power;
		g.AddComponent<Rigidbody2D>();
		return g;
	}

	static void Bar<T>(GameObject owner) where T : Component, new() => Child(owner, "HP").AddComponent<T>();

	/// <summary>
	/// The button becomes a child of the canvas, so Command reaches it as "Canvas/" + name.
	/// </summary>
	static void Button(GameObject canvas, string name, UnityAction onClick) => Child(canvas, name).AddComponent<Button>().onClick.AddListener(onClick);

	static GameObject Child(GameObject parent, string name) {
		var g = new GameObject(name);
		// Setting the parent takes g out of the roots, so Live and Find reach it only through its
		// parent.
		g.transform.parent = parent.transform;
		return g;
	}
}
