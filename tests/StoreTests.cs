/*
 * Drives the store scene and checks point offers, a failed purchase and unlock-all, both when it
 * is bought and when it is restored from an earlier purchase. Sku builds each product ID as the
 * package name plus a dot plus the product name. MarkPaidForTest is called before the store loads
 * or before a purchase. Each test steps one frame after Load, before it reads the store's text or
 * clicks its offers.
 */
using Prime31;
using UnityEngine;
using Xunit;

public class StoreTests : GameTest
{
	static string Sku(string name) { return AdNetworkID_Android.PACKAGE_NAME + "." + name; }

	[Fact]
	public void StoreShowsPointsAnUnpaidOfferFailsAndBackReturns()
	{
		PlayerPrefs.SetInt("points", 12345);
		// The saved Scene value sets where the Back button goes.
		PlayerPrefs.SetString("Scene", "MainMenu");
		Load("MoreScene");
		Host.Frame();
		Assert.Equal(12345.ToString("n0"), Find("text_total_cash").GetComponent<TextMesh>().text);
		int failed = 0;
		Find("Store").GetComponent<StoreScript>().FailPurchase_Event += () => failed++;
		Click("Offer2");
		Click("Offer2");
		// Each unpaid click raises the fail event, and the points stay unchanged.
		Assert.Equal(2, failed);
		Assert.Equal(12345, PlayerPrefs.GetInt("points"));
		Click("Back Btn");
		Assert.True(Find("PlayButton"));
	}

	[Fact]
	public void APaidOfferAddsItsPoints()
	{
		GoogleIAB.MarkPaidForTest(Sku("offer1"));
		Load("MoreScene");
		Host.Frame();
		Click("Offer1");
		Click("Offer5");
		// Only the paid Offer1 adds points; the unpaid Offer5 adds nothing, leaving 1000.
		Assert.Equal(1000, PlayerPrefs.GetInt("points"));
		Assert.Equal(1000.ToString("n0"), Find("text_total_cash").GetComponent<TextMesh>().text);
	}

	[Fact]
	public void AnOwnedUnlockAllIsRestoredAtStoreStart()
	{
		GoogleIAB.MarkPaidForTest(Sku("unlock_all"));
		Load("MoreScene");
		Host.Frame();
		// The restore unlocks every mission of all four levels and all four ships.
		for (int level = 1; level <= 4; level++)
			for (int mission = 1; mission <= 3; mission++) Assert.Equal(1, PlayerPrefs.GetInt("l" + level + "m" + mission));
		for (int ship = 0; ship < 4; ship++) Assert.Equal(1, PlayerPrefs.GetInt("ship" + ship));
	}

	[Fact]
	public void UnlockAllStaysLockedUnpaidAndUnlocksTheMenuWhenBought()
	{
		Load("MoreScene");
		Host.Frame();
		Assert.Equal(0, PlayerPrefs.GetInt("l2m3"));
		GoogleIAB.MarkPaidForTest(Sku("unlock_all"));
		// After it is paid and bought, level 4 mission 3 can be chosen in the menu without the
		// locked dialog.
		Find("Store").GetComponent<StoreScript>().PurchaseProduct(Sku("unlock_all"));
		Load("MainMenu");
		Click("PlayButton");
		Click("LevelButton4");
		Assert.True(Find("GameStartButton"));
		Click("Mission4_3");
		Assert.Equal(3, GameConstants.missionNo);
		Assert.False(Find("LockedMissionDialog"));
	}
}
