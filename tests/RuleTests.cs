/*
 * Each test boots the game and sets one precondition through saved PlayerPrefs, the platform or a
 * scene object. It then checks a single rule with taps, direct calls or messages, covering puzzle
 * input, inventory order, hints, ad callbacks and placement, and input during fades.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The rules that the game's features rest on.
/// </summary>
public class RuleTests : Play
{
	[Fact]
	public void PaintingOpensOnItsSequenceAndARetryAfterAWrongPassWorks()
	{
		Boot();
		Tap("GameManager Btn_R06_Painting00_00");

		// The wrong pass starts with panel 0, and the correct pass that follows must still solve,
		// so a wrong pass must not block a fresh try.
		Tap("GameManager Btn_R06_Painting 0", "GameManager Btn_R06_Painting 2", "GameManager Btn_R06_Painting 3", "GameManager Btn_R06_Painting 0", "GameManager Btn_R06_Painting 2", "GameManager Btn_R06_Painting 3");
		Assert.Equal(0, PlayerPrefs.GetInt("checkPaint"));

		Tap("GameManager Btn_R06_Painting 1", "GameManager Btn_R06_Painting 2", "GameManager Btn_R06_Painting 3", "GameManager Btn_R06_Painting 0", "GameManager Btn_R06_Painting 2", "GameManager Btn_R06_Painting 3");
		Assert.Equal(1, PlayerPrefs.GetInt("checkPaint"));
		Assert.Equal(1f, Alpha("floor06Zoom01[1]"));
	}

	[Fact]
	public void SelectingAnotherSlotDimsTheFirstAndMovesTheSelection()
	{
		Boot(saved: new[] { "item0=Item_Poker_00", "item1=Item_Driver_00" });
		Tap("GameManager Btn_R00_Box00_00");

		Tap("ItemManager pushItemBtn00", "ItemManager pushItemBtn01");

		// Only the selected slot is at full alpha; the slot selected before it drops to 0.4.
		Assert.Equal(0.4f, Find("ItemListButton[0]").GetComponent<Image>().color.a);
		Assert.Equal(1f, Find("ItemListButton[1]").GetComponent<Image>().color.a);
		Tap("GameManager Btn_R00_Box00_01");
		Assert.Equal(1, PlayerPrefs.GetInt("isDriver"));
		// The driver, not the poker selected first, is used on the box, and the poker stays in
		// slot 0.
		Assert.Equal("Item_Poker_00", Slot(0));
	}

	[Fact]
	public void ReloadClosesTheGapsBetweenSavedSlots()
	{
		Boot(saved: new[] { "item1=Item_Poker_00", "item3=Item_Driver_00" });

		// Saved in slots 1 and 3, the items load into slots 0 and 1, and the prefs are rewritten
		// to match, leaving item3 empty.
		Assert.Equal(new[] { "Item_Poker_00", "Item_Driver_00", null }, new[] { Slot(0), Slot(1), Slot(2) });
		Assert.Equal("Item_Driver_00", PlayerPrefs.GetString("item1"));
		Assert.Equal(string.Empty, PlayerPrefs.GetString("item3"));
	}

	[Fact]
	public void ASecondPickUpOfATakenItemDoesNothing()
	{
		Boot();
		Tap("GameManager Btn_Get_Poker_00");

		Assert.DoesNotContain("sound:", Tap("GameManager Btn_Get_Poker_00"));
		Assert.Null(Slot(1));
	}

	/// <summary>
	/// Step N means the same hint in both languages, and the step after the last gives the closing
	/// line.
	/// </summary>
	[Theory]
	[InlineData(SystemLanguage.English, 14, "If you use the keys of the bedroom, let's press the buttons of the painting. Let's look at the cheese.")]
	[InlineData(SystemLanguage.English, 22, "Let's escape with keys.")]
	[InlineData(SystemLanguage.English, 23, "It looks like nothing anymore. Let 's leave the room soon.")]
	[InlineData(SystemLanguage.Japanese, 22, "鍵を使って脱出しよう。")]
	public void HintTextFollowsTheLanguageAndTheStep(SystemLanguage language, int step, string hint)
	{
		// On the editor platform the hint shows straight after the Yes tap; HintCt 23 is one past
		// the last step, 22, so it gives the closing line.
		Boot(RuntimePlatform.OSXEditor, language, "HintCt=" + step);

		Assert.DoesNotContain("exception", Tap("MenuObject HintYesBtn"));
		Assert.Equal(hint, Message("HintText"));
	}

	[Theory]
	[InlineData(AdfurikunMovieRewardUtility.ADF_MovieStatus.PrepareSuccess, false, false)]
	[InlineData(AdfurikunMovieRewardUtility.ADF_MovieStatus.FailedPlaying, true, true)]
	[InlineData(AdfurikunMovieRewardUtility.ADF_MovieStatus.AdClose, true, false)]
	public void RewardCallbackShowsTheHintOnCloseAndOnFailure(AdfurikunMovieRewardUtility.ADF_MovieStatus status, bool hint, bool interstitial)
	{
		Boot();

		// The callback gets an ArrayList holding the status as an int and two empty strings. Only
		// a close or a failure shows the hint, and only a failure also shows an interstitial.
		string printed = Printed(() => Find("Moviepop").SendMessage("MovieRewardCallback", new ArrayList { (int)status, string.Empty, string.Empty }));

		Assert.Equal(hint, Find("hintCanvas").activeSelf);
		Assert.Equal(interstitial, printed.Contains("ad: interstitial shown"));
	}

	/// <summary>
	/// A panel 200 x 200 whose centre is 300 above or below the middle of the 640 x 1136 screen.
	/// </summary>
	[Theory]
	[InlineData(RuntimePlatform.Android, 300f, "left 220, top 168, width 200, height 200")]
	[InlineData(RuntimePlatform.Android, -300f, "left 220, top 768, width 200, height 200")]
	[InlineData(RuntimePlatform.IPhonePlayer, 300f, "left 110, top 84, width 100, height 100")]
	public void AdRectangleIsComputedFromThePanel(RuntimePlatform platform, float y, string rectangle)
	{
		// Worked for Android at y 300: the screen centre is 568 from the top and the panel centre
		// 268, so its top edge is 100 higher at 168 and its left edge is 320 - 100 = 220. iPhone
		// halves every value.
		Boot(platform);
		Find("panelObj3").transform.localPosition = new Vector3(0f, y, 0f);
		Find("panelObj3").GetComponent<RectTransform>().sizeDelta = new Vector2(200f, 200f);

		Assert.Contains(" at " + rectangle, Tap("GameManager setAdFuriPanel3 panelObj3"));
	}

	[Fact]
	public void TapsAreIgnoredWhileAFadeRuns()
	{
		Boot();
		GameManager game = Find("GameManager").GetComponent<GameManager>();

		// Called directly with no frames between, so the turn and the second zoom arrive while the
		// first fade runs and must be dropped; the 30 frames then let that fade finish.
		game.pushZoom00Btn(2);
		game.turnR();
		game.pushZoom00Btn(3);
		for (int frame = 0; frame < 30; frame++)
		{
			Engine.Frame();
		}

		Assert.Equal(1f, Alpha("floor00Zoom00[2]"));
		Assert.Equal(0f, Alpha("floor00Zoom00[3]"));
		Assert.True(Find("Room00").activeSelf && !Find("Room01").activeSelf);
	}
}
