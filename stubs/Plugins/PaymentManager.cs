// Stand-in for the billing service (not its code): it takes the purchase requests the game sends
// to the scene object named PaymentManager, answers each "not paid" and grants nothing, always.
using UnityEngine;

public class PaymentManager : MonoBehaviour
{
	void BuyWomanPlayer() { NotPaid("BuyWomanPlayer"); }

	void BuyManPlayer() { NotPaid("BuyManPlayer"); }

	void NotPaid(string purchase)
	{
		Engine.Print("[billing] " + purchase + ": not paid");
	}
}
