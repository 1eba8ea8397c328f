using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// One test for each thing the escape-game scene lets the player do, played through its handlers.
public class EscapeTests : Play
{
    /// <summary>
    /// This lets a test call a handler itself, as the window and home tests do, and then move the
    /// clock by hand.
    /// </summary>
    private GameManager Game => (GameManager)stage.Manager;

    [Fact]
    public void StartShowsHelpOnLiving3WithMusicBannerAndTimer()
    {
        string screen = Open().Screen();
        Assert.Contains("view: LIVING3  buttons: left right  banner", screen);
        Assert.Contains("help: help1", screen);
        Assert.Contains("sounds: game", screen);
        Assert.True(ProcessTimer.IsRunning);
        Assert.Contains("help: help2", Do("PointerDownHelp1"));
        Assert.Contains("help: help3", Do("PointerDownHelp2"));
        Assert.DoesNotContain("help:", Do("PointerDownHelp3"));
        Assert.Equal(1, Saved().sawOpening);
    }

    [Fact]
    public void MovesRoundTheRingIntoCloseUpsAndThroughDoors()
    {
        // With key1 already used, the LIVING2 door opens straight into ROUKA.
        Given(u => u.hasUsedKey1 = 1);
        Assert.Contains("view: LIVING4 ", Do("PointerDownMoveRight"));
        // Three more rights from LIVING4 come round to LIVING2, so right wraps at the end of the
        // ring.
        Assert.Contains("view: LIVING2 ", Do("PointerDownMoveRight", "PointerDownMoveRight", "PointerDownMoveRight"));
        Assert.Contains("view: LIVING1 ", Do("PointerDownMoveLeft"));
        Assert.Contains("view: LIVING1_SHELF  buttons: back ", Do("TapNearLiving1Shelf"));
        Assert.Contains("view: LIVING1  buttons: left right ", Do("PointerDownMoveBack"));
        string door = Do("PointerDownMoveRight", "TapNearLiving2Door");
        Assert.Contains("view: ROUKA  buttons: back ", door);
        Assert.Contains("sounds: door_open", door);
        Assert.DoesNotContain("move_button", door);
    }

    [Fact]
    public void PickingUpFillsTheFirstFreeSlotUntilFive()
    {
        Open();
        string screen = Do("TapItemZoukin");
        Assert.Contains("item: これは「ぞうきん」じゃな。 [zoukin]", screen);
        Assert.Contains("inventory: zoukin - - - -", screen);
        Assert.DoesNotContain("item:", Do("PushButtonGetItem"));
        Assert.Equal(1, Saved().hasZoukin);

        // All five slots hold something, so the cap is refused, stays in the scene and is not
        // saved.
        Given(u => u.hasZoukin = u.hasHataki = u.hasDriver = u.hasKey1 = u.hasOil = 1);
        screen = Do("TapCap");
        Assert.Contains("message: アイテムがいっぱいでこれ以上は持てないのじゃ。", screen);
        Assert.True(Shown("cap"));
        Assert.Equal(0, Saved().hasCap);
    }

    [Fact]
    public void UsingAnItemEmptiesItsSlotAndOtherwiseTheTargetAnswers()
    {
        Given(u => u.hasDriver = 1);
        Do("select 1", "TapLiving1LeftPicture");
        // The driver's slot is empty once the driver has been used on the picture.
        Assert.Contains("inventory: - - - - -", Do("TapNearLiving1Shelf"));
        Assert.Equal(1, Saved().hasUsedDriver);
        Assert.True(Shown("fallenPicture"));

        Given(u => u.hasZoukin = 1);
        // A dry cloth on a stain only answers; the wet one cleans, as the cap test shows.
        Assert.Contains("message: 乾いたぞうきんでは", Do("select 1", "TapBathYogore"));
        // A wrong item on the hall door plays tonton and answers without opening.
        string locked = Do("select 1", "TapRoukaDoor");
        Assert.Contains("message: うまく開かないのう", locked);
        Assert.Contains("sounds: tonton", locked);
    }

