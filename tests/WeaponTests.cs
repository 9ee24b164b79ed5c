/*
 * Drives a started mission through HUD taps, held fire and engine-loop time, then checks
 * ammunition, effect pools, damage and mission statistics. Current returns the WeaponBase in the
 * weapon manager's selected slot. Mission looks up the current mission's statistics through the
 * player's fantasy and mission numbers. Both read global state, so they are only used after
 * StartMission.
 */
using UnityEngine;
using Xunit;

// The player's weapons and health in a mission, through the HUD's buttons.
public class WeaponTests : LevelTest
{
	static WeaponBase Current()
	{
		WeaponManager weapons = EnemyGlobal.gWeaponManager;
		return weapons.weaponsInUse[weapons.weaponToSelect].GetComponent<WeaponBase>();
	}

	static MissionData Mission()
	{
		PlayerData player = PlayerData.Instance;
		return player.m_FantasyData[player.GetFantasyNo()].m_MissionData[player.GetMissionNo()];
	}

	[Fact]
	public void TheEquippedGunFiresFromItsMagazineReloadsFromItsSpareAmmunitionAndRunsOut()
	{
		StartMission("Mission1");
		WeaponBase mp7 = Current();
		Assert.Equal("MP7PrefabWeapon", mp7.name);
		Assert.Equal(30, mp7.GetBulletsLeft());
		Assert.Equal(150, mp7.GetTotalBulletsLeft());
		TracerManager tracers = Find<TracerManager>("TracerManager");
		// Free pool sizes are taken before firing, so the test can see that shots take tracers and
		// shells and that all of them return within two seconds.
		int freeTracers = tracers.m_tracerFree[(int)eTracerType.TT_PLAYER].Count;
		VfxManager effects = Find<VfxManager>("VfxManager");
		int freeShells = effects.m_vfxFree[(int)eVfxType.Vfx_Shell].Count;

		RunUntil(() => mp7.isWeaponReady, 1f);
		HoldFire(0.5f);
		int fired = 30 - mp7.GetBulletsLeft();
		// Half a second of held fire may spend 4 to 6 rounds, because the count depends on frame
		// timing.
		Assert.InRange(fired, 4, 6);
		Assert.Equal(fired, Mission().GetTotalBulletsFiredInMission());
		Assert.True(tracers.m_tracerFree[(int)eTracerType.TT_PLAYER].Count < freeTracers);
		Assert.True(effects.m_vfxFree[(int)eVfxType.Vfx_Shell].Count < freeShells);
		EngineLoop.RunSeconds(2f);
		Assert.Equal(freeTracers, tracers.m_tracerFree[(int)eTracerType.TT_PLAYER].Count);
		Assert.Equal(freeShells, effects.m_vfxFree[(int)eVfxType.Vfx_Shell].Count);
		// The HUD shows the magazine over the spare ammunition, for example 25/150 after 5 shots.
		Assert.Equal("" + (30 - fired) + "/150", Find<SpriteText>("AmmunoCnt").Text);

		Tap("ReloadButton");
		Assert.True(mp7.IsReloading());
		EngineLoop.RunSeconds(2.5f);
		Assert.False(mp7.IsReloading());
		Assert.Equal(30, mp7.GetBulletsLeft());
		// Reloading moves only the spent rounds from the spare: with 5 fired, the magazine is back
		// at 30 and the spare drops from 150 to 145.
		Assert.Equal(150 - fired, mp7.GetTotalBulletsLeft());

		mp7.SetTotalBulletsLeft(0);
		mp7.SetBulletsLeft(3);
		HoldFire(1f);
		Assert.Equal(0, mp7.GetBulletsLeft());
		// With no spare left, held fire spends the 3 forced rounds and the magazine stays at 0.
		Assert.Equal(3 + fired, Mission().GetTotalBulletsFiredInMission());
		// an empty gun stays in hand until the player changes it
		EngineLoop.Step(2);
		Assert.Same(mp7, Current());
		Tap("WeaponChangePanel");
		WeaponBase beretta = Current();
		Assert.Equal("BerettaPrefabWeapon", beretta.name);
		RunUntil(() => beretta.isWeaponReady, 3f);
		Tap("FireButton");
		// After the tap the magazine holds 14, and holding fire afterwards leaves it at 14, so
		// held fire does not keep this weapon shooting.
		Assert.Equal(14, beretta.GetBulletsLeft());
		HoldFire(0.5f);
		Assert.Equal(14, beretta.GetBulletsLeft());
		Assert.Empty(EngineLoop.Errors);
	}

	[Fact]
	public void HitsGoThroughTheArmourFirstAMedkitHealsABoosterRunsOutAndDeathEndsTheMission()
	{
		// Armour is set and saved before StartMission, and the mission then starts with 50 armour.
		PlayerData.Instance.SetPlayerArmor(Items.Instance.m_ArmorData[(int)eArmorType.ARMOR_LIGHT]);
		PlayerData.Instance.SaveItemData();
		PlayerData.Instance.SetNoOfMedKitsAvailiable(1);
		PlayerData.Instance.SetNoOfAttackBoosterAvailiable(1);
		StartMission("Mission1");
		CharDamage player = EnemyGlobal.gPlayerDamage;
		Assert.Equal(50f, player.GetArmor());

		player.OnHurt(20, Vector3.zero, "UpperBody", eDamageType.DT_BULLET, Vector3.zero);
		// A 20-point hit is split: armour drops from 50 to 44 and health to 86. After a step the
		// bars read 0.86 and 44/50 = 0.88.
		Assert.Equal(44f, player.GetArmor());
		Assert.Equal(86, player.GetHealth());
		EngineLoop.Step(1);
		Assert.Equal(0.86f, Find<UIProgressBar>("HealthBar").Value, 2);
		Assert.Equal(0.88f, Find<UIProgressBar>("ArmourBar").Value, 2);
		// The mission records the full 20 as damage taken, not only the part that reached health.
		Assert.Equal(20, Mission().GetDamageTakenByPlayer());

		Tap("HealthButton");
		Assert.Equal(100, player.GetHealth());
		Assert.Equal(0, PlayerData.Instance.GetNoOfMedKitsAvailiable());
		Assert.Equal("0", Find<SpriteText>("Healthtext").Text);

		Tap("Boosterbutton");
		Assert.True(player.BoosterEnabled());
		Assert.Equal(0, PlayerData.Instance.GetNoOfAttackBoosterAvailiable());
		EngineLoop.RunSeconds(player.m_boosterTime / 2f);
		Assert.Equal(0.5f, Find<UIProgressBar>("BoosterAnimation").Value, 1);
		// The extra 0.1 seconds carries the run past the end of the booster.
		EngineLoop.RunSeconds(player.m_boosterTime / 2f + 0.1f);
		Assert.False(player.BoosterEnabled());

		player.OnHurt(400, Vector3.zero, "UpperBody", eDamageType.DT_BULLET, Vector3.zero);
		EngineLoop.Step(1);
		// A 400-point hit leaves health at 0, not below it.
		Assert.Equal(0, player.GetHealth());
		Assert.Equal(eManagerStates.MS_DEAD, EnemyGlobal.gWeaponManager.GetState());
		// Death pauses the game by setting the time scale to 0.
		Assert.Equal(0f, Time.timeScale);
		Assert.True(GameObject.Find("MissionOver").active);
		Assert.Equal(1, Mission().GetNoOfDeaths());
		Assert.Empty(EngineLoop.Errors);
	}
}
