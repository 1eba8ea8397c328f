/*
 * Checks the rules that play in the house and vegetable scenes rests on, through Play's stage.
 * Each test seeds progress with Given or starts fresh with Open, drives handlers by name with Do,
 * then reads screen text, named objects' sprites, colours, text and positions, and the saved
 * UserData. A few tests call manager methods directly and step time with Engine.Advance to catch a
 * fade halfway. They then use stage.Do, which reports a tap dropped while input is off.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

// The rules that play rests on: inventory, puzzles' wheels and wrong tries, restoring, hints, fades.
public class RuleTests : Play
{
    /// <summary>
    /// The cast holds only for stages opened with the default GameManager, as the fade test does.
    /// </summary>
    private GameManager Game => (GameManager)stage.Manager;

    [Fact]
    public void UsedSlotIsTheFirstFilledAgain()
    {
        Given(u => u.hasZoukin = u.hasHataki = u.hasDriver = 1);
        Assert.Contains("inventory: zoukin hataki driver - -", stage.Screen());
        // Slot 2 holds hataki, and using it on the door board frees that slot; the cap then fills
        // slot 2 rather than slot 4.
        Do("select 2", "TapLiving4DoorBoard");
        Assert.Contains("inventory: zoukin cap driver - -", Do("TapCap"));
    }

    [Fact]
    public void WrongOrNoItemLeavesTheInventoryAndSavesNoUse()
    {
        Given(u => u.hasZoukin = u.hasKey2 = 1);
        Assert.Contains("message: ドアにはロックがかかっているようじゃのう…。", Do("TapLiving2Door"));
        Assert.Contains("message: ドアにはロックがかかっているようじゃのう…。", Do("select 2", "TapLiving2Door"));
        // The asterisk goes with the slot picked by select 1, and neither the phone, the rabbit
        // nor the pig box takes the zoukin, so the inventory is unchanged.
        Assert.Contains("inventory: *zoukin key2 - - -", Do("select 1", "TapPhone", "TapNearRabbit", "TapPigBox"));
        UserData saved = Saved();
        Assert.Equal(0, saved.hasUsedZoukin + saved.hasUsedKey2);
    }

    [Fact]
    public void PuzzleWheelsWrapAround()
    {
        Open();
        // The sixth colour click and the fourth arrow click each bring the first switch back to
        // its first picture.
        Do(Enumerable.Repeat("ClickBathColorSwitch 0", 6).Concat(Enumerable.Repeat("ClickArrowSwitch 0", 4)).ToArray());
        Assert.Equal("colorSwitchPicture0", stage.Get<Image>("colorSwitch[0]").sprite.name);
        Assert.Equal("arrowSwitchPicture0", stage.Get<Image>("arrowSwitch[0]").sprite.name);
        Do("ClickWoodBoardSwicth 0");
        Assert.Equal(WoodBoard.colorList[0], stage.Get<Image>("woodSwitch[0]").color);
        // Ten taps bring the first number back to "0", and below, four memory clicks fill to 1 and
        // a fifth empties to 0.
        Do(Enumerable.Repeat("TapTableNumberButton 0", 10).ToArray());
        Assert.Equal("0", stage.Get<Text>("washituTexts[0]").text);
        Do(Enumerable.Repeat("ClickReizoukoMemori 0", 4).ToArray());
        Assert.Equal(1f, stage.Get<Image>("memoriGroup[0]").fillAmount);
        Do("ClickReizoukoMemori 0");
        Assert.Equal(0f, stage.Get<Image>("memoriGroup[0]").fillAmount);
        Do("ClickRightTextButton 2", "ClickLeftTextButton 2", "ClickLeftTextButton 2");
        Assert.Equal(TextQuest.underStringList[4], stage.Get<Text>("textList[2]").text);
    }

    [Fact]
    public void KitchenClockWrapsBothWaysAndReadsItsPaddedDigitsBack()
    {
        Open();
        // One step down from the start reads 59, and eight steps up go 59, 00, 01 and on to 07.
        Do("ClickKitchenRightUnderButton");
        Assert.Equal("59", stage.Get<Text>("textRightTime").text);
        Do(Enumerable.Repeat("ClickKitchenRightOverButton", 8).ToArray());
        Assert.Equal("07", stage.Get<Text>("textRightTime").text);
        // After these steps the right digits read 7 + 10 = 17; at 12:17 nothing is saved, and one
        // more step up to 18 clears the quest.
        Do(Enumerable.Repeat("ClickKitchenLeftUnderButton", 12).Concat(Enumerable.Repeat("ClickKitchenRightOverButton", 10)).ToArray());
        Assert.Equal("12", stage.Get<Text>("textLeftTime").text);
        Assert.Equal("17", stage.Get<Text>("textRightTime").text);
        Assert.Equal(0, Saved().hasClearedKitchenTimeQuest);
        Do("ClickKitchenRightOverButton");
        Assert.Equal(1, Saved().hasClearedKitchenTimeQuest);
    }

    [Fact]
    public void WrongLightSwitchNeedsLeavingTheSwitchViewToStartAgain()
    {
        Open();
        string[] order = WashituSwitch.CORRECT_LIST.Select(n => "ClickLightSwitch " + n).ToArray();
        // A wrong switch first spoils the try, so the correct order alone does not clear it;
        // leaving with MoveBack and coming back starts it again.
        Do("TapNearWashitu2Switch", "ClickLightSwitch 9");
        Do(order);
        Assert.Equal(0, Saved().hasClearedWashituLightQuest);
        Do("PointerDownMoveBack", "TapNearWashitu2Switch");
        Do(order);
        Assert.Equal(1, Saved().hasClearedWashituLightQuest);
    }

    [Fact]
    public void CalendarDayTappedTwiceIsUnmarkedAndOnlyThePencilMarks()
    {
        Given(u => u.hasAkapen = u.hasClearedWashituTextQuest = 1);
        // Without the red pen selected, a tap leaves the day unmarked; with it, each tap toggles
        // the mark.
        Do("TapCallenderNumber 0 Check0");
        Assert.False(Shown("Check0"));
        Do("select 1", "TapCallenderNumber 0 Check0");
        Assert.True(Shown("Check0"));
        Do("TapCallenderNumber 0 Check0");
        Assert.False(Shown("Check0"));
        // Taps every day whose CORRECT entry is 1, which clears the quest and shows key2.
        Do(Enumerable.Range(0, 31).Where(d => Callendar.CORRECT[d] == 1).Select(d => "TapCallenderNumber " + d + " Check" + d).ToArray());
        Assert.Equal(1, Saved().hasClearedCalendarQuest);
        Assert.True(Shown("key2"));
    }

    [Fact]
    public void RestoringShowsWhatEachSolvedPuzzleLeftBehind()
    {
        Given(u => u.hasClearedTextQuest = u.hasClearedKitchenTimeQuest = u.hasClearedWashituTextQuest = u.hasClearedReizoukoQuest
            = u.hasClearedStoveArrowQuest = u.hasClearedColorSwitchQuest = u.hasClearedWoodBoardQuest = 1);
        foreach (string shown in new[] { "shelfLightEffect", "oil", "akapen", "yasaiGroup", "stoveLightEffect", "colorSwitchLightEffect" }) {
            Assert.True(Shown(shown), shown);
        }
        foreach (string gone in new[] { "textQuestGroup", "zoomKichenRightDoor", "memoriGroupObject", "arrowGroup", "colorSwitch0", "woodBoard" }) {
            // A destroyed Unity object compares equal to null, so this checks the object is gone,
            // not just hidden.
            Assert.True(stage.Objects[gone] == null, gone);
        }
        Assert.Equal("7", stage.Get<Text>("washituTexts[1]").text);
        Assert.Equal(new Vector3(-54, -568, 0), stage.Objects["stoveDoor"].transform.localPosition);
        // The restored number wheel still turns after loading.
        Do("TapTableNumberButton 0");
        Assert.Equal("2", stage.Get<Text>("washituTexts[0]").text);
    }

    [Fact]
    public void RestoringPutsUnusedItemsBackAndShowsWhatUsedOnesDid()
    {
        Given(u => {
            u.hasZoukin = u.hasUsedZoukin = u.hasWetZoukin = u.hasHataki = u.hasUsedHataki = u.hasDriver = u.hasUsedDriver = 1;
            u.hasBattery = u.hasUsedBattery = u.hasCap = u.hasUsedCap = u.hasCarrot = u.hasUsedCarrot = 1;
            u.hasDogToy = u.hasUsedDogToy = u.hasPizza = u.hasUsedPizza = u.hasCoin = u.hasUsedCoin = u.hasKey1 = u.hasOil = 1;
            u.hasDeletedBathYogore = u.hasDeletedWashituYogore = u.hasDeletedWindowYogore = 1;
        });
        // Used items are left out, and wet_zoukin, key1 and oil fill the first slots in that
        // order.
        Assert.Contains("inventory: wet_zoukin key1 oil - -", stage.Screen());
        foreach (string shown in new[] { "fallenPicture", "batteryCable", "groupPhoneDisplay", "suidouCap", "putCarrot", "dog2", "pizza", "key3" }) {
            Assert.True(Shown(shown), shown);
        }
        foreach (string gone in new[] { "spiderWeb", "leftPicture", "imageBattery", "dog1", "dogtoy", "yogoreBath", "yogoreWashitu", "yogoreWindow" }) {
            Assert.True(stage.Objects[gone] == null, gone);
        }
        Assert.Equal(new Vector3(175, -345, 0), stage.Objects["rabbit"].transform.localPosition);
        Assert.Equal(new Vector3(-95, 5, 0), stage.Objects["key3"].transform.localPosition);
        Assert.Contains("view: ENTRANCE ", Do("TapNearEntranceDoor"));
    }

    [Fact]
    public void HintFollowsTheFirstUnfinishedStep()
    {
        Given(u => u.hasZoukin = 1);
        Assert.Contains("hint: 白いタンスの文字の問題", Do("PushButtonHint"));
        // Each Given closes the stage and writes a new save in a new folder, so each hint reads
        // only that progress.
        Given(u => u.hasZoukin = u.hasClearedTextQuest = u.hasHataki = 1);
        Assert.Contains("hint: ドアについているクモの巣", Do("PushButtonHint"));
        Given(u => {
            // Reflection sets every UserData field to 1, so clearing hasKey3 leaves that step as
            // the only one unfinished.
            foreach (var field in typeof(UserData).GetFields()) {
                field.SetValue(u, 1);
            }
            u.hasKey3 = 0;
        });
        Assert.Contains("hint: ブタの貯金箱の鼻から", Do("PushButtonHint"));
    }

    [Fact]
    public void DoorFadeKeepsInputOffUntilTheScreenClears()
    {
        Given(u => u.hasUsedKey1 = 1);
        EventSystem input = Object.FindObjectOfType<EventSystem>();
        Do("PointerDownMoveLeft");
        Game.TapNearLiving2Door();
        // 0.3 s into the door fade input is off and the walls have not moved yet; by 0.7 s they
        // sit at ROUKA but input is still off.
        Engine.Advance(0.3f);
        Assert.False(input.enabled);
        Assert.Equal(WallPosition.LIVING2, stage.Objects["panelWalls"].transform.localPosition);
        Engine.Advance(0.4f);
        Assert.Equal(WallPosition.ROUKA, stage.Objects["panelWalls"].transform.localPosition);
        Assert.False(input.enabled);
        // That tap is dropped, and once stage.Do returns, input is on again.
        Assert.Contains("(input is off: the tap is dropped)", stage.Do("PointerDownMoveBack"));
        Assert.True(input.enabled);
        Assert.Contains("view: ROUKA ", stage.Screen());
    }

    [Fact]
    public void VegetableEndingStartsOnlyAtTheSeventhFindAndTakesNoMoreTaps()
    {
        Open("MinigameManager");
        MinigameManager game = (MinigameManager)stage.Manager;
        // Five vegetables are taken without closing any popup, and the nasu makes six.
        Do("TapTomato", "TapFlower", "TapCarrot", "TapToumorokoshi", "TapKinoko", "TapOnion");
        game.TapNasu();
        // After the sixth find the scene is still the living view, so the ending has not started.
        Assert.Contains("view: LIVING3 ", Do("PushButtonGetItem"));
        // Okura is the seventh, and a second later taps are dropped and the scene has changed.
        game.TapOkura();
        Engine.Advance(1f);
        Assert.Contains("(input is off: the tap is dropped)", stage.Do("PushButtonGetItem"));
        Assert.True(stage.SceneChanged);
        Assert.Equal(1, Saved().isClearedMinigame);
    }

    [Fact]
    public void PencaseCodeLocksOnceOpen()
    {
        Open("MinigameManager");
        // Button 2 pressed 13 times reads "3", so the wheel wraps; two more 3 presses complete the
        // code and show okura.
        Do("ClickWashituColorButton 0", "ClickWashituColorButton 0", "ClickWashituColorButton 1", "ClickWashituColorButton 3");
        Do(Enumerable.Repeat("ClickWashituColorButton 2", 13).ToArray());
        Assert.Equal("3", stage.Get<Text>("colorSwitchTextList[2]").text);
        Assert.False(Shown("okura"));
        Do("ClickWashituColorButton 3", "ClickWashituColorButton 3");
        Assert.True(Shown("okura"));
        // Once the pencase is open, button 0 stays at "2" from its two earlier presses, so the
        // code is locked.
        Do("ClickWashituColorButton 0");
        Assert.Equal("2", stage.Get<Text>("colorSwitchTextList[0]").text);
    }
}