    [Fact]
    public void TextPuzzleWrapsAndItsAnswerOpensTheShelfForTheDuster()
    {
        Open();
        Text over = Get<Text>("textList[0]");
        // Left from entry 0 wraps to entry 4; two rights then go 4, 0, 1.
        Do("ClickLeftTextButton 0");
        Assert.Equal(TextQuest.overStringList[4], over.text);
        Do("ClickRightTextButton 0", "ClickRightTextButton 0");
        Assert.Equal(TextQuest.overStringList[1], over.text);
        // Column 0 now stands one step on and columns 1 and 2 two steps on, which clears the
        // quest.
        Do("ClickRightTextButton 1", "ClickRightTextButton 1", "ClickRightTextButton 2", "ClickRightTextButton 2");
        Assert.Equal(1, Saved().hasClearedTextQuest);
        Assert.Equal("s_openShelf", Get<Image>("living1Shelf").sprite.name);
        Assert.Contains("inventory: hataki - - - -", Do("TapShelfLightEffect"));
    }

    [Fact]
    public void DusterClearsTheWebThenTheWoodBoardOpensTheDoor()
    {
        Given(u => u.hasHataki = 1);
        Do("PointerDownMoveRight", "select 1", "TapLiving4DoorBoard");
        // A destroyed object compares equal to null, so this proves the web is gone.
        Assert.True(stage.Objects["spiderWeb"] == null);
        Assert.Equal(1, Saved().hasUsedHataki);
        Assert.Contains("zoom: zoomWoodFrame", Do("TapLiving4DoorBoard"));
        // One tap each on switches 0 to 2; switch 2 then shows colorList[1], the index
        // CORRECT_LIST asks of it.
        Do("ClickWoodBoardSwicth 0", "ClickWoodBoardSwicth 1", "ClickWoodBoardSwicth 2");
        Assert.Equal(WoodBoard.colorList[1], Get<Image>("woodSwitch[2]").color);
        // The fourth switch completes the board, so the view moves on to WASHITU1.
        string screen = Do("ClickWoodBoardSwicth 3");
        Assert.Contains("view: WASHITU1 ", screen);
        Assert.Contains("sounds: switch2 correct sliding_door", screen);
        Assert.Equal(1, Saved().hasClearedWoodBoardQuest);
    }

    [Fact]
    public void LightOrderPutsTheLightsOutAndTheDarkShowsTheDriver()
    {
        Open();
        Assert.Contains("view: WASHITU2_SWITCH ", Do("TapNearWashitu2Switch"));
        Do(WashituSwitch.CORRECT_LIST.Select(n => "ClickLightSwitch " + n).ToArray());
        Assert.True(Shown("LightGroup[0]"));
        Assert.Equal(1, Saved().hasClearedWashituLightQuest);
        Do("PointerDownMoveBack");
        Assert.Contains("message: 暗くてよく見えないのう…。", Do("TapNearWashitu2Mirror"));
        Assert.Contains("inventory: driver - - - -", Do("TapWashitu1LightEffect"));
        Assert.Contains("view: WASHITU2 ", Do("TapNearWashitu2Switch"));
        Assert.False(Shown("LightGroup[0]"));
        Assert.Contains("view: WASHITU2_CHAIR ", Do("TapNearWashitu2Chair"));
    }

    [Fact]
    public void DriverFreesTheFirstKeyWhichOpensTheRedDoorForGood()
    {
        Given(u => u.hasDriver = 1);
        Do("select 1", "TapLiving1LeftPicture");
        Assert.Contains("inventory: key1 - - - -", Do("TapKey1", "PushButtonGetItem"));
        Assert.Contains("view: ROUKA ", Do("PointerDownMoveLeft", "TapNearLiving2Door", "select 1", "TapLiving2Door"));
        Assert.Equal(1, Saved().hasUsedKey1);
        Assert.Contains("view: LIVING2 ", Do("PointerDownMoveBack"));
        Assert.Contains("view: ROUKA ", Do("TapNearLiving2Door"));
    }

