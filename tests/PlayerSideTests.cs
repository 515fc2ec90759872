/*
 * These tests check the player's side of the stage. They cover the level the title object keeps,
 * the backdrop, the wallet's income and cap, summons and upgrades with their spoken lines and
 * button lockouts, key a, allies walking with their bars, the rabbit's power-up, and the wizard's
 * bullets.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class PlayerSideTests {
	[Theory]
	[InlineData("やさしいButton", 1)]
	[InlineData("むずかしいButton", 2)]
	public void DifficultySetsTheLevelAndLoadsTheStageKeepingTheTitle(string button, int level) {
		Stage(button);
		Assert.Equal("stage", Engine.scene);
		// The Title object outlives the scene load, so its level can be read in the stage.
		Assert.Equal(level, Get<title>("Title").level);
	}

	[Fact]
	public void StagePutsItsBackdropIn() {
		Stage();
		Assert.NotNull(GameObject.Find("Backdrop(Clone)"));
	}

	[Fact]
	public void WalletGrowsUpToMaxmoneyAndTheTextShowsIt() {
		var wallet = Stage();
		Run("wait 1");
		Assert.InRange(wallet.money, 6, 10); // 1 every 0.1 s, counted in whole frames
		Run("wait 20");
		// After 20 more seconds the money has reached the cap and stays there.
		Assert.Equal($"おかね{wallet.Maxmoney}/{wallet.Maxmoney}", Get<GUIText>("Money").text);
	}

	[Fact]
	public void SummonPaysSaysItsLineAndTurnsItsButtonOffForItsSpan() {
		var wallet = Stage();
		wallet.span = 1000; // no income in between
		wallet.money = 50;
		Run("click KnightButton");
		Assert.Equal(50 - wallet.monsterprice[0], wallet.money);
		Assert.EndsWith(Get<shout>("voicewindow").voice[0], Get<GUIText>("voicewindow").text);
		// The clone appears at the castle's x of 8, less at most a frame of walking.
		Assert.InRange(GameObject.Find("Knight(Clone)").transform.position.x, 7.9f, 8);
		// A disabled button gets the "is off" reply and runs no frame.
		Assert.Equal("KnightButton is off", Host.Command("click KnightButton"));
		// At 1.9 s the button is still off, and only one knight was made. By 2.1 s it is back on.
		Run("wait 1.9");
		Assert.Single(Engine.Live(), g => g.name == "Knight(Clone)");
		Assert.False(Get<Button>("Canvas/KnightButton").interactable);
		Run("wait 0.2");
		Assert.True(Get<Button>("Canvas/KnightButton").interactable);
	}

	[Fact]
	public void WithoutEnoughMoneySummonAndUpgradeOnlySaySo() {
		var wallet = Stage();
		wallet.span = 1000;
		wallet.money = 5;
		var voice = Get<GUIText>("voicewindow");
		var tooLittle = Get<shout>("voicewindow").voice[6];
		Run("click WizardButton");
		Assert.EndsWith(tooLittle, voice.text);
		Assert.Null(GameObject.Find("Wizard(Clone)"));
		Assert.True(Get<Button>("Canvas/WizardButton").interactable);
		// The text is cleared so that the next check proves the upgrade says the line again.
		voice.text = "";
		Run("click おかねButton");
		Assert.EndsWith(tooLittle, voice.text);
		Assert.Equal((5, 100), (wallet.money, wallet.Maxmoney));
	}

	[Fact]
	public void UpgradeRaisesMaxmoneyAndItsPriceAndSpeedsTheIncome() {
		var wallet = Stage();
		wallet.span = 1000;
		wallet.money = 50;
		var (max, price) = (wallet.Maxmoney, wallet.moneylateprice);
		Run("click おかねButton");
		Assert.EndsWith(Get<shout>("voicewindow").voice[5], Get<GUIText>("voicewindow").text);
		// With a price of 20, Maxmoney goes from 100 to 150, the price goes to 60, the span goes
		// to 750 and the money goes from 50 to 30.
		Assert.Equal((max + 50, price + 40, 750f, 50 - price), (wallet.Maxmoney, wallet.moneylateprice, wallet.span, wallet.money));
		Assert.False(Get<Button>("Canvas/おかねButton").interactable);
	}

	[Fact]
	public void KeyAGivesAThousandAtOnce() {
		var wallet = Stage();
		wallet.span = 1000;
		wallet.money = 7;
		Run("key a");
		// 7 + 1000 = 1007 is above Maxmoney, so this gift is not capped.
		Assert.Equal(1007, wallet.money);
	}

	[Fact]
	public void AlliesWalkLeftShowingTheirHpOnTheirBar() {
		var wallet = Stage();
		wallet.money = 50;
		Run("click KnightButton");
		var knight = Get<monster>("Knight(Clone)");
		var x = knight.transform.position.x;
		Run("wait 1");
		// Speed is distance per frame. At 0.02 over 60 frames, the knight moves 1.2 to the left.
		Assert.Equal(x - 60 * knight.speed, knight.transform.position.x, 3);
		knight.hp = knight.Maxhp / 4;
		Run("wait 0");
		Assert.Equal(0.25f, Get<hp>("Knight(Clone)/HP").transform.localScale.x);
	}

	[Fact]
	public void RabbitCommanderPowersUpEveryAllyOnly() {
		var wallet = Stage();
		wallet.money = 100;
		var castle = Get<Attackpower>("Castle").power;
		var enemyCastle = Get<Attackpower>("EnemyCastle").power;
		var plus = wallet.monster[1].GetComponent<Attackpower>().purapower;
		// The knight's 10 becomes 15 and the castle gains 5, while the enemy castle's power is
		// unchanged.
		Run("click KnightButton", "click うさぎButton");
		Assert.Equal(wallet.monster[0].GetComponent<Attackpower>().power + plus, Get<Attackpower>("Knight(Clone)").power);
		Assert.Equal(castle + plus, Get<Attackpower>("Castle").power);
		Assert.Equal(enemyCastle, Get<Attackpower>("EnemyCastle").power);
	}

	[Fact]
	public void WizardFiresBulletsThatFlyLeftAndGoWhenTheyTouch() {
		var wallet = Stage();
		wallet.money = 100;
		// With an attackspan of 0.8, a bullet is out by 0.9 s.
		Run("click WizardButton", "wait 0.9");
		var shot = Get<bullet>("Bullet(Clone)");
		var x = shot.transform.position.x;
		Run("wait 0.5");
		Assert.Equal(x - 0.5f * shot.speed, shot.transform.position.x, 2);
		// The bullet has moved 1 left since x was read, so the soldier stands 0.5 from it and they
		// touch at once.
		var soldier = Spawn<enemy>(Get<enefactory>("EnemyCastle").Enemymonster[0], x - 1.5f);
		Run("wait 0.2");
		Assert.DoesNotContain(shot.gameObject, Engine.Live());
		Assert.Equal(soldier.Maxhp - shot.GetComponent<Attackpower>().power, soldier.hp);
	}
}
