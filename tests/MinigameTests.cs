/*
 * Plays the vegetable minigame by handler name through Play's stage and checks the screen text,
 * named objects, saved UserData and the static banner. sixFinds is shared by two tests: played in
 * order it ends with six vegetables found and the onion left as the seventh, so the ending tests
 * can add just one tap. Each test opens its own stage in a fresh save folder.
 */
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// One test for each thing the vegetable scene lets the player do, played through its handlers.
public class MinigameTests : Play
{
    // Every find but the onion, each the way the scene offers it.
    private static readonly string[] sixFinds = {
        "TapTomato", "PushButtonGetItem", "TapFlower", "TapCarrot", "PushButtonGetItem",
        "ClickWashituColorButton 0", "ClickWashituColorButton 0", "ClickWashituColorButton 1",
        "ClickWashituColorButton 2", "ClickWashituColorButton 2", "ClickWashituColorButton 2",
        "ClickWashituColorButton 3", "ClickWashituColorButton 3", "ClickWashituColorButton 3",
        "TapOkura", "PushButtonGetItem", "TapToumorokoshi", "PushButtonGetItem", "TapKinoko", "PushButtonGetItem",
        "TapLiving5LeftWindow", "TapLiving5LeftWindow", "TapNasu", "PushButtonGetItem", "PointerDownZoomClose",
    };

    [Fact]
    public void StartResetsTheVegetablesAndTheLockAndShowsHelp()
    {
        // The save starts with tomato, onion and the quest lock at 1, so the zero sum below can
        // only come from starting the scene, which clears them and saves.
        string screen = Given(u => u.hasMinigameTomato = u.hasMinigameOnion = u.hasClearedMinigameQuest = 1, "MinigameManager").Screen();
        Assert.Contains("view: LIVING3  buttons: left right  banner", screen);
        Assert.Contains("help: help1", screen);
        Assert.DoesNotContain("found:", screen);
        UserData saved = Saved();
        Assert.Equal(0, saved.hasMinigameTomato + saved.hasMinigameOnion + saved.hasClearedMinigameQuest);
        Assert.DoesNotContain("help:", Do("PointerDownHelp1"));
    }

    [Fact]
    public void EachFindGreysItsEntry()
    {
        Open("MinigameManager");
        // The tomato is tapped here and again at the start of sixFinds, yet the found list below
        // names it once.
        Assert.Contains("item: 「トマト」を見つけた！ [tomato]", Do("TapTomato"));
        // Okura stays hidden until the washitu colour button sequence in sixFinds has been
        // entered.
        Assert.False(Shown("okura"));
        string screen = Do(sixFinds);
        Assert.Contains("found: tomato carrot okura toumorokoshi kinoko nasu", screen);
        // The open pencase sprite comes from that same button sequence.
        Assert.Equal("s_openPencase", stage.Get<Image>("pencase").sprite.name);
        Assert.Equal(1, Saved().hasMinigameNasu);
    }

    [Fact]
    public void SeventhFindEndsInTheTrueEnding()
    {
        Open("MinigameManager");
        Text popup = stage.Get<Text>("textGetItem");
        Do(sixFinds);
        // The onion is the seventh find, and tapping it moves to the ending scene.
        Assert.Contains("scene: TrueEndingScene", Do("TapOnion"));
        Assert.Equal("全ての野菜を見つけたようだ。", popup.text);
        Assert.Null(BannerView.Showing);
        Assert.Equal(1, Saved().isClearedMinigame);
    }

    [Fact]
    public void HintLightMenuHelpHomeAndLinksWorkAsInTheHouse()
    {
        Open("MinigameManager");
        Assert.Contains("hint: テーブルの上をよく見てみよう。", Do("PushButtonHint"));
        // Once the tomato is taken, the hint moves on to a later step, and the "offline" command
        // makes the hint report a failure.
        Assert.Contains("hint: 和室のカベにかかっているお花", Do("PushButtonHintClose", "TapTomato", "PushButtonGetItem", "PushButtonHint"));
        Assert.Contains("hint: 動画の取得に失敗したのじゃ", Do("PushButtonHintClose", "offline", "PushButtonHint"));
        // One switch tap still leaves the chair too dark, and the next line's second tap is what
        // opens the chair view.
        Assert.Contains("message: 暗くてよく見えないのう…。", Do("PushButtonHintClose", "TapNearWashitu2Switch", "TapNearWashitu2Chair"));
        Assert.Contains("view: WASHITU2_CHAIR ", Do("TapNearWashitu2Switch", "TapNearWashitu2Chair"));
        Assert.Contains("menu: open", Do("PushButtonMenuOpen"));
        Assert.Contains("help: help1", Do("PushButtonHelp"));
        Assert.DoesNotContain("help:", Do("PushButtonHelpClose"));
        Assert.Contains("#脱出ゲーム", Do("PushButtonShare", "PushButtonTweet"));
        // The review link depends on the platform, so the test sets Android first; Dispose puts
        // the platform back.
        Assert.Contains("opened: market://", Do("platform Android", "PushButtonReview"));
        Assert.Contains("scene: TitleScene", Do("PushButtonHome"));
    }
}
