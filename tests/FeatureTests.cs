/*
 * Each test starts a fresh game with Boot, optionally choosing the platform, the language and
 * saved PlayerPrefs. It then drives the game with Tap lines that name an object and what to press
 * on it. It checks the active scene objects and their alpha, sprite or text, the PlayerPrefs the
 * game wrote, and the text printed during the taps. The checks follow a Tap directly, so each one
 * expects fades and scene loads to be finished by the time Tap returns.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// One test for each thing that the game offers, from the loading screen to the scene-view marker.
/// </summary>
public class FeatureTests : Play
{
	[Fact]
	public void LoadingSliderFollowsTheLoadThenGameSceneOpens()
	{
		string printed = Boot();

		Assert.Contains("LoadingSlider value 0.5", printed);
		// The loading bar must print its halfway value before the scene switch is printed, so a
		// load that jumps straight to GameScene fails.
		Assert.True(printed.IndexOf("LoadingSlider value 0.5") < printed.IndexOf("scene GameScene"));
		Assert.Equal("GameScene", Engine.sceneName);
	}

	[Fact]
	public void ControlsAppearAfterTwoSecondsAndRoomsTurnInARing()
	{
		Boot();
		// Both halves must hold: the turn buttons are up, and game time has reached the two
		// seconds they wait for.
		Assert.True(Find("turnLBtn").activeSelf && Engine.time >= 2f);

		// Rooms 00 to 03 form a ring: turning left from Room00 wraps to Room03, and two right
		// turns then go from 03 to 00 to 01.
		Tap("GameManager turnL");
		Assert.True(Find("Room03").activeSelf);
		Assert.False(Find("Room00").activeSelf);

		Tap("GameManager turnR", "GameManager turnR");
		Assert.True(Find("Room01").activeSelf);
	}

	[Fact]
	public void ZoomFadesAPanelInAndBackStepsOut()
	{
		Boot();

		Tap("GameManager pushZoom00Btn 2");
		Assert.Equal(1f, Alpha("floor00Zoom00[2]"));
		Assert.True(Find("zoomDBtn").activeSelf && !Find("turnLBtn").activeSelf);

		Tap("GameManager zoomDown");
		Assert.Equal(0f, Alpha("floor00Zoom00[2]"));
		Assert.True(Find("turnLBtn").activeSelf && !Find("zoomDBtn").activeSelf);
	}

	[Fact]
	public void DoorsLeadIntoTheSubFloorsAndBack()
	{
		Boot(saved: new[] { "isBathroom=1", "isBedroom=1" });

		// Any exception printed while going through the bathroom doors fails the test, not just a
		// wrong end state.
		Assert.DoesNotContain("exception", Tap("GameManager turnR", "GameManager Btn_R01_BathroomDoor00_00", "GameManager Btn_R01_BathroomDoor"));
		Assert.Equal(1f, Alpha("FloorPanel04"));
		Assert.False(Find("Room01").activeSelf);
		Tap("GameManager pushZoom00Btn 0", "GameManager pushZoom01Btn 0");
		Assert.Equal(1f, Alpha("floor04Zoom01[0]"));
		// Three steps back out: from zoom01 to zoom00, from zoom00 to FloorPanel04, and out of the
		// panel to Room01 with the turn buttons restored.
		Tap("GameManager zoomDown", "GameManager zoomDown", "GameManager zoomDown");
		Assert.Equal(0f, Alpha("FloorPanel04"));
		Assert.True(Find("Room01").activeSelf && Find("turnLBtn").activeSelf);

		// Two left turns from Room01 go to Room00 and then Room03, where the bedroom door opens
		// FloorPanel06.
		Tap("GameManager turnL", "GameManager turnL", "GameManager Btn_R03_BedroomDoor00_00", "GameManager Btn_R03_BedroomDoor00");
		Assert.Equal(1f, Alpha("FloorPanel06"));
		Assert.False(Find("Room03").activeSelf);
	}

	[Fact]
	public void PickingUpPutsTheItemInTheFirstEmptySlot()
	{
		// Slot 0 already holds the driver, so the poker must land in slot 1.
		Boot(saved: new[] { "item0=Item_Driver_00" });

		string printed = Tap("GameManager Btn_Get_Poker_00");

		Assert.Equal("Item_Poker_00", Slot(1));
		Assert.False(Find("Image_Get_Poker_00").activeSelf);
		Assert.Contains("sound: getItemAudio", printed);
	}

	[Fact]
	public void SlotTapsSelectThenShowTheDetailThenClose()
	{
		Boot(saved: new[] { "item0=Item_Box_00" });

		// One slot button cycles: the first tap selects it at full alpha, the second shows the
		// item and its text, and the third closes the panel.
		Tap("ItemManager pushItemBtn00");
		Assert.Equal(1f, Find("ItemListButton[0]").GetComponent<Image>().color.a);
		Tap("ItemManager pushItemBtn00");
		Assert.True(Find("Item_Box_00").activeSelf);
		Assert.Equal("金属の箱を手に入れた。", Message());
		Tap("ItemManager pushItemBtn00");
		Assert.False(Find("ItemPanel").activeSelf);

		Tap("ItemManager pushItemBtn00", "ItemManager pushItemBtn00");
		Assert.Equal("金属の箱だ。", Message());
		Tap("ItemManager pushCloseBtn");
		Assert.False(Find("TextBox").activeSelf);
	}

	[Fact]
	public void UsingAnItemOnItsSpotPlaysTheMovieAndGivesTheReward()
	{
		// The poker sits in slot 0 and is flagged; the taps zoom into the fireplace and select the
		// poker before the fireplace spot is tapped.
		Boot(saved: new[] { "item0=Item_Poker_00", "Item_Poker_00=1" });
		Tap("GameManager turnR", "GameManager Btn_R01_Fireplace_00", "ItemManager pushItemBtn00");

		string printed = Tap("GameManager Btn_R01_Fireplace_01");

		Assert.Contains("Movie_Poker00 faded in", printed);
		Assert.Contains("sound: poker", printed);
		// The reward box takes slot 0, so the used poker has left the inventory.
		Assert.Equal("Item_Box_00", Slot(0));
		Assert.Equal(1f, Alpha("floor01Zoom02[1]"));
		// No isBathroom flag is saved in this test, so the bathroom door answers with
		// doNotOpenAudio.
		Assert.Contains("sound: doNotOpenAudio", Tap("GameManager Btn_R01_BathroomDoor00_01"));
	}

	/// <summary>
	/// answer holds the taps on each dial; one tap short stays shut, the last opens the next view,
	/// and the solved dial ignores taps.
	/// </summary>
	[Theory]
	[InlineData("isPoker", "Btn_R01_Fireplace_00", "Btn_BoxAlpha", "2,1,0", "checkBox", "Item_Box_01")]
	[InlineData("isCoin00", "Btn_R00_Jukebox00_00", "Btn_JukeNumAlpha", "9,7,2,4", "checkJukeNum", "floor00Zoom02[0]")]
	[InlineData("isCoin01", "Btn_R00_Jukebox00_00", "Btn_JukeAlpha", "1,2,0,3", "checkJukeAlpha", "floor00Zoom03[1]")]
	[InlineData("isKitchen", "Btn_R05_Cabinet00_00", "Btn_Cabinet", "1,1,0,0,0,1", "checkCabinet", "floor05Zoom01[0]")]
	[InlineData("isOvenOn", "Btn_R05_Oven00_00", "Btn_R05_Knob", "9,2", "isOkOven", "floor05Zoom02[0]")]
	[InlineData("isSetCookie", "Btn_R01_Cookie00_00", "Btn_R05_Cookie", "0,0,1,0,1,1,0,1", "isOkCookie", "floor01Zoom03[1]")]
	[InlineData("isSetBellows", "Btn_R02_Windmill00_00", "Btn_WindNum", "9,3,7,9", "checkWindNum", "floor02Zoom03[0]")]
	[InlineData("isSetDish01", "Btn_R02_Table00_00", "Btn_TableNum", "1,3,3,7,5", "checkTableNum", "floor02Zoom02[0]")]
	public void DialsOpenOnTheirAnswerOnly(string saved, string open, string dial, string answer, string solved, string opened)
	{
		Boot(saved: new[] { saved + "=1" });
		Tap("GameManager " + open);
		// Each answer count becomes that many taps on its dial index: "2,1,0" gives dial 0 twice
		// and dial 1 once, three taps in all, and dial 2 none.
		string[] taps = answer.Split(',').SelectMany((count, index) => Enumerable.Repeat($"GameManager {dial} {index}", int.Parse(count))).ToArray();

		// All but the last tap leave the flag at 0; for "2,1,0" that is two taps, one short on
		// dial 1.
		Tap(taps.SkipLast(1).ToArray());
		Assert.Equal(0, PlayerPrefs.GetInt(solved));
		Tap(taps.Last());
		Assert.Equal(1, PlayerPrefs.GetInt(solved));
		Assert.True(Find(opened).activeSelf && Alpha(opened) == 1f);

		Assert.DoesNotContain("sound:", Tap(taps.Last()));
	}

	[Fact]
	public void BatterySetInTheTurnedRemoteGivesTheLoadedRemote()
	{
		Boot(saved: new[] { "item0=Item_RemoteController_00", "item1=Item_Battery_00" });
		// Select the remote, open its detail, then tap the remote there to turn it, which swaps
		// its detail sprite to _01.
		Tap("ItemManager pushItemBtn00", "ItemManager pushItemBtn00", "GameManager Btn_Item_RemoteController_00");
		Assert.Equal("Item_RemoteController_01", Find("Item_RemoteController_00").GetComponent<Image>().sprite.name);

		// With the battery in slot 1 selected, tapping the turned remote loads it: slot 0 becomes
		// _02 and slot 1's button is hidden.
		string printed = Tap("ItemManager pushItemBtn01", "GameManager Btn_Item_RemoteController_00");

		Assert.Contains("sound: switchOn", printed);
		Assert.Equal("Item_RemoteController_02", Slot(0));
		Assert.False(Find("ItemListButton[1]").activeSelf);
	}

	[Fact]
	public void ASecondStartResumesItemsStatesAndHint()
	{
		Boot(saved: new[] { "isSetFireBellows=1", "checkJukeAlpha=1" });
		Tap("GameManager Btn_Get_Poker_00", "GameManager Btn_Get_Driver");
		Engine.Quit();

		Boot();

		// Both picked items come back in pick-up order, and the saved flags restore the room
		// sprite, the solved jukebox dial and a hint that matches the progress.
		Assert.Equal(new[] { "Item_Poker_00", "Item_Driver_00" }, new[] { Slot(0), Slot(1) });
		Assert.False(Find("Btn_Get_Poker").activeSelf);
		Assert.Equal("sp_Room01_01", Find("Room01").GetComponent<Image>().sprite.name);
		Assert.Equal("Sp_JukeAlpha_Num[2]", Find("Image_JukeAlpha[1]").GetComponent<Image>().sprite.name);
		Tap("MenuObject HintYesBtn");
		Assert.Equal("ドライバーで開くところを探してみよう。", Message("HintText"));
	}

	[Fact]
	public void TheLastKeyOnTheDoorEscapesToTheCredits()
	{
		Boot(saved: new[] { "item0=Item_LastKey_00", "Item_LastKey_00=1" });

		string printed = Tap("ItemManager pushItemBtn00", "GameManager Btn_R00_Door00_01");

		Assert.Contains("Movie_Door01 faded in", printed);
		Assert.Equal("CreditScene", Engine.sceneName);
		Engine.Quit();
		// The ending flag is in the PlayerPrefs file under the data folder once Quit has run.
		Assert.Contains("\"HappyEnd\":1", File.ReadAllText(Path.Combine(data, "PlayerPrefs.json")));
	}

	[Fact]
	public void HintOnADeviceAsksForAVideoAndFallsBackToAnInterstitial()
	{
		Boot(RuntimePlatform.IPhonePlayer, SystemLanguage.English);
		Tap("MenuObject hintBtn");
		Assert.True(Find("HintConfirm").activeSelf);

		string printed = Tap("MenuObject HintYesBtn");

		// The three ad lines must come in this order, with the interstitial as the fallback,
		// before the English hint shows.
		Assert.Contains("ad: banner hidden\nad: rewarded video asked for\nad: interstitial shown", printed);
		Assert.Equal("Let's see if anything can be used.", Message("HintText"));
		Tap("MenuObject hintCloseBtn");
		Assert.False(Find("hintCanvas").activeSelf);
	}

	[Fact]
	public void MenuHidesTheAdsAndGivesThemBackAndTheVolumeSliderLogs()
	{
		Boot();
		Tap("GameManager turnR");

		// Opening the menu swaps the custom-size ad shown in Room01 for the native movie ad, and
		// closing it swaps them back.
		string printed = Tap("GameManager menuOpen");
		Assert.True(Find("MenuCanvas").activeSelf);
		Assert.Contains("ad: hide custom-size ad", printed);
		Assert.Contains("ad: play native movie ad", printed);
		printed = Tap("GameManager menuClose");
		Assert.False(Find("MenuCanvas").activeSelf);
		Assert.Contains("ad: hide native movie ad", printed);
		Assert.Contains("ad: show custom-size ad", printed);

		Assert.Equal(0.5f, Find("VolumeSlider").GetComponent<Slider>().value);
		Tap("MenuObject openVolCanvas");
		Assert.True(Find("volumeCanvas").activeSelf);
		Assert.Contains("lever0.8", Tap("VolumeSlider value 0.8"));
	}

	[Fact]
	public void LeavingFadesToTheTitleOrTheStageSelect()
	{
		foreach (string scene in new[] { "Title", "Select" })
		{
			Boot();
			Tap($"MenuObject go{scene}Btn");
			Assert.Equal(scene + "Scene", Engine.sceneName);
			Assert.Equal(0f, Find("FadeManager").GetComponent<CanvasGroup>().alpha);
		}
	}

	[Fact]
	public void ReviewOpensThePlatformsStorePage()
	{
		Boot();
		Assert.Contains("url: market://details?id=", Tap("MenuObject goReviewBtn"));
		Boot(RuntimePlatform.IPhonePlayer);
		Assert.Contains("url: https://itunes.apple.com/", Tap("MenuObject goReviewBtn"));
	}

	[Fact]
	public void ShareSendsTheTextAndTheScreenshotPath()
	{
		Boot();
		Assert.Contains("share: 脱出ゲーム", Tap("MenuObject shareBtn"));
		Assert.Contains($"image: {data}/screenShot.png", Tap("ShareSystem OnPushShare"));
	}

	[Fact]
	public void AdsArePlacedOnTheRoomPanelHiddenAndShownAgain()
	{
		Boot(language: SystemLanguage.English, saved: new[] { "isBathroom=1" });
		// With English on Android, Room01 gets the native movie ad at the computed rectangle.
		// Entering the bathroom hides it, zooming back replays it, and leaving the room hides it.
		Assert.Contains("ad: native movie ad view at left 270, top 518, width 100, height 100", Tap("GameManager turnR"));
		Assert.Contains("ad: hide native movie ad", Tap("GameManager Btn_R01_BathroomDoor00_00"));
		Assert.Contains("ad: play native movie ad", Tap("GameManager zoomDown"));
		Assert.Contains("ad: hide native movie ad", Tap("GameManager turnL"));

		// The default Japanese boot places a custom-size ad in Room01 instead, and the next turn,
		// to Room02, hides it again.
		Boot();
		Assert.Contains("ad: custom-size ad", Tap("GameManager turnR"));
		Assert.Contains("ad: hide custom-size ad", Tap("GameManager turnR"));
	}

	[Fact]
	public void LowMemoryLogsThreeLines()
	{
		Boot();
		Assert.Contains("メモリやばいってよ:low\nGCするよ\n使ってなさそうなアセットを開放するよ", Tap("MemoryWarningReciever DidReceiveMemoryWarning low"));
	}

	[Fact]
	public void PuzzleChecksAcceptOnlyTheirItem()
	{
		Boot();
		// Each check returns True only for its own item: the mug fails the door but passes the
		// shining machine.
		Assert.Contains("returned True", Tap("MysteryManager isZoom_Door_00 Item_DoorKey_00"));
		Assert.Contains("returned False", Tap("MysteryManager isZoom_Door_00 Item_Mugcup_01"));
		Assert.Contains("returned True", Tap("MysteryManager isZoom_Machine_00_Shine Item_Mugcup_01"));
	}

	[Fact]
	public void GizmoIsDrawnInTheEditorOnly()
	{
		// Only the editor platform draws the yellow wire sphere.
		Assert.Contains("gizmo: wire sphere at (0, 0, 0), radius 0.3, RGBA(1, 0.92, 0.016, 1)", Boot(RuntimePlatform.OSXEditor));
		Assert.DoesNotContain("gizmo:", Boot());
	}
}
