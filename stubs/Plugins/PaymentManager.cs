// Stand-in for the billing service (not its code): it takes the purchase requests the game sends
// to the scene object named PaymentManager, answers each "not paid" and grants nothing, always.
using UnityEngine;

public class PaymentManager : MonoBehaviour
{
	void BuyWomanPlayer() { NotPaid("BuyWomanPlayer"); }

	void BuyManPlayer() { NotPaid("BuyManPlayer"); }

	// Requests the scene's gift-pack, activation, full-level and save-me pay buttons send here (their
	// grants are BuyGilfOne, BuyGilfTwo, ActiveGame, SetWeaponFullLevle and SaveMeByMoney, which this
	// stand-in never sends).
	void BuyGiftPackOne() { NotPaid("BuyGiftPackOne"); }

	void BuyGiftPackTwo() { NotPaid("BuyGiftPackTwo"); }

	void BuyActiveGame() { NotPaid("BuyActiveGame"); }

	void BuyWeaponFullLevel() { NotPaid("BuyWeaponFullLevel"); }

	void BuySaveMe() { NotPaid("BuySaveMe"); }

	void NotPaid(string purchase)
	{
		Engine.Print("[billing] " + purchase + ": not paid");
	}
}
