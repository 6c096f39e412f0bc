/*
 * Drives a fight through typed taps on the host program (axis input, HUD clicks and waits) and
 * checks movement, strikes, the combo meter, tag-ins, chair weapons and ladder matches by reading
 * GameConstants statics and scene singletons. Most tests reach the bell with
 * StartTheFirstLevelsFight, call QuietEnemy so the enemy neither strikes nor guards, and place the
 * enemy along +x with EnemyAt before tapping. QuietEnemy and EnemyAt come after the fight starts
 * because they edit that fight's AiScript and LevelManager instances.
 */
using UnityEngine;
using Xunit;

public class MoveTests : Game
{
	[Fact]
	public void TheJoystickWalksThePlayerAndStrikesThenReachTheEnemy()
	{
		StartTheFirstLevelsFight();
		QuietEnemy();
		// At 4 units the enemy is beyond the jab at first, so the walk of about 2 units is what
		// brings it within reach.
		EnemyAt(4f);
		Transform player = LevelManager.instance.player.transform;
		float start = player.position.x;

		// The axis is held for 1.5 s, released, then given 0.5 s to settle; the range of 1.5 to
		// 2.2 units bounds the travel without pinning an exact speed.
		Tap("axis Horizontal 1", "wait 1.5", "axis Horizontal 0", "wait 0.5");

		Assert.InRange(player.position.x - start, 1.5f, 2.2f);
		Tap("click HUD Button_Jab_Cross", "wait 1");
		Assert.True(GameConstants.enemyLife < 100f);
	}

	[Fact]
	public void LandedStrikesFillTheComboMeterAndTheFullMeterFiresTheFinisher()
	{
		StartTheFirstLevelsFight();
		QuietEnemy();
		// EnemyAt runs on each pass, so every jab starts from the same 1.5 unit gap whatever the
		// last hit did to the enemy's position.
		for (int i = 0; i < 10; i++)
		{
			EnemyAt(1.5f);
			Tap("click HUD Button_Jab_Cross", "wait 1");
		}
		// The meter is expected to be exactly full after ten landed jabs, with the combo button
		// shown.
		Assert.Equal(1f, HUDMenu.Share.playerComboCircle.fillAmount);
		Assert.True(ActionSwipeListener.instance.comboButton.activeSelf);
		float before = GameConstants.enemyLife;

		EnemyAt(1.5f);
		Tap("click HUD AttackCombo", "wait 2");

		Assert.Equal(0f, GameConstants.playerComboStamina);
		Assert.True(before - GameConstants.enemyLife > 10f);
	}

	[Fact]
	public void AComboCalledFromAfarDoesNotStrikeOnceThePlayerIsDown()
	{
		StartTheFirstLevelsFight();
		QuietEnemy();
		EnemyAt(6f);
		// Stamina is set straight to 100 so the combo can be called without landing any strikes
		// first.
		GameConstants.playerComboStamina = 100f;
		// The combo is called from 6 units away and the player's life is dropped to 0 before it
		// can land; the enemy's life still at 100 after 5 s shows the combo did not strike.
		Tap("wait 0.2", "click HUD AttackCombo");
		GameConstants.playerLife = 0f;

		Tap("wait 5");

		Assert.Equal(GameConstants.Winner.AI, GameConstants.winner);
		Assert.Equal(100f, GameConstants.enemyLife);
	}

	[Fact]
	public void ATagInBringsThePartnerInWithHisOwnLifeAndEndsTheHandOver()
	{
		// Set before the fight starts so the level is built from this value.
		GameConstants.LevelPlayers[0] = 2;
		StartTheFirstLevelsFight();
		QuietEnemy();
		// Both the live life and slot 0's stored life are set to 40, so the checks can show that
		// the partner comes in at 100 while slot 0 keeps 40.
		GameConstants.playerLife = GameConstants.Players_Life[0] = 40f;

		// The 14 s wait covers the whole hand-over, which is why the substitution flag is expected
		// to be cleared again.
		Tap("click HUD Substitute 2", "wait 14");

		Assert.Equal(2, GameConstants.CurrentActivePlayer);
		Assert.Equal(100f, GameConstants.playerLife);
		Assert.Equal(40f, GameConstants.Players_Life[0]);
		Assert.True(LevelManager.instance.Players[1].activeSelf);
		Assert.False(LevelManager.instance.Players[0].activeSelf);
		Assert.False(ActionSwipeListener.instance.isSubstitutionTriggered);
	}

	[Fact]
	public void AChairAtHandIsPickedUpAndSwungAtTheEnemy()
	{
		StartTheFirstLevelsFight();
		QuietEnemy();
		// The player is placed where the first pickup item, the chair, is within reach;
		// canAttackWithWeapon being true after 0.1 s confirms it.
		LevelManager.instance.player.transform.position = new Vector3(2f, 0f, 2f);
		EnemyAt(1.5f);
		GameObject chair = LevelManager.instance.pickupItems[0];
		Tap("wait 0.1");
		Assert.True(GameConstants.canAttackWithWeapon);

		Tap("click HUD Button_Jab_Cross", "wait 2");

		// Expects at least 10 damage from one swing, after which the chair is dropped and the
		// weapon is switched off.
		Assert.True(GameConstants.enemyLife <= 100f - 10f);
		Assert.Null(chair.transform.parent);
		Assert.False(GameConstants.weaponEnabled);
	}

