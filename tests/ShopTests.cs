using admob;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShopTests : SceneTest
{
	/// <summary>
	/// Wires every GameObject field as an active object and gives Body1 a renderer so the applied
	/// livery texture can be read. After adding four textures and both text fields, one frame runs
	/// so the start-up code fills the display.
	/// </summary>
	static TrainSelection BuildShop()
	{
		TrainSelection shop = Wire(Add<TrainSelection>());
		shop.Body1.AddComponent<MeshRenderer>();
		shop.TrainColor = Textures(4);
		shop.LockerAmount = Add<Text>("LockerAmount");
		shop.TotalAmount = Add<Text>("TotalAmount");
		Host.Run(0.02f);
		return shop;
	}

	[Fact]
	public void BrowsingShowsEachLiveryWithItsLockAndPriceAndWraps()
	{
		// Five steps over four textures make the fifth slot wrap to texture 0, which has an empty
		// price and a hidden lock like slot 0. The loop ends on texture 1, and two steps back
		// reach texture 3, priced 1500.
		PlayerPrefs.SetInt("abc", 900);
		TrainSelection shop = BuildShop();
		Assert.Equal("900", shop.TotalAmount.text);
		string[] prices = { "", "700", "1200", "1500", "" };
		for (int slot = 0; slot < 5; slot++)
		{
			Assert.Same(shop.TrainColor[slot % 4], shop.Body1.GetComponent<MeshRenderer>().material.mainTexture);
			Assert.Equal(prices[slot], shop.LockerAmount.text);
			Assert.Equal(slot % 4 != 0, shop.Locker.activeSelf);
			Assert.Equal(slot % 4 != 0, shop.buyButton.activeSelf);
			Assert.Equal(slot % 4 == 0, shop.selectButton.activeSelf);
			shop.NextTruckcolor();
			Host.Run(0.02f);
		}
		shop.PreviousTruckcolor();
		shop.PreviousTruckcolor();
		Host.Run(0.02f);
		Assert.Equal("1500", shop.LockerAmount.text);
	}

	[Fact]
	public void BuyingTakesThePriceAndTooFewCoinsChangeNothing()
	{
		// 1000 coins minus the 700 price of livery 1 leaves 300, which is saved under "abc" and
		// shown, and Truck1 is set to 1.
		PlayerPrefs.SetInt("abc", 1000);
		TrainSelection shop = BuildShop();
		shop.NextTruckcolor();
		Host.Run(0.02f);
		shop.Buy();
		Host.Run(0.02f);
		Assert.Equal(300, PlayerPrefs.GetInt("abc"));
		Assert.Equal(1, PlayerPrefs.GetInt("Truck1"));
		Assert.Equal("300", shop.TotalAmount.text);
		Assert.True(shop.selectButton.activeSelf);
		Assert.False(shop.Locker.activeSelf);

		// Livery 2 costs 1200, more than the 300 left, so the balance and Truck2 are expected to
		// stay unchanged and the lock stays up.
		shop.NextTruckcolor();
		Host.Run(0.02f);
		shop.Buy();
		Host.Run(0.02f);
		Assert.Equal(300, PlayerPrefs.GetInt("abc"));
		Assert.Equal(0, PlayerPrefs.GetInt("Truck2"));
		Assert.True(shop.Locker.activeSelf);
	}

	[Fact]
	public void SelectSavesTheLiveryAndBackGoesToTheMenu()
	{
		TrainSelection shop = BuildShop();
		// One step back from livery 0 wraps to livery 3, which Select saves as TrainColor before
		// loading LevelSelection.
		shop.PreviousTruckcolor();
		shop.Select();
		Host.Run(0.02f);
		Assert.Equal(3, PlayerPrefs.GetInt("TrainColor"));
		Assert.Equal("LevelSelection", Application.loadedLevelName);
		// The shop is rebuilt inside the scene builder, so Back runs on a shop that belongs to the
		// freshly loaded scene.
		Load("TrainSelection", () => shop = BuildShop());
		shop.Back();
		Host.Run(0.02f);
		Assert.Equal("MainNew", Application.loadedLevelName);
	}

	/// <summary>
	/// Hides the loading panel and runs one frame so the lock states are set from the "lvlN" keys.
	/// </summary>
	static LevelSelection BuildLevelList()
	{
		LevelSelection list = Wire(Add<LevelSelection>());
		list.loadingPanel.SetActive(false);
		Host.Run(0.02f);
		return list;
	}

	[Fact]
	public void LevelIsUnlockedOnlyWhenItsKeyIsOne()
	{
		// Only the value 1 unlocks a level: lvl2=1 hides lock2, while lvl3=2 leaves lock3 shown.
		PlayerPrefs.SetInt("lvl2", 1);
		PlayerPrefs.SetInt("lvl3", 2);
		LevelSelection list = BuildLevelList();
		Assert.False(list.lock2.activeSelf);
		Assert.True(list.lock3.activeSelf);
		Assert.True(list.lock10.activeSelf);
		// Setting lvl10 after the build takes effect on the next frame, so the test expects the
		// keys to be read again every frame.
		PlayerPrefs.SetInt("lvl10", 1);
		Host.Run(0.02f);
		Assert.False(list.lock10.activeSelf);
	}

	[Fact]
	public void PickedLevelLoadsAfterFiveSecondsWithOneInterstitial()
	{
		LevelSelection list = BuildLevelList();
		list.Levels("Scene4");
		Assert.True(list.loadingPanel.activeSelf);
		Assert.Equal(1, Admob.Instance().interstitialsShown);
		Assert.Contains("lvlselect1", Admob.Instance().banners);
		Assert.DoesNotContain("lvlselect", Admob.Instance().banners);
		// Even with a fresh interstitial loaded, a second pick is expected to leave the shown
		// count at one.
		Admob.Instance().loadInterstitial();
		list.Levels("Scene4");
		Assert.Equal(1, Admob.Instance().interstitialsShown);
		// 4.9 seconds after the pick the list is still loaded, and by 5.1 seconds Scene4 is loaded
		// and the "lvlselect1" banner is gone.
		Host.Run(4.9f);
		Assert.NotNull(GameObject.Find("LevelSelection"));
		Host.Run(0.2f);
		Assert.Equal("Scene4", Application.loadedLevelName);
		Assert.DoesNotContain("lvlselect1", Admob.Instance().banners);
	}

	[Fact]
	public void BackFromTheLevelListGoesToTheMenu()
	{
		BuildLevelList().Back();
		Host.Run(0.02f);
		Assert.Equal("MainNew", Application.loadedLevelName);
	}
}
