using UnityEngine;

// An item lying on the level, taken by shooting it: ammunition for the weapon in hand, health or coins.
// It is counted for the mission; the pickup the tutorial asks for lets the route move on.
public class PickupBase : MonoBehaviour
{
	public pickupType m_type = pickupType.coin;
	public int m_amount = 10;
	
	public void Use()
	{
		PlayerData player = PlayerData.Instance;
		MissionData mission = player.m_FantasyData[player.GetFantasyNo()].m_MissionData[player.GetMissionNo()];
		eItemsTypes item = eItemsTypes.COIN_BAG;
		switch(m_type)
		{
		case pickupType.ammo:
		case pickupType.weapon:
			item = eItemsTypes.AMMO;
			WeaponManager weapons = EnemyGlobal.gWeaponManager;
			WeaponBase weapon = weapons.weaponsInUse[weapons.weaponToSelect].GetComponent<WeaponBase>();
			weapon.SetTotalBulletsLeft(weapon.GetTotalBulletsLeft() + m_amount);
			break;
		case pickupType.health:
			item = eItemsTypes.MEDKIT;
			EnemyGlobal.gPlayerDamage.AddHealth(m_amount);
			break;
		case pickupType.coin:
			player.IncrementCoinsOwnedByValue(m_amount);
			player.IncrementCoinsEarnedByValue(m_amount);
			mission.IncrementCoinEarnedInMissionByValue(m_amount);
			break;
		}
		mission.IncrementItemCollectedCount(item);
		mission.IncrementItemCollectedLocal(item);
		if(EnemyGlobal.gPlayerFollower.GetSeekingPickup() == gameObject)
		{
			EnemyGlobal.gPlayerFollower.PickedForcedPickup();
		}
		gameObject.SetActiveRecursively(false);
	}
}