    [Fact]
    public void ChairHidesTheBatteryThatLightsThePhone()
    {
        Open();
        Assert.False(Shown("washituBattery"));
        Do("TapNearWashitu2Chair", "TapWashitu2Chair");
        Assert.Contains("inventory: battery - - - -", Do("TapWashitu2Battery"));
        Do("PointerDownMoveBack", "select 1", "TapPhone");
        Assert.True(Shown("groupPhoneDisplay"));
        Assert.Equal(1, Saved().hasUsedBattery);
    }

    [Fact]
    public void KitchenClockAtTwelveEighteenGivesOilForTheHallDoor()
    {
        Open();
        Do("TapNearLiving3RightDoor");
        // Twelve taps on the left and eighteen on the right set the clock to 12:18.
        Do(Enumerable.Repeat("ClickKitchenLeftOverButton", 12).Concat(Enumerable.Repeat("ClickKitchenRightOverButton", 18)).ToArray());
        Assert.Equal("12", Get<Text>("textLeftTime").text);
        Assert.Equal(1, Saved().hasClearedKitchenTimeQuest);
        Do("TapOil", "PushButtonGetItem", "PointerDownZoomClose");
        Assert.Contains("view: BATH1 ", Do("select 1", "TapRoukaDoor"));
        Assert.Equal(1, Saved().hasUsedOil);
    }

    [Fact]
    public void CapFitsTheTapWhoseWaterWetsTheClothThatCleansTheStains()
    {
        Given(u => u.hasZoukin = 1);
        Assert.Contains("inventory: zoukin cap - - -", Do("TapNearBath1Basket", "TapCap", "PushButtonGetItem", "PointerDownZoomClose"));
        Do("TapNearLiving3Suidou", "select 2", "TapLiving3Suidou");
        Assert.True(Shown("suidouCap"));
        // After the cap is fitted, each tap toggles the water: on, off, on again.
        Do("TapLiving3Suidou");
        Assert.True(Shown("suidouWater"));
        Do("TapLiving3Suidou");
        Assert.False(Shown("suidouWater"));
        Do("TapLiving3Suidou");
        // Using the cloth in the water turns it into wet_zoukin in slot 1, and the cap's slot is
        // empty.
        Assert.Contains("inventory: wet_zoukin - - - -", Do("select 1", "TapSuidouWater"));
        Do("PushButtonGetItem", "PointerDownZoomClose", "select 1", "TapWindowYogore", "TapBathYogore", "TapWashituYogore");
        UserData saved = Saved();
        Assert.Equal(3, saved.hasDeletedWindowYogore + saved.hasDeletedBathYogore + saved.hasDeletedWashituYogore);
        Assert.True(stage.Objects["yogoreWindow"] == null);
    }

    [Fact]
    public void TableDigitsGiveThePencilThatMarksTheCalendarForTheBathKey()
    {
        Open();
        // Two taps on digit 0 and seven on digit 1 give WashituText.CORRECT, 2 and 7.
        Do("TapTableNumberButton 0", "TapTableNumberButton 0");
        Do(Enumerable.Repeat("TapTableNumberButton 1", 7).ToArray());
        Assert.Equal("7", Get<Text>("washituTexts[1]").text);
        Assert.Contains("inventory: akapen - - - -", Do("TapAkapen", "PushButtonGetItem"));
        Do("select 1");
        // This taps every day whose Callendar.CORRECT entry is 1, over days 0 to 30.
        Do(Enumerable.Range(0, 31).Where(d => Callendar.CORRECT[d] == 1).Select(d => "TapCallenderNumber " + d + " Check" + d).ToArray());
        Assert.Equal(1, Saved().hasClearedCalendarQuest);
        Assert.Contains("inventory: key2 - - - -", Do("TapKey2"));
        Assert.Contains("view: BATH2 ", Do("PushButtonGetItem", "select 1", "TapBath1Door"));
    }