	[Fact]
	public void TheEnemyLowOnLifeTagsInItsFresherPartner()
	{
		GameConstants.LevelPlayers[0] = 2;
		StartTheFirstLevelsFight();
		QuietEnemy();
		// Enemy life at 20 prompts the enemy to tag out; priEnemyLife later holds that 20 while
		// the partner comes in at 100.
		GameConstants.enemyLife = 20f;

		Tap("wait 20");

		Assert.Equal(2, GameConstants.Enemy_CurrentActive);
		Assert.Equal(100f, GameConstants.enemyLife);
		Assert.Equal(20f, GameConstants.priEnemyLife);
		Assert.True(LevelManager.instance.Enemies[1].activeSelf);
		Assert.False(LevelManager.instance.Enemies[0].activeSelf);
		Assert.False(GameConstants.enemyInSubstitute);
	}

	[Fact]
	public void AKnockedOutEnemyGivesUpHisWeaponFetchAndIsPinnedByThePlayerWhoWalksOverToHim()
	{
		StartTheFirstLevelsFight();
		QuietEnemy();
		EnemyAt(4f);
		Tap("wait 1");
		Transform chair = LevelManager.instance.pickupItems[0].transform;
		// Sends the AI toward the chair as if it were fetching a weapon, and then knocks it out
		// mid-fetch.
		AiMovement._instance.weaponTarget = chair;
		AiMovement._instance.shouldMoveTowardsWeapon = true;

		GameConstants.enemyLife = 0f;
		Tap("wait 1");
		// One second after the knockout there is still no winner; the result comes only after the
		// player has walked over and pinned the enemy.
		Assert.Equal(GameConstants.Winner.NONE, GameConstants.winner);
		Tap("wait 3");

		Assert.True(Vector3.Distance(LevelManager.instance.player.transform.position, LevelManager.instance.enemy.transform.position) <= 2.1f);
		Assert.Equal(GameConstants.Winner.PLAYER, GameConstants.winner);
		Assert.True(LevelManager.instance.shouldPlayPinAnimation);
		Assert.NotSame(AiWeaponController._instance.chairGrip.transform, chair.parent);
	}

	[Fact]
	public void TheEnemyFetchesAWeaponAndSwingsItAtThePlayer()
	{
		StartTheFirstLevelsFight();
		QuietEnemy();
		// Enables attacks with weaponChance at 1 so the enemy goes for the chair within the 6 s
		// wait.
		AiScript.instance.canAttack = true;
		AiScript.instance.weaponChance = 1f;
		EnemyAt(2f);
		Transform chair = LevelManager.instance.pickupItems[0].transform;

		Tap("wait 6");
		Assert.True(GameConstants.enemyCanAttackWithWeapon);
		Assert.Same(AiWeaponController._instance.chairGrip.transform, chair.parent);
		float before = GameConstants.playerLife;
		// Once the chair is held, weaponChance drops to 0 and the enemy is put 1.5 units from the
		// player, so the next 4 s test the swing itself.
		AiScript.instance.weaponChance = 0f;
		LevelManager.instance.enemy.transform.position = LevelManager.instance.player.transform.position + new Vector3(1.5f, 0f, 0f);
		Tap("wait 4");

		Assert.True(GameConstants.playerLife < before);
		Assert.Null(chair.parent);
		Assert.False(GameConstants.enemyCanAttackWithWeapon);
	}

	[Fact]
	public void InALadderMatchTheWinningEnemyLeavesHisWeaponFetchForTheLadderAndClimbsToTheBriefcase()
	{
		StartAsReturningPlayer();
		Tap("click MainMenu clashModeButtonClicked", "wait 1", "click ClashModeMenu nextButtonClicked", "wait 1",
			"click VersusMenu3d startMatchButtonClicked", "wait 1", "click WarmUp startMatchButtonClicked", "wait 1");
		QuietEnemy();
		// The enemy stays unarmed for the first 20 s, then is armed while the player's life falls
		// to 1 so that the enemy wins.
		AiScript.instance.weaponChance = 0f;
		EnemyAt(1.5f);
		Tap("wait 20");
		AiScript.instance.canAttack = true;
		AiScript.instance.weaponChance = 1f;
		GameConstants.playerLife = 1f;

		Tap("wait 14");
		// After 14 s the ladder is up but the match is undecided; the AI wins only after the
		// further 20 s.
		Assert.True(LevelManager.instance.ladder.activeSelf);
		Assert.Equal(GameConstants.Winner.NONE, GameConstants.winner);
		Tap("wait 20");
		Assert.Equal(GameConstants.Winner.AI, GameConstants.winner);
		Assert.Equal("result: lose", Shown("MatchEndMenu_KO").GetComponent<KOMatchEndMenuListener>().results.text);
	}
}
