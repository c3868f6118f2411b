/*
 * Drives the Shop scene through the Scene base's commands, with cash and ownership seeded by
 * "pref" commands that write PlayerPrefs before the first frame. Ownership of the car at shop
 * index i is the PlayerPrefs int "playercar" + (i + 1). ForSale and Playable give the two states
 * the lock, buy and play widgets must be in for every car shown. The tests cover stepping through
 * the five cars, buying with enough or too little cash, the loading screen before a scene change,
 * and the turning showcase.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The car shop.</summary>
public class ShopTests : Scene
{
	static string Text(string name) => Obj(name).GetComponent<Text>().text;

	/// <summary>
	/// ForSale and Playable are exact opposites on all three widgets, so any mix of them fails both
	/// checks.
	/// </summary>
	static bool ForSale() => Active("lock_image") && Active("buy_button") && !Active("play_button");

	static bool Playable() => !Active("lock_image") && !Active("buy_button") && Active("play_button");

	[Fact]
	public void ShopStartsOnTheFirstCar()
	{
		// The first car counts as owned without a pref: after one frame the shop has written
		// playercar1 as 1.
		Boot("Shop", "pref Cash 500", "frames 1");
		Assert.True(Active("PlayerCar1"));
		Assert.False(Active("PlayerCar2") || Active("PlayerCar5"));
		Assert.True(Playable());
		Assert.Equal(1, PlayerPrefs.GetInt("playercar1"));
		Assert.Equal("Top Speed: 90 km/h", Text("Text_TopSpeed"));
		// This label has a space after the dollar sign, while the label shown after a purchase has
		// none.
		Assert.Equal("$ 500", Text("cash"));
		Assert.False(Active("previous_button"));
		Assert.True(Active("next_button"));
	}

	[Fact]
	public void NextAndPreviousShowEachCarWithItsPriceAndOwnership()
	{
		// Only the third car (index 2) is owned: its flag is playercar3.
		Boot("Shop", "pref playercar3 1", "frames 1", "click function_next");
		Assert.True(Active("PlayerCar2") && !Active("PlayerCar1"));
		Assert.Equal("Top Speed: 160 km/h", Text("Text_TopSpeed"));
		Assert.Equal("30,000", Text("Text_PriceTag"));
		Assert.True(ForSale());
		Assert.True(Active("previous_button"));
		// The third car is owned through its seeded pref, so it is Playable.
		Run("click function_next");
		Assert.Equal("Braking: 32", Text("Text_Brake"));
		Assert.True(Playable());
		Run("click function_next");
		Assert.Equal("80,000", Text("Text_PriceTag"));
		Assert.True(ForSale());
		Run("click function_next");
		Assert.True(Active("PlayerCar5"));
		Assert.Equal("50,000", Text("Text_PriceTag"));
		// The next button is hidden on the fifth car, and the previous button on the first.
		Assert.False(Active("next_button"));
		Run("click function_previos", "click function_previos");
		Assert.True(Active("PlayerCar3") && Playable());
		Run("click function_previos");
		Assert.True(ForSale());
		Run("click function_previos");
		Assert.True(Active("PlayerCar1") && Playable());
		Assert.Equal("Acceleration: 12", Text("Text_Acceleration"));
		Assert.False(Active("previous_button"));
	}

	[Fact]
	public void BuyWithMoreCashThanThePrice()
	{
		// 45000 cash minus the second car's 30000 price leaves the 15000 checked below.
		Boot("Shop", "pref Cash 45000", "frames 1", "click function_next", "click function_buy");
		Assert.True(Active("buy_image"));
		// Choosing no only closes the dialog: nothing is bought and no cash is spent.
		Run("click function_buy_no");
		Assert.False(Active("buy_image"));
		Run("click function_buy", "click function_buy_yes");
		Assert.Equal(1, PlayerPrefs.GetInt("playercar2"));
		Assert.Equal(15000, PlayerPrefs.GetInt("Cash"));
		Assert.Equal("$15000", Text("cash"));
		Assert.True(Playable());
		Assert.False(Active("buy_image") || Active("lowcash_image"));
	}

	[Fact]
	public void BuyWithExactlyThePriceIsRefused()
	{
		// Cash equal to the price is refused, so buying needs strictly more cash than the price;
		// the low-cash panel opens and both prefs stay as they were.
		Boot("Shop", "pref Cash 30000", "frames 1", "click function_next", "click function_buy", "click function_buy_yes");
		Assert.True(Active("lowcash_image"));
		Assert.False(Active("buy_image"));
		Assert.Equal(0, PlayerPrefs.GetInt("playercar2"));
		Assert.Equal(30000, PlayerPrefs.GetInt("Cash"));
		Run("click function_ok");
		Assert.False(Active("lowcash_image"));
	}

	[Fact]
	public void FifthCarCosts50000()
	{
		// 50001 is one more than the price, which is enough, and leaves 1 in cash.
		Boot("Shop", "pref Cash 50001", "frames 1", "click function_next", "click function_next", "click function_next", "click function_next",
			"click function_buy", "click function_buy_yes");
		Assert.Equal(1, PlayerPrefs.GetInt("playercar5"));
		Assert.Equal(1, PlayerPrefs.GetInt("Cash"));
	}

	[Fact]
	public void PlayLoadsTheRaceWithTheCarOnShow()
	{
		// Loading shows 0% at the click and rises by 25% per frame, so ECDPlayScene loads after
		// four frames in all.
		Boot("Shop", "pref playercar2 1", "frames 1", "click function_next", "click function_play");
		Assert.Equal("Loading 0%", Text("Text_Loading"));
		Run("frames 1");
		Assert.Equal("Loading 25%", Text("Text_Loading"));
		Assert.Equal(0.25f, Obj("Image_LoadingBar").transform.localScale.x);
		Assert.False(Active("play_button") || Active("back_button"));
		Run("frames 3");
		Assert.Contains("level ECDPlayScene loaded", Output);
		// One more frame in the new scene makes the car on show, PlayerCar2, the active race car.
		Run("frames 1");
		Assert.True(Active("PlayerCar2"));
		Assert.False(Active("PlayerCar1"));
	}

	[Fact]
	public void BackAndEscapeLoadTheMenu()
	{
		// Menu is not in the project, so the host prints this line and the Shop scene stays; Count
		// matches whole output lines.
		Boot("Shop", "frames 1", "click function_back", "frames 4");
		Assert.Equal(1, Count("level Menu is not in the project; the scene stays"));
		// Escape starts the same loading screen as the back button and ends in a second "not in
		// the project" line.
		Run("key Escape", "frames 1");
		Assert.Equal("Loading 0%", Text("Text_Loading"));
		Run("frames 4");
		Assert.Equal(2, Count("level Menu is not in the project; the scene stays"));
	}

	[Fact]
	public void TurntableTurnsAndScrollsWithATouch()
	{
		// aboutY is private, so it is read through reflection before and after the touch.
		var aboutY = typeof(showcaseControl).GetField("aboutY", BindingFlags.Instance | BindingFlags.NonPublic);
		Boot("Shop", "frames 10");
		var showcase = Obj("Showcase");
		Assert.Equal(4, showcase.transform.eulerAngles.y, 3);
		var before = (float)aboutY.GetValue(showcase.GetComponent<showcaseControl>());
		Run("touch 0 5", "frames 1");
		// A touch at 5 followed by one frame must lower aboutY by exactly 30, written as 10 plus
		// 20.
		Assert.Equal(before - 10 - 20, (float)aboutY.GetValue(showcase.GetComponent<showcaseControl>()), 3);
	}
}
