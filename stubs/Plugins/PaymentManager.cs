// Stand-in for the billing service (not its code): it takes the purchase requests the game sends
// to the scene object named PaymentManager, answers each "not paid" and grants nothing, always.
using UnityEngine;

public class PaymentManager : MonoBehaviour
{
	void BuyWomanPlayer() { NotPaid("BuyWomanPlayer"); }

	void BuyManPlayer() { NotPaid("BuyManPlayer"); }

	// Requests the scene's gift-pack and activation buttons send here (their grants are BuyGilfOne,
	// BuyGilfTwo and ActiveGame, which this stand-in never sends).
	void BuyGiftPackOne() { NotPaid("BuyGiftPackOne"); }

	void BuyGiftPackTwo() { NotPaid("BuyGiftPackTwo"); }

	void BuyActiveGame() { NotPaid("BuyActiveGame"); }

	void NotPaid(string purchase)
	{
		Engine.Print("[billing] " + purchase + ": not paid");
	}
}
