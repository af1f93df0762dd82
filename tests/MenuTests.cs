/*
 * Drives the main menu through its window chain, shops, ads, help panel and level buttons, and
 * checks the results through window activity, saved PlayerPrefs values and lines in the player
 * log. Each test opens the menu with OpenMenu. It then clicks named buttons through Click, which
 * runs a frame after each one, or calls shop and help methods directly and runs frames itself.
 * PlayerPrefs written before OpenMenu act as the saved game the menu starts from.
 */
using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
	/// <summary>
	/// Passes only when exactly the given index of WindowLength is active, with the back button
	/// shown on every window but the first.
	/// </summary>
	static void AssertWindow (MenuScene scene, int window)
	{
		Assert.Equal (new[] { window }, Active (scene.Menu.WindowLength));
		Assert.Equal (window > 0, scene.Menu.BackButton.activeSelf);
	}

	[Fact]
	public void PlayMission0AndBackLeaveOneWindowOfTheChainActive ()
	{
		MenuScene scene = OpenMenu ();
		AssertWindow (scene, 0);
		Click (scene, "Play");
		AssertWindow (scene, 1);
		Click (scene, "Mission0");
		AssertWindow (scene, 2);
		Click (scene, "Back");
		AssertWindow (scene, 1);
	}

	[Fact]
	public void TheChainMovesOnAndBackNeverBelowTheFirstWindowWithOneClickSoundEach ()
	{
		MenuScene scene = OpenMenu ();
		Click (scene, "Play", "Mission0", "VehicleSelected", "WeaponSelected");
		AssertWindow (scene, 4);
		Click (scene, "Back", "Back", "Back", "Back", "Back");
		AssertWindow (scene, 0);
		// Four forward clicks and five Backs give 9 click sounds, so the fifth Back, pressed on
		// the first window, still plays one.
		Assert.Equal (9, Logged ("Sound: ButtonClick"));
		// Play and Mission0 bring the count to 11, and the car shop's right arrow, given two
		// frames, adds the twelfth.
		Click (scene, "Play", "Mission0");
		scene.CarShop.Click_Right_Btn ();
		Host.Frame (Frame);
		Host.Frame (Frame);
		Assert.Equal (12, Logged ("Sound: ButtonClick"));
	}

	[Fact]
	public void ABannerAtStartThenTwoInterstitialsAndTheOtherAdOnEveryThirdPlay ()
	{
		MenuScene scene = OpenMenu ();
		Assert.Equal (1, Logged ("Ad: banner at BannerTop"));
		// Four Play-and-Back rounds give three interstitials and one video ad, and the saved ad
		// counter ends at 1.
		for (int press = 0; press < 4; press++)
			Click (scene, "Play", "Back");
		Assert.Equal (3, Logged ("Ad: interstitial"));
		Assert.Equal (1, Logged ("Ad: video ad"));
		Assert.Equal (1, PlayerPrefs.GetInt ("ADDS_NUM"));
	}

	[Fact]
	public void MoreAndRateOpenTwoStoreAddresses ()
	{
		MenuScene scene = OpenMenu ();
		Click (scene, "More", "Rate");
		string[] opened = System.Array.FindAll (Log.Split ('\n'), l => l.StartsWith ("Open URL: https://"));
		Assert.Equal (2, opened.Length);
		Assert.NotEqual (opened [0], opened [1]);
		AssertWindow (scene, 0);
	}

	[Fact]
	public void AMissionIsBoughtWithEnoughCoinsAndItsLocksAndCoinTextsFollow ()
	{
		PlayerPrefs.SetInt ("totalcoins", 700);
		MenuScene scene = OpenMenu ();
		// With 700 coins Mission2 is refused: the chain stays on window 1, nothing is spent and
		// locks 1 and 2 stay shown.
		Click (scene, "Play", "Mission2");
		AssertWindow (scene, 1);
		Assert.Equal (700, PlayerPrefs.GetInt ("totalcoins"));
		Assert.Equal (new[] { 1, 2 }, Active (scene.Missions.Mission_Locks));
		// Mission1 costs 500: 700 − 500 leaves 200, the mission is saved as 1 and the chain moves
		// on.
		Click (scene, "Mission1");
		AssertWindow (scene, 2);
		Assert.Equal (200, PlayerPrefs.GetInt ("totalcoins"));
		Assert.Equal (1, PlayerPrefs.GetInt ("mission"));
		Click (scene, "Back");
		Assert.Equal (new[] { 2 }, Active (scene.Missions.Mission_Locks));
		Assert.Equal ("200", scene.Missions.Total_Coins.text);
		Assert.Equal ("200", scene.Menu.Total_Coins.text);
		// Mission2 takes all 1000 coins, and later clicks on either bought mission move on without
		// spending, even with 0 coins left.
		PlayerPrefs.SetInt ("totalcoins", 1000);
		Click (scene, "Mission1", "Back", "Mission2", "Back", "Mission2", "Back", "Mission1");
		AssertWindow (scene, 2);
		Assert.Equal (0, PlayerPrefs.GetInt ("totalcoins"));
		Assert.Equal (2, PlayerPrefs.GetInt ("mission"));
	}

	[Fact]
	public void PerksNeedTheirWeaponTierAndAChosenPerkMovesTheChainOn ()
	{
		MenuScene scene = OpenMenu ();
		Click (scene, "Play", "Mission0", "VehicleSelected", "WeaponSelected");
		// With the saved weapon at 0, perks 1 to 3 are refused and stay locked.
		Click (scene, "EMP", "Destruction", "godMode");
		AssertWindow (scene, 4);
		Assert.Equal (new[] { 1, 2, 3 }, Active (scene.Perks.Perks_Locks));
		// A saved weapon of 2 unlocks perks 1 and 2 once a click refreshes the perk window, and
		// godMode (index 3) stays refused.
		PlayerPrefs.SetInt ("weapon", 2);
		Click (scene, "godMode");
		AssertWindow (scene, 4);
		Assert.Equal (new[] { 3 }, Active (scene.Perks.Perks_Locks));
		Click (scene, "Destruction");
		AssertWindow (scene, 5);
		// Destruction is kept as 2, and choosing Boost after Back overwrites it with 0.
		Assert.Equal (2, MM_Handler.perkNo);
		Click (scene, "Back", "Boost");
		AssertWindow (scene, 5);
		Assert.Equal (0, MM_Handler.perkNo);
	}

	[Fact]
	public void TheCarShopStepsWithinItsCarsAndSellsThemInOrder ()
	{
		PlayerPrefs.SetInt ("totalcoins", 2500);
		MenuScene scene = OpenMenu ();
		Vehicle_Selection_Controller shop = scene.CarShop;
		Click (scene, "Play", "Mission0");
		// The left arrow on the first car stays there, and three right arrows stop at car 2.
		shop.Click_left_Btn ();
		Assert.Equal (new[] { 0 }, Active (shop.total_Cars));
		shop.Click_Right_Btn ();
		shop.Click_Right_Btn ();
		shop.Click_Right_Btn ();
		Assert.Equal (new[] { 2 }, Active (shop.total_Cars));
		Assert.True (shop.Buy_Pannel.activeSelf);
		Assert.False (shop.Select_btn.activeSelf);
		Assert.Equal ("2000", shop.Price_Text.text);
		// Car 2 costs 2000, and 2500 coins would pay for it, yet it is refused while car 1 is not
		// owned.
		shop.Buy_Car ();
		Assert.Equal (0, PlayerPrefs.GetInt ("car"));
		shop.Click_left_Btn ();
		Assert.Equal ("1000", shop.Price_Text.text);
		// Car 1 costs 1000: 2500 − 1000 leaves 1500, and the select button replaces the buy panel.
		shop.Buy_Car ();
		Host.Frame (Frame);
		Assert.Equal (1, PlayerPrefs.GetInt ("car"));
		Assert.Equal (1500, PlayerPrefs.GetInt ("totalcoins"));
		Assert.False (shop.Buy_Pannel.activeSelf);
		Assert.True (shop.Select_btn.activeSelf);
		shop.Click_Right_Btn ();
		shop.Buy_Car ();
		Assert.Equal (1, PlayerPrefs.GetInt ("car"));
		Assert.Equal (1500, PlayerPrefs.GetInt ("totalcoins"));
	}

	[Fact]
	public void TheWeaponShopSellsEachTierOnlyAfterTheOneBeforeIt ()
	{
		PlayerPrefs.SetInt ("totalcoins", 5000);
		MenuScene scene = OpenMenu ();
		Weapon_Selection_Handler shop = scene.WeaponShop;
		Click (scene, "Play", "Mission0", "VehicleSelected");
		// Four right arrows stop at weapon 3, whose 1500 price is refused while the tiers before
		// it are unowned.
		for (int i = 0; i < 4; i++)
			shop.Click_Right_Btn ();
		Assert.Equal (new[] { 3 }, Active (shop.total_Weapons));
		Assert.Equal ("1500", shop.Price_Text.text);
		shop.Buy_Weapon ();
		Assert.Equal (0, PlayerPrefs.GetInt ("weapon"));
		// Tiers 1, 2 and 3, bought in order, cost 3000 of the 5000 coins.
		shop.Click_left_Btn ();
		shop.Click_left_Btn ();
		shop.Buy_Weapon ();
		Host.Frame (Frame);
		shop.Click_Right_Btn ();
		shop.Buy_Weapon ();
		Host.Frame (Frame);
		shop.Click_Right_Btn ();
		shop.Buy_Weapon ();
		Host.Frame (Frame);
		Assert.Equal (3, PlayerPrefs.GetInt ("weapon"));
		Assert.Equal (2000, PlayerPrefs.GetInt ("totalcoins"));
		Assert.False (shop.Buy_Pannel.activeSelf);
		shop.Click_left_Btn ();
		shop.Click_left_Btn ();
		shop.Click_left_Btn ();
		shop.Click_left_Btn ();
		Assert.Equal (new[] { 0 }, Active (shop.total_Weapons));
	}

	[Fact]
	public void TooFewCoinsBuyNothing ()
	{
		PlayerPrefs.SetInt ("totalcoins", 400);
		MenuScene scene = OpenMenu ();
		// Every purchase fails: coins stay at 400, the three saved indexes stay 0 and the weapon
		// buy panel stays open.
		Click (scene, "Play", "Mission1");
		scene.CarShop.Click_Right_Btn ();
		scene.CarShop.Buy_Car ();
		Click (scene, "Mission0", "VehicleSelected");
		scene.WeaponShop.Click_Right_Btn ();
		scene.WeaponShop.Buy_Weapon ();
		Host.Frame (Frame);
		Assert.Equal (400, PlayerPrefs.GetInt ("totalcoins"));
		Assert.Equal (0, PlayerPrefs.GetInt ("mission") + PlayerPrefs.GetInt ("car") + PlayerPrefs.GetInt ("weapon"));
		Assert.True (scene.WeaponShop.Buy_Pannel.activeSelf);
	}

	[Fact]
	public void HelpPausesTheGameAndStepsThroughFourPages ()
	{
		Help help = OpenMenu ().Help;
		GameObject[] pages = { help.help1, help.help2, help.help3, help.help4 };
		// Help sets the time scale to 0. Back on the first page stays there, and five Nexts stop
		// on page 3, the last of four.
		help.btn_OnClick ("btnHelp");
		Assert.True (help.helpWindow.activeSelf);
		Assert.Equal (0f, Time.timeScale);
		help.btn_OnClick ("btnBack");
		Assert.Equal (new[] { 0 }, Active (pages));
		for (int i = 0; i < 5; i++)
			help.btn_OnClick ("btnNext");
		Assert.Equal (new[] { 3 }, Active (pages));
		help.btn_OnClick ("btnBack");
		Assert.Equal (new[] { 2 }, Active (pages));
		// btnClose leaves the window open; only btnOk hides it and restores a time scale of 1.
		help.btn_OnClick ("btnClose");
		Assert.True (help.helpWindow.activeSelf);
		help.btn_OnClick ("btnOk");
		Assert.False (help.helpWindow.activeSelf);
		Assert.Equal (1f, Time.timeScale);
	}

	[Fact]
	public void AButtonThatIsNotOnScreenIsRefusedAndTheChainStaysPut ()
	{
		MenuScene scene = OpenMenu ();
		// Program.Press returns null for an accepted button, and a frame follows each one so the
		// next window can show.
		foreach (string button in new[] { "Play", "Mission0", "VehicleSelected", "WeaponSelected", "Boost" }) {
			Assert.Null (Program.Press (button));
			Host.Frame (Frame);
		}
		// On window 5 WeaponSelected is not shown, so the press returns a message, the chain stays
		// at 5 and no sixth click sound is logged.
		Assert.Equal ("not on screen: WeaponSelected", Program.Press ("WeaponSelected"));
		Host.Frame (Frame);
		Assert.Equal (new[] { 5 }, Active (scene.Menu.WindowLength));
		Assert.Equal (5, Logged ("Sound: ButtonClick"));
	}

	[Fact]
	public void LevelButtonsLoadTheScenesInTurnAndQuit ()
	{
		MenuScene scene = OpenMenu ();
		// Exit only logs the quit line. Three next-level presses then load the road scene, build
		// index 2 and the menu again.
		scene.LevelButtons.pressExit ();
		Assert.Equal (1, Logged ("The game quits"));
		scene.LevelButtons.pressNextLevel ();
		Assert.NotNull (Scenes.Road);
		buttons level = scene.LevelButtons;
		level.pressNextLevel ();
		Assert.Equal (2, UnityEngine.SceneManagement.SceneManager.GetActiveScene ().buildIndex);
		level.pressNextLevel ();
		Assert.NotNull (Scenes.Menu);
	}

	[Fact]
	public void TheShowroomCarTurnsTwoDegreesAFrame ()
	{
		MenuScene scene = OpenMenu ();
		Click (scene, "Play", "Mission0");
		float before = scene.ShowroomCar.transform.localEulerAngles.y;
		// Ten frames of 0.05 s add 20 degrees, which is 2 per frame whatever the frame time.
		for (int i = 0; i < 10; i++)
			Host.Frame (0.05f);
		Assert.Equal (before + 20f, scene.ShowroomCar.transform.localEulerAngles.y, 2);
	}
}
