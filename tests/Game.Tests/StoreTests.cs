using UnityEngine;
using Xunit;

public class StoreTests : Play
{
	[Fact]
	public void APurchaseIsDeclinedAsUnpaid()
	{
		StartScene(() => new GameObject("Store").AddComponent<Purchaser>());
		Engine.Run(0.2f);
		bool granted = false;

		Purchaser.Instance.BuyProductID("inapp.100Coins", () => granted = true);
		Engine.Run(0.2f);

		Assert.False(granted);
		Assert.Contains(Engine.TakeLog(), line => line.Contains("OnPurchaseFailed") && line.Contains("PaymentDeclined"));
	}
}
