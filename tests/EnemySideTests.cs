/*
 * These tests play the stage through Play's helpers and check the enemy side. They cover the enemy
 * castle's hp at each level, its income and summons, fights between units, damage to castles,
 * deaths and payouts, and the end screen with its tweet and its way back to the title. Every test
 * rebuilds the game with Host.Start. Units are copied straight from the prefabs to x positions the
 * test chooses, so their contacts come on a known frame.
 */
using System;
using System.IO;
using System.Net;
using UnityEngine;
using Xunit;
using static Play;

public class EnemySideTests {
	[Theory]
	[InlineData("やさしいButton", 500)]
	[InlineData("むずかしいButton", 1000)]
	public void EnemyCastleTakesItsHpFromTheLevelAndItsBarShowsIt(string level, int hp) {
		Stage(level);
		var castle = Get<enefactory>("EnemyCastle");
		Assert.Equal((hp, hp), (castle.hp, castle.Maxhp));
		castle.hp -= 100;
		Run("wait 0.4"); // the bar is set up 0.3 s after start
		// For example, at 500 hp the fill is 1 − 100/500 = 0.8, compared to 3 decimals.
		Assert.Equal(1 - 100f / hp, Get<enefactoryhp>("EnemyCastle/HP").transform.localScale.x, 3);
	}

	[Fact]
	public void EnemyCastleEarnsAndSendsSoldiersThenAGiant() {
		Stage();
		var castle = Get<enefactory>("EnemyCastle");
		Run("wait 6.5"); // 1 every 2 s at やさしい; a soldier costs 3
		Assert.NotNull(GameObject.Find("Soldier(Clone)"));
		// With the money set to the giant's price, the next frame must summon the giant and then
		// reset both counters to zero.
		castle.summonarugo = castle.summonchange + 1; // as after its soldiers
		castle.money = castle.monsterprice[1];
		Run("wait 0");
		Assert.NotNull(GameObject.Find("Giant(Clone)"));
		Assert.Equal((0, 0), (castle.summonarugo, castle.money));
	}

	[Fact]
	public void AllyAndEnemyHurtEachOtherBounceApartAndMeetAgain() {
		var wallet = Stage();
		// The two units are 0.5 apart, under the contact distance of 1, so they touch on the first
		// frame. The knight takes 5 − 2 = 3 and the soldier takes 10 − 0 = 10.
		var knight = Spawn<monster>(wallet.monster[0], 0.5f);
		var soldier = Spawn<enemy>(Get<enefactory>("EnemyCastle").Enemymonster[0], 0);
		var hurt = soldier.GetComponent<Attackpower>().power - knight.defense;
		var hurts = knight.GetComponent<Attackpower>().power - soldier.defense;
		Run("wait 0");
		Assert.Equal((knight.Maxhp - hurt, soldier.Maxhp - hurts), (knight.hp, soldier.hp));
		Assert.True(knight.transform.position.x - soldier.transform.position.x > 4);
		// After bouncing more than 4 apart, they walk back into each other within 2 s, and each
		// takes the same hit a second time.
		Run("wait 2");
		Assert.Equal((knight.Maxhp - 2 * hurt, soldier.Maxhp - 2 * hurts), (knight.hp, soldier.hp));
	}

	[Fact]
	public void DamageIsAtLeastOneOnEitherSide() {
		var wallet = Stage();
		var enemies = Get<enefactory>("EnemyCastle");
		// Here power minus defense is 5 − 8 = −3, and for the giant pair it is 5 − 5 = 0, yet each
		// side still loses 1. The second pair stands at x 20, far from the first.
		var guardian = Spawn<monster>(wallet.monster[2], 0.5f); // defense 8 against a soldier's power 5
		Spawn<enemy>(enemies.Enemymonster[0], 0);
		Spawn<monster>(wallet.monster[2], 20.5f);
		var giant = Spawn<enemy>(enemies.Enemymonster[1], 20); // defense 5 against a guardian's power 5
		Run("wait 0");
		Assert.Equal(guardian.Maxhp - 1, guardian.hp);
		Assert.Equal(giant.Maxhp - 1, giant.hp);
	}