    [Fact]
    public void FridgeGivesTheCarrotForTheRabbitWhoseToyMovesTheDog()
    {
        Open();
        for (int i = 0; i < 4; i++) {
            // Each gauge takes four taps per unit of Reizouko.CORRECT, truncated, so 0.75 would
            // take 3 taps.
            Do(Enumerable.Repeat("ClickReizoukoMemori " + i, (int)(Reizouko.CORRECT[i] * 4)).ToArray());
        }
        Assert.Equal(1, Saved().hasClearedReizoukoQuest);
        Assert.Contains("inventory: carrot - - - -", Do("TapCarrot"));
        Do("PushButtonGetItem", "select 1", "TapNearRabbit");
        Assert.Equal("s_happyRabbit", Get<Image>("rabbit").sprite.name);
        Assert.Contains("sounds: dog1", Do("TapNearDogToy", "PushButtonGetItem", "TapNearEntranceDoor"));
        Do("select 1", "TapNearRoukaDog");
        Assert.True(Shown("dog2"));
        Assert.Contains("view: ENTRANCE ", Do("TapNearEntranceDoor"));
    }

    [Fact]
    public void StoveArrowsGiveThePizzaForThePlate()
    {
        Open();
        Do("TapNearLiving3Stove");
        for (int i = 0; i < 4; i++) {
            // Arrow i is tapped Arrow.CORRECT[i] times; when all four are right, the stove door
            // slides open.
            Do(Enumerable.Repeat("ClickArrowSwitch " + i, Arrow.CORRECT[i]).ToArray());
        }
        Assert.Equal(new Vector3(-54, -568, 0), stage.Objects["stoveDoor"].transform.localPosition);
        Assert.Contains("inventory: pizza - - - -", Do("TapStoveLightEffect"));
        Do("PushButtonGetItem", "PointerDownZoomClose", "select 1", "TapRightPlate");
        Assert.True(Shown("pizza"));
        Assert.Equal(1, Saved().hasUsedPizza);
    }

    [Fact]
    public void BathSwitchesGiveTheCoinForThePigBoxKey()
    {
        Open();
        for (int i = 0; i < 7; i++) {
            Do(Enumerable.Repeat("ClickBathColorSwitch " + i, ColorSwitch.CORRECT[i]).ToArray());
        }
        Assert.Equal(1, Saved().hasClearedColorSwitchQuest);
        Assert.Contains("inventory: coin - - - -", Do("TapColorSwitchLightEffect"));
        Do("PushButtonGetItem", "TapLiving1PigBox", "select 1", "TapPigBox");
        Assert.Equal(new Vector3(-95, 5, 0), stage.Objects["key3"].transform.localPosition);
        Assert.Equal(1, Saved().hasUsedCoin);
        Assert.Contains("inventory: key3 - - - -", Do("TapKey3"));
    }

    [Fact]
    public void ThirdKeyOnTheFrontDoorEndsTheGame()
    {
        Given(u => u.hasKey3 = 1);
        AudioSource bgm = stage.Objects["AudioManager"].GetComponent<AudioSource>();
        Assert.NotNull(BannerView.Showing);
        Assert.Contains("scene: EndingScene", Do("select 1", "TapEntranceDoor"));
        // Ending destroys the banner, lowers the music and saves isCleared.
        Assert.Null(BannerView.Showing);
        Assert.True(bgm.volume < 1);
        Assert.Equal(1, Saved().isCleared);
    }

    [Fact]
    public void WindowOpensThenShowsTheBirdsBeforeItCanBeClosed()
    {
        Open();
        Assert.Contains("sliding_door", Do("TapLiving5LeftWindow"));
        Game.TapLiving5LeftWindow();
        // At 10.5 s the birds still fly and the close button is hidden; by 11.5 s it is back.
        Engine.Advance(10.5f);
        Assert.False(Shown("buttonZoomClose"));
        Assert.Equal("animFlyBird(Clone)", stage.Objects["canvasAnimation"].transform.Find("animFlyBird(Clone)").name);
        Engine.Advance(1f);
        Assert.True(Shown("buttonZoomClose"));
        Assert.True(Shown("zoomWindowView"));
    }