	[Fact]
	public void UnitsHurtTheCastlesTheyReachAndTheBarsShowIt() {
		var wallet = Stage();
		var enemyCastle = Get<enefactory>("EnemyCastle");
		// The knight and the bullet stand 0.5 from the enemy castle at -8, and the soldier stands
		// 0.5 from the player's castle at 8.
		var knight = Spawn<monster>(wallet.monster[0], -7.5f);
		var shot = Spawn<Attackpower>(wallet.monster[4].GetComponent<wizard>().bullet, -7.5f);
		var soldier = Spawn<enemy>(enemyCastle.Enemymonster[0], 7.5f);
		Run("wait 0.4");
		Assert.Equal(enemyCastle.Maxhp - knight.GetComponent<Attackpower>().power - shot.power, enemyCastle.hp);
		Assert.Equal(wallet.Maxhp - soldier.GetComponent<Attackpower>().power, wallet.hp);
		Assert.Equal(enemyCastle.hp / (float)enemyCastle.Maxhp, Get<enefactoryhp>("EnemyCastle/HP").transform.localScale.x);
		Assert.Equal(wallet.hp / (float)wallet.Maxhp, Get<factoryhp>("Castle/HP").transform.localScale.x);
	}

	[Fact]
	public void AnEnemyAtZeroIsGoneAndPaysTheWalletAnAllyAtZeroIsGone() {
		var wallet = Stage();
		// With a span of 1000 the wallet earns nothing, so its money afterwards is exactly the
		// soldier's price. The knight at x 4 is out of the soldier's reach.
		wallet.span = 1000;
		wallet.money = 0;
		var soldier = Spawn<enemy>(Get<enefactory>("EnemyCastle").Enemymonster[0], 0);
		Spawn<monster>(wallet.monster[0], 4).hp = 0;
		soldier.hp = 0;
		Run("wait 0");
		Assert.Null(GameObject.Find("Soldier(Clone)"));
		Assert.Null(GameObject.Find("Knight(Clone)"));
		Assert.Equal(soldier.moneyprice, wallet.money);
	}

	[Theory]
	[InlineData("やさしいButton", false, "GAME\tOVER！", "私は「やさしい」で負けました...")]
	[InlineData("やさしいButton", true, "GAME\tCLEAR！", "私は「やさしい」で勝ちました！")]
	[InlineData("むずかしいButton", false, "GAME\tOVER！", "私は「むずかしい」で負けました...")]
	[InlineData("むずかしいButton", true, "GAME\tCLEAR！", "私は「むずかしい」で勝ちました！")]
	public void EachEndShowsItsResultAndTweetsIt(string level, bool won, string shown, string tweet) {
		End(level, won);
		Assert.StartsWith(shown, Get<GUIText>("Result").text);
		var stdout = Console.Out;
		var opened = new StringWriter();
		// OpenURL writes the URL to stdout, so it is caught in a StringWriter. It is URL-decoded
		// before the Japanese text is matched.
		Console.SetOut(opened);
		Run("click TweetButton");
		Console.SetOut(stdout);
		Assert.StartsWith("http://twitter.com/intent/tweet?text=", opened.ToString());
		Assert.Contains(tweet, WebUtility.UrlDecode(opened.ToString()));
	}

	[Fact]
	public void TitleButtonGoesBackForANewGameAtTheLevelThenChosen() {
		End("やさしいButton", false);
		Run("click TitleButton");
		Assert.Equal("Title", Engine.scene);
		// The easy level played before does not carry over: the new choice sets the enemy castle
		// to the hard level's 1000.
		Run("click むずかしいButton", "wait 0");
		Assert.Equal(1000, Get<enefactory>("EnemyCastle").hp);
	}

	// A castle falls, and the end screen is up.
	static void End(string level, bool won) {
		var wallet = Stage(level);
		if (won) Get<enefactory>("EnemyCastle").hp = 0; else wallet.hp = 0;
		// The end scene must be up after two single frames.
		Run("wait 0", "wait 0");
		Assert.Equal("end", Engine.scene);
	}
}