    [Fact]
    public void HintAfterTheAdTellsTheNextStepAndOfflineTellsTheError()
    {
        Open();
        Assert.Contains("hint: ソファの近くに何か落ちてた気がするのう…。", Do("PushButtonMenuOpen", "PushButtonHint"));
        Assert.DoesNotContain("hint:", Do("PushButtonHintClose"));
        // With the network unreachable, the rewarded ad cannot load, so the hint panel shows the
        // error instead.
        Assert.Contains("hint: 動画の取得に失敗したのじゃ", Do("offline", "PushButtonHint"));
        stage.Close();
        Assert.Equal(1, Saved().hintCount);
    }

    [Fact]
    public void LeavingSavesTheSessionAndANewStartRestoresIt()
    {
        Open();
        Do("PointerDownHelp1", "PointerDownHelp2", "PointerDownHelp3", "TapItemZoukin");
        // Leaving and starting again keeps the four taps, the cloth in slot 1 and help already
        // read.
        Restart();
        Assert.Equal(4, Saved().tapCount);
        Assert.True(Saved().timeCount >= 0);
        string screen = Do("TapItemZoukin");
        Assert.Contains("(nothing to tap there)", screen);
        Assert.Contains("inventory: zoukin - - - -", screen);
        Assert.DoesNotContain("help:", screen);
    }

    [Fact]
    public void MenuHelpMessageAndZoomPanelsOpenAndClose()
    {
        Open();
        Assert.Contains("menu: open", Do("PushButtonMenuOpen"));
        Assert.DoesNotContain("menu:", Do("PushButtonMenuClose"));
        Assert.Contains("help: help1", Do("PushButtonMenuOpen", "PushButtonHelp"));
        Assert.DoesNotContain("help:", Do("PushButtonHelpClose"));
        Assert.Contains("message:", Do("TapLiving5Kakejiku"));
        Assert.DoesNotContain("message:", Do("PointerDownMessage"));
        Assert.Contains("zoom: zoomBook", Do("TapNearLiving4Book"));
        Assert.Contains("buttons: left right ", Do("PointerDownZoomClose"));
    }

    [Fact]
    public void HomeGoesToTheTitleOnce()
    {
        Open();
        AudioSource.Played.Clear();
        Game.PushButtonHome();
        Game.PushButtonHome();
        // The second press is ignored, so game_start plays only once.
        Assert.Single(AudioSource.Played, "game_start");
        Assert.Contains("scene: TitleScene", Do(""));
    }

    [Fact]
    public void ShareTweetAndStoreLinksFollowThePlatform()
    {
        Open();
        Assert.Contains("shared: ", Do("PushButtonShare"));
        Assert.Contains("#脱出ゲーム", Do("PushButtonTweet"));
        Assert.Contains("opened: http://links.example/velrebexApp", Do("PushButtonMoreApp"));
        // Review opens nothing on the default LinuxPlayer, but opens a store link on Android and
        // on iPhone.
        Assert.DoesNotContain("opened:", Do("PushButtonReview"));
        Assert.Contains("opened: market://details?id=", Do("platform Android", "PushButtonReview"));
        Assert.Contains("opened: itms-apps://", Do("platform IPhonePlayer", "PushButtonReview"));
    }

    [Fact]
    public void FlagAllResetSavesEveryFlagAtZero()
    {
        // Flags from several groups are set to 1; after the reset the save must match a fresh
        // UserData.
        Given(u => u.hasKey3 = u.hasUsedCoin = u.hasClearedTextQuest = u.hasDeletedBathYogore = u.isCleared = u.tapCount = 1);
        Do("FlagAllReset");
        Assert.Equal(JsonUtility.ToJson(new UserData()), JsonUtility.ToJson(Saved()));
    }

    private T Get<T>(string key)
    {
        return stage.Get<T>(key);
    }
}
