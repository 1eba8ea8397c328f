/*
 * Runs one escape-room puzzle scene in Unity: it restores saved progress, moves a wall panel
 * between fixed views, keeps a five-slot item inventory, checks each puzzle's input against answer
 * constants and saves progress flags as they change. Taps reach public handlers, which either set
 * _wallNumber and call MoveProcess, or start a coroutine. MoveProcess calls DisplayWall, which
 * places panelWalls (at once or behind a fade) and lets SwitchButtonDisplay pick the navigation
 * buttons. A coroutine disables the EventSystem, plays an effect, updates scene objects and
 * userData, and saves. Items enter the inventory through GetItem and leave through LostItem, and
 * UseItem tells whether the selected slot holds a given item. Start must run FadeInit and
 * DataLoading before DisplayWall, and OnDestroy adds the session's time, taps and hint views to
 * the saved totals.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;

/// <summary>
/// Holds every scene reference as an inspector field, plus per-session puzzle state in private
/// fields. Only userData is saved, so counters such as the switch arrays, isLightON and _wallNumber
/// start from their initial values each time the scene loads. Progress made earlier is rebuilt from
/// userData flags alone.
/// </summary>
public class GameManager : MonoBehaviour {

    /// <summary>
    /// Parent of every wall picture. Views change by setting its localPosition to a WallPosition
    /// value, not by swapping objects, so every wall must sit inside this one panel at a fixed
    /// offset.
    /// </summary>
    public GameObject panelWalls;
    /// <summary>
    /// Dimming backdrop behind the menu, help, hint and item-get popups. Each handler that closes
    /// one of those popups hides it again.
    /// </summary>
    public GameObject panelBlackBack;
    public GameObject panelZoom;
    public GameObject imageMenu;
    public GameObject imageHelp;
    public GameObject help1;
    public GameObject help2;
    public GameObject help3;
    /// <summary>
    /// Hint popup. Its body text is set by GenerateHint, DisplayNetworkError or FailedShowReward
    /// before it is shown.
    /// </summary>
    public GameObject imageHint;
    public GameObject textHintBody;
    public GameObject buttonHint;
    /// <summary>
    /// The side and back buttons whose visibility SwitchButtonDisplay sets for each view. Their
    /// Button components are cached in Start for the interactable helpers.
    /// </summary>
    public GameObject buttonLeft;
    public GameObject buttonBack;
    public GameObject buttonRight;
    /// <summary>
    /// Container of the navigation controls. StartCoroutineProcess and DisplayZoomPanel hide it,
    /// and EndCoroutineProcess and HideZoomPanel show it again.
    /// </summary>
    public GameObject buttonGroup;

    // Menu
    public GameObject buttonMessage;
    /// <summary>
    /// Text of the message bubble. DisplayMessage and HideMessage change it together with
    /// buttonMessage, so the text and the bubble stay in step.
    /// </summary>
    public GameObject textMessage;

    // GetItem
    public GameObject buttonGetItem;
    /// <summary>
    /// Item-get popup parts. GetItem fills the image and caption and shows buttonGetItem, and
    /// PushButtonGetItem hides it with the backdrop.
    /// </summary>
    public GameObject imageGetItem;
    public GameObject textGetItem;

    // ZoomItemGameObject
    public GameObject zoomItems;
    /// <summary>
    /// zoomItems is the parent of every zoom view, and HideZoomPanel deactivates all of its
    /// children. buttonZoomClose is hidden by the coroutines that run inside a zoom, so the player
    /// cannot close it mid-sequence.
    /// </summary>
    public GameObject buttonZoomClose;

    // ZoomObject
    public GameObject zoomBook;
    /// <summary>
    /// Zoom views, each a child of zoomItems, opened by DisplayZoomPanel from the matching tap
    /// handler.
    /// </summary>
    public GameObject zoomWoodFrame;
    public GameObject zoomSuidou;
    public GameObject zoomStove;
    public GameObject zoomKitchenRight;
    public GameObject zoomKitchenLeft;
    public GameObject zoomBasket;
    public GameObject zoomPigBox;
    public GameObject zoomWindowView;

    // Animation
    public GameObject canvasAnimation;
    /// <summary>
    /// Animation prefabs. In this class they are only passed to PlayAnimation, which instantiates a
    /// copy under canvasAnimation, so the referenced objects serve as templates.
    /// </summary>
    public GameObject animFlyBird;

    public GameObject animUseHataki;
    public GameObject animUseBattery;
    public GameObject animUseDriver;
    public GameObject animUseKey1;
    public GameObject animUseOil;
    public GameObject animUseCap;
    public GameObject animUseZoukin;
    public GameObject animUseWetZoukin;
    public GameObject animUseWetZoukinWindow;
    public GameObject animUseKey2;
    public GameObject animUseCarrot;
    public GameObject animUseDogtoy;
    public GameObject animUseCoin;
    public GameObject animUseKey3;

    // Toggle
    public Toggle[] itemList = new Toggle[5];
    /// <summary>
    /// Five inventory slots. Slot i pairs itemList[i], the toggle the player selects, with
    /// imageItemList[i], whose active state marks the slot as taken and whose sprite name
    /// identifies the item for UseItem.
    /// </summary>
    public GameObject[] imageItemList = new GameObject[5];
    /// <summary>
    /// Indexed by item number 0..14. GetItem and DataLoading take slot sprites from here, so the
    /// order must match the cases in GetItem and LostItem, and each sprite name must equal its
    /// ItemName string.
    /// </summary>
    public Sprite[] spriteItemList = new Sprite[15];
    /// <summary>
    /// Group of the slot toggles. SearchEnableToggleName and SearchEnableToggleNumber read its
    /// first active toggle, which is the selected item.
    /// </summary>
    public ToggleGroup itemToggleGroup;

    // DoorLock
    public GameObject roukaDoor;

    // DogCarrot
    public GameObject dog1;

    // Cap
    public GameObject cap;

    // Yogore
    public GameObject yogoreBath;
    /// <summary>
    /// Dirt overlays removed by the wet-cloth coroutines. Each has its own saved flag and is
    /// destroyed on reload when that flag is 1.
    /// </summary>
    public GameObject yogoreWashitu;
    public GameObject yogoreWindow;

    // ColorSwitch
    public GameObject colorSwitch0;
    /// <summary>
    /// colorSwitch0 and colorSwitch1 are destroyed and the light effect shown once the color-switch
    /// puzzle is solved. Tapping the effect gives the coin.
    /// </summary>
    public GameObject colorSwitch1;
    public GameObject colorSwitchLightEffect;

    // Washitu
    public GameObject washituChair;
    /// <summary>
    /// washituBattery is revealed by moving the chair. The light effect gives the driver, and
    /// pencase and akapen belong to the table digit puzzle.
    /// </summary>
    public GameObject washituBattery;
    public GameObject washituLightEffect;
    public GameObject pencase;
    public GameObject akapen;
    public Sprite s_openPencase;

    // Rabbit
    public GameObject rabbit;
    /// <summary>
    /// rabbit moves and changes sprite after the carrot is used, and putCarrot and dogtoy appear at
    /// the same time.
    /// </summary>
    public GameObject putCarrot;
    public Sprite s_happyRabbit;
    public GameObject dogtoy;

    // Shelf
    public GameObject textQuestGroup;
    /// <summary>
    /// Both shelf images get s_openShelf when the text puzzle is solved, both in the coroutine and
    /// on reload.
    /// </summary>
    public GameObject living1Shelf;
    public GameObject living1Shelf2;
    public GameObject shelfLightEffect;
    public Sprite s_openShelf;

    // Picture
    public GameObject leftPicture;
    public GameObject leftPicture2;
    public GameObject fallenPicture;
    public GameObject key1;
    /// <summary>
    /// The four screw objects destroyed by the driver sequence and by DataLoading once the driver
    /// is used.
    /// </summary>
    public GameObject[] nejiGroup = new GameObject[4];

    // PigBox
    public GameObject key3;
    public GameObject pigbox;

    // Battery
    public GameObject imageBattery;
    public GameObject batteryCable;
    public GameObject batteryCable2;
    /// <summary>
    /// The cables and phone display are shown and imageBattery destroyed once the battery is used
    /// on the phone.
    /// </summary>
    public GameObject groupPhoneDisplay;

    // Calendar
    public GameObject calender;
    public GameObject calender2;
    public GameObject fallenCalendar;
    /// <summary>
    /// key2 appears behind the fallen calendar after the calendar puzzle and is picked up by
    /// TapKey2.
    /// </summary>
    public GameObject key2;

    // Kitchen
    public GameObject zoukin;
    public GameObject textRightTime;
    /// <summary>
    /// Labels showing the two counters in clickTimeCountList as two-digit text. CheckTimeText
    /// parses these labels, not the counters.
    /// </summary>
    public GameObject textLeftTime;
    public GameObject zoomKichenRightDoor;
    public GameObject zoomKichenLeftDoor;
    public GameObject oil;

    // Suidou
    public GameObject suidouCap;
    /// <summary>
    /// suidouCap shows the fitted cap, and suidouWater is the running water toggled by
    /// TapLiving3Suidou once the cap is used.
    /// </summary>
    public GameObject suidouWater;

    // Reizouko
    public GameObject reizouko;
    public GameObject memoriGroupObject;
    public GameObject yasaiGroup;
    public GameObject carrot;
    /// <summary>
    /// memoriGroupObject holds the fill gauges of the fridge puzzle. It is destroyed and the open
    /// fridge sprite shown after the solve.
    /// </summary>
    public Sprite s_openReizouko;

    // Stove
    public GameObject stoveDoor;
    public GameObject arrowGroup;
    /// <summary>
    /// stoveDoor slides to a fixed spot after the arrow puzzle, and stoveLightEffect then gives the
    /// pizza.
    /// </summary>
    public GameObject stoveLightEffect;

    // WoodBoard
    public GameObject spiderWeb;
    public GameObject woodBoard;
    public GameObject living4Door;
    /// <summary>
    /// woodBoard is destroyed and living4Door given s_openLiving4Door once the wood-board puzzle is
    /// solved. spiderWeb is removed by the hataki.
    /// </summary>
    public Sprite s_openLiving4Door;

    // Living5
    public GameObject dog2;
    public GameObject living5Window;
    /// <summary>
    /// dog2 replaces dog1 after the dog toy is used, and pizza is shown on the right plate after
    /// the pizza is used.
    /// </summary>
    public GameObject pizza;

    // 広告
    public AdMobRewardListener adMobRewardListener;

    // スクリプト参照
    private Fade fade;

    // StandardUIのEventSystemの参照を格納
    private EventSystem eventSystem;
    /// <summary>
    /// Components cached from the GameObject fields in Start, so handlers do not call GetComponent
    /// on each tap.
    /// </summary>
    private Text c_TextMessage;
    private Text c_TextHintBody;
    private Image c_imageGetItem;
    private Text c_TextGetItem;
    private Button c_ButtonLeft;
    private Button c_ButtonRight;
    private Button c_ButtonBack;
    /// <summary>
    /// Loaded in DataLoading. Every progress flag is an int used as 0 or 1. It is set to null in
    /// OnDestroy after the final save, so nothing may touch it after that.
    /// </summary>
    private UserData userData;

    // タイマー
    private int timeCount;

    // タップ数
    private int tapCount;

    // 動画広告を見た数
    private int viewHintCount;

    /// <summary>
    /// Target localPosition for panelWalls chosen by DisplayWall. During a fade it is applied later
    /// by the FadeInFinished handler, so it must keep its value until then.
    /// </summary>
    private Vector3 pos = new Vector3(0, 0, 0);
    /// <summary>
    /// Current view. Awake sets it to LIVING3, and since it is not saved, every load starts there.
    /// </summary>
    private int _wallNumber;
    /// <summary>
    /// Set by PushButtonHome before the scene change. While true, the home, share, tweet and
    /// more-apps handlers do nothing.
    /// </summary>
    private bool _inTransition;

    /// <summary>
    /// One-shot flags for the next DisplayWall. _isSoundMove lets MoveProcess play move_button, and
    /// _isFadeMove moves behind a fade. DisplayWall resets them to true and false, so callers set
    /// them just before each MoveProcess.
    /// </summary>
    private bool _isSoundMove = true;
    private bool _isFadeMove;

    // UWPビルドのためにStringBuilderを定義しておく
    private System.Text.StringBuilder snsUrl;  
    /// <summary>
    /// Reused by the share and store handlers. Each handler sets Length to 0 before appending, so
    /// text from an earlier tap is dropped.
    /// </summary>
    private System.Text.StringBuilder snsText; 

    //Signの計算用---------------
    private int[] textNumberList = new int[3];
    /// <summary>
    /// textNumberList holds the current index 0..4 of each of the three text wheels, and GetText
    /// turns it into the string shown in textList.
    /// </summary>
    public GameObject[] textList = new GameObject[3];

    //ColorSwitchの計算用---------------
    public GameObject[] colorSwitch = new GameObject[7];
    /// <summary>
    /// Six sprites, one per counter value 0..5 of a color switch.
    /// </summary>
    public Sprite[] colorSwitchPicture = new Sprite[6];
    /// <summary>
    /// Seven counters, each 0..5. The puzzle is solved when the whole array equals
    /// ColorSwitch.CORRECT.
    /// </summary>
    private int[] colorSwitchCountList = new int[7];

    //矢印スイッチの計算用---------------
    public GameObject[] arrowSwitch = new GameObject[4];
    public Sprite[] arrowSwitchPicture = new Sprite[4];
    /// <summary>
    /// Four arrow switches, each direction 0..3, shown with arrowSwitchPicture[direction] and
    /// compared as a whole with Arrow.CORRECT.
    /// </summary>
    private int[] arrowDirectionList = new int[4];

    //ウッドスイッチの計算用---------------
    public GameObject[] woodSwitch = new GameObject[4];
    /// <summary>
    /// Starting values of the four wood switches, so the board does not begin at the answer. Each
    /// value cycles 0..3 and indexes WoodBoard.colorList.
    /// </summary>
    private int[] woodSwitchCountList = new int[] {
        3, 1, 0 ,2 
    };

    //和室のスイッチの計算用---------------
    List<int> washituSwitchCountList = new List<int>();
    /// <summary>
    /// isLightON is true while the Japanese room is lit. It is not saved, so each load starts lit.
    /// The handlers keep LightGroup active while it is false. washituSwitchCountList holds switch
    /// numbers in press order.
    /// </summary>
    private bool isLightON = true;
    public GameObject[] LightGroup = new GameObject[4];

    //キッチンドアの計算用---------------
    private int[] clickTimeCountList = new int[2]; 

    //カレンダークエストの計算用---------------
    private byte[] callenderList = new byte[31];

    //和室クエストの計算用---------------
    private int[] washituTableList = new int[] {0, 0};
    /// <summary>
    /// washituTableList holds the two table digits 0..9 shown in washituTexts. It starts at {0, 0},
    /// and clickTimeCountList above holds the kitchen counters 0..23 and 0..59.
    /// </summary>
    public Text[] washituTexts = new Text[2];
    /// <summary>
    /// Blocks digit presses once the table puzzle is solved, either in the current session or as
    /// restored by DataLoading.
    /// </summary>
    private bool _isClearedWashituTable;

    //冷蔵庫クエストの計算用---------------
    private float[] clickMemoriCountList = new float[4]; 
    /// <summary>
    /// clickMemoriCountList holds the four fridge gauge fills in steps of 0.25, drawn through
    /// memoriGroup[i].fillAmount. callenderList above holds 31 day marks of 0 or 1.
    /// </summary>
    public GameObject[] memoriGroup = new GameObject[4];

    /// <summary>
    /// Awake runs before Start, so _wallNumber is set before DisplayWall reads it, and the
    /// StringBuilders exist before any button handler can use them.
    /// </summary>
    private void Awake() {
        _wallNumber = WallNumber.LIVING3;

        // UWPビルドのためにStringBuilderを生成しておく
        snsUrl = new System.Text.StringBuilder();
        snsText = new System.Text.StringBuilder();
    }

    // Use this for initialization
    private void Start () {
        // Caches the EventSystem and the Fade. FadeInit and the coroutine helpers toggle
        // eventSystem.enabled to block every UI tap at once.
        eventSystem = FindObjectOfType<EventSystem>();
        fade = GameObject.Find("FadeController").GetComponent<Fade>();
        c_TextMessage = textMessage.GetComponent<Text>();
        c_TextHintBody = textHintBody.GetComponent<Text>();
        c_imageGetItem = imageGetItem.GetComponent<Image>();
        c_TextGetItem = textGetItem.GetComponent<Text>();
        c_ButtonLeft = buttonLeft.GetComponent<Button>();
        c_ButtonRight = buttonRight.GetComponent<Button>();
        c_ButtonBack = buttonBack.GetComponent<Button>();

        // Shows the bottom banner and subscribes to the reward listener. GetReward then runs only
        // after a rewarded view is earned, and DisplayNetworkError runs when the ad fails to show.
        SingletonMonoBehaviourOld<AdMobManager>.Instance.ShowBottomBanner();
        adMobRewardListener.CallbackUserEarnedReward += GetReward;
        adMobRewardListener.CallbackRewardedAdFailedToShow += DisplayNetworkError;
        // FadeInit must run before DisplayWall, because with a fade move the wall is only placed
        // by the handler it registers. DataLoading runs before DisplayWall, so restored objects
        // are in place when the first view appears.
        FadeInit();
        DataLoading();
        DisplayWall();
        SingletonMonoBehaviourOld<AudioManager>.Instance.PlayBGM("game", 0.9f);

        // Restarts the play timer. OnDestroy stops it and adds the elapsed value to
        // userData.timeCount.
        ProcessTimer.Restart();
    }

    /// <summary>
    /// 広告の視聴に成功した時のヒントの取得
    /// </summary>
    public void GetReward() {
        // Reward path: closes the menu, fills and shows the hint for the current progress, and
        // counts the view. OnDestroy adds viewHintCount to userData.hintCount.
        PlaySE("click");
        HideMessage();
        imageMenu.SetActive(false);
        imageHint.SetActive(true);
        GenerateHint();
        viewHintCount++;
    }

    /// <summary>
    /// ヒントボタンをタップしたとき
    /// </summary>
    public void PushButtonHint() {
        // Checks reachability first, so no ad is requested offline. The hint window then shows the
        // network error text instead.
        if (Application.internetReachability == NetworkReachability.NotReachable) {
            DisplayNetworkError();
            return;
        }
        // Started by name, so the string must match the coroutine's method name. The hint button
        // is disabled for three seconds while the ad is requested.
        StartCoroutine("DelayNonActiveHintButton");
        adMobRewardListener.ShowRewardAd();
    }

    /// <summary>
    /// ヒントを得る途中で、ネットワークが切れて失敗した場合の処理
    /// </summary>
    public void DisplayNetworkError() {
        // Reuses the hint window for the error text. It is also subscribed in Start to the
        // listener's failed-to-show callback.
        imageMenu.SetActive(false);
        c_TextHintBody.text = "動画の取得に失敗したのじゃ…。ネットにはつながっているかの？";
        imageHint.SetActive(true);
    }

    /// <summary>
    /// ヒントを得る途中でクローズした場合の処理
    /// </summary>
    public void FailedShowReward() {
        // Same window as the network error, with a different text for an ad closed before the
        // reward.
        imageMenu.SetActive(false);
        c_TextHintBody.text = "すまんのう…。動画を最後まで見てくれないとヒントは浮かばんのじゃ…。";
        imageHint.SetActive(true);
    }

    /// <summary>
    /// ヒント取得のボタンを数秒間無効にして、広告連打を防止
    /// 連打されると広告でうまく動かないバグがある
    /// </summary>
    private IEnumerator DelayNonActiveHintButton() {
        // Fetches the Button each time because it is not cached. WaitForSeconds uses scaled time,
        // so the pause stretches if Time.timeScale is lowered.
        buttonHint.GetComponent<Button>().interactable = false;
        yield return new WaitForSeconds(3);
        buttonHint.GetComponent<Button>().interactable = true;
    }

    /// <summary>
    /// ヒントを生成する（未取得のものがあれば）
    /// </summary>
    private void GenerateHint() {
        // Checks progress flags in puzzle order and shows the hint for the first flag still 0, so
        // the hint always targets the earliest unfinished step. Example: with hasZoukin = 1 and
        // hasClearedTextQuest = 0, the text-puzzle hint is shown, whatever later flags hold.
        if (userData.hasZoukin == 0) {
            GenerateHint("ソファの近くに何か落ちてた気がするのう…。");
        }
        else if (userData.hasClearedTextQuest == 0) {
            GenerateHint("白いタンスの文字の問題は、カベにかかっている掛け軸の文字が怪しいのう。\n\n太った　→　「ふ」取った\nタヌキ　→　「た」抜き\nの話　→　「のは」無し\n\nつまり「ふ、た、の、は」をなくして読んでみるのじゃ。すると答えは…？");
        }
        else if (userData.hasHataki == 0) {
            GenerateHint("白いタンスの中に何か光っているものがあったようじゃのう。");
        }
        else if (userData.hasUsedHataki == 0) {
            GenerateHint("ドアについているクモの巣は「ハタキ」を使えばなんとかできるかもしれんのう。");
        }
        else if (userData.hasClearedWoodBoardQuest == 0) {
            GenerateHint("ドアのカラフルな図形の問題は、カベにかかっている絵が怪しいのう。\n\n家の絵柄をよーく見てみるのじゃ。\n三角形、四角形、丸形、長方形それぞれの色がヒントになっていそうじゃな。");
        }
        else if (userData.hasClearedWashituLightQuest == 0) {
            GenerateHint("和室のカベにある電気のスイッチ問題は、外で飛んでる鳥が怪しいのう。\n\nカラフルな鳥たちが飛んでいるようじゃが、その順番がヒントになっていそうじゃな。");
        }
        else if (userData.hasDriver == 0) {
            GenerateHint("和室の電気を消した状態で、和室のカベにあるお花のあたりを調べてみるのじゃ。");
        }
        else if (userData.hasUsedDriver == 0) {
            GenerateHint("カベにかかっているサーフィンの絵じゃが、ドライバーを使えばネジは外せそうじゃのう…。");
        }
        else if (userData.hasKey1 == 0) {
            GenerateHint("サーフィンの絵を外したら、何かがあったようじゃぞ！");
        }
        else if (userData.hasUsedKey1 == 0) {
            GenerateHint("リビングの赤いドアは持っているカギで開けられるかもしれんのう。");
        }
        else if (userData.hasBattery == 0) {
            GenerateHint("和室にある化粧台のイスのあたりが怪しいのう…。");
        }
        else if (userData.hasUsedBattery == 0) {
            GenerateHint("リビングに落ちているスマホは電池切れのようじゃのう。さっき拾ったモバイルバッテリーは使えるんじゃろうか…？");
        }
        else if (userData.hasClearedKitchenTimeQuest == 0) {
            GenerateHint("キッチンのドアの問題は、時間が関係してそうじゃのう。ところで最近はスマホというやつで時間が確認できるらしいのう。");
        }
        else if (userData.hasOil == 0) {
            GenerateHint("キッチンのドアの中に何か入っていそうじゃのう。時間の問題があった場所じゃな。");
        }
        else if (userData.hasUsedOil == 0) {
            GenerateHint("廊下のドアにオリーブオイルを使ってみたら開くようになるかもしれんのう。");
        }
        else if (userData.hasCap == 0) {
            GenerateHint("洗面所のカゴの中に何かあるような気がするのう。");
        }
        else if (userData.hasUsedCap == 0) {
            GenerateHint("キッチンの水道は何か部品が足りてないようじゃのう。さっき拾ったキャップのような部品を取り付けてみてはどうかの？");
        }
        else if (userData.hasWetZoukin == 0) {
            GenerateHint("水道の水に「ぞうきん」を使ってみたらどうかの？");
        }
        else if (userData.hasDeletedWindowYogore == 0) {
            GenerateHint("リビングの窓についている汚れは「濡れたぞうきん」でなら消せるかもしれないのう。");
        }
        else if (userData.hasDeletedBathYogore == 0) {
            GenerateHint("洗面所の鏡についている汚れは「濡れたぞうきん」でなら消せるかもしれないのう。");
        }
        else if (userData.hasDeletedWashituYogore == 0) {
            GenerateHint("和室の鏡についている汚れは「濡れたぞうきん」でなら消せるかもしれないのう。");
        }
        else if (userData.hasClearedWashituTextQuest == 0) {
            GenerateHint("和室のテーブルの上の問題じゃが、窓や鏡の汚れに関係ありそうじゃのう。\n\n各図形の中の数字を全て足して、テーブルの紙に答えを書いてみたらどうかの？");
        }
        else if (userData.hasAkapen == 0) {
            GenerateHint("和室のテーブルの上にある筆箱から、何か出てきたようじゃぞ？");
        }
        else if (userData.hasClearedCalendarQuest == 0) {
            GenerateHint("リビングのカベにかかっているカレンダーじゃが、赤エンピツを使えば何か書けそうじゃのう。\n\nリビングのカベにある本棚のノートをよく見てみるのじゃ。予定のある日をカレンダーに書き込んでみるのはどうかの？");
        }
        else if (userData.hasKey2 == 0) {
            GenerateHint("カレンダーを破ったあと、カベに何かあったようじゃのう。");
        }
        else if (userData.hasUsedKey2 == 0) {
            GenerateHint("さっき手に入れたカギを、洗面所にあるドアに使ってみるのはどうかの？");
        }
        else if (userData.hasClearedReizoukoQuest == 0) {
            GenerateHint("冷蔵庫のドアについている不思議な目盛りじゃが、洗面台の下にあるボトルに関係がありそうじゃのう。\n\nボトルの量と冷蔵庫の目盛りの量を合わせてみるのはどうかの？");
        }
        else if (userData.hasCarrot == 0) {
            GenerateHint("冷蔵庫の中に、使いみちのありそうなものがあるかもしれんのう。");
        }
        else if (userData.hasUsedCarrot == 0) {
            GenerateHint("和室にいるウサギじゃが、大好物のあるモノをあげたら喜ぶかもしれんのう。");
        }
        else if (userData.hasDogToy == 0) {
            GenerateHint("ウサギのいた場所に、何かがあったような気がするのう。");
        }
        else if (userData.hasUsedDogToy == 0) {
            GenerateHint("廊下にいる犬じゃが、おもちゃを投げたら喜んで取りにいくかもしれんのう。");
        }
        else if (userData.hasClearedStoveArrowQuest == 0) {
            GenerateHint("キッチンのコンロについている矢印のスイッチじゃが、玄関にあるわしの足跡に関係がありそうじゃのう。\n\n足跡をよーく見てみると矢印の方向に見えてくる気がするのう。コンロの矢印をそれと合わせてみるのはどうかの？");
        }
        else if (userData.hasPizza == 0) {
            GenerateHint("キッチンのコンロのフタが開いて、中で何か光っているようじゃのう。");
        }
        else if (userData.hasUsedPizza == 0) {
            GenerateHint("テーブルの上にある何も乗っていないお皿じゃが、熱々のピザを乗せてみるのはどうかの？");
        }
        else if (userData.hasClearedColorSwitchQuest == 0) {
            GenerateHint("お風呂場にある７つのスイッチじゃが、お皿の上のピザと関係がありそうじゃのう。\n\nピザのサラミの色とお風呂場のスイッチの色を合わせてみるのはどうかの？");
        }
        else if (userData.hasCoin == 0) {
            GenerateHint("お風呂場のスイッチの真ん中の部分が取れて穴が開いてるようじゃのう。何か光っておったかの？");
        }
        else if (userData.hasUsedCoin == 0) {
            GenerateHint("リビングにあるブタの貯金箱じゃが、貯金のためにコインを入れてみるのはどうかの？");
        } else if (userData.hasKey3 == 0) {
            GenerateHint("ブタの貯金箱の鼻から、棒状のものが出ているようじゃが…あれはなんじゃ？");
        } else if (userData.hasUsedKey3 == 0) {
            // Shown both while key3 is held but not used and after every checked flag is set.
            GenerateHint("もうゴールは目前なのじゃ！持っているカギを玄関のドアに使うのじゃ！");
        } else {
            GenerateHint("もうゴールは目前なのじゃ！持っているカギを玄関のドアに使うのじゃ！");
        }
    }

    /// <summary>
    /// ヒントの本文を指定した文字で上書き
    /// </summary>
    private void GenerateHint(string body) {
        // Only overwrites the body text. The callers show the window.
        c_TextHintBody.text = body;
    }

    /// <summary>
    /// ヒントを閉じるボタン
    /// </summary>
    public void PushButtonHintClose() {
        // Closes the hint and the backdrop without touching the menu, which GetReward and the
        // failure handlers had already hidden.
        SingletonMonoBehaviourOld<AudioManager>.Instance.PlaySE("window_close", 0.0f);
        imageHint.SetActive(false);
        panelBlackBack.SetActive(false);
    }

    /// <summary>
    /// ユーザーデータを保存する
    /// </summary>
    private void DataSave() {
        // Writes the whole userData object under the UserData key. Callers run it right after
        // changing a flag, so progress is stored step by step.
        SaveData.SetClass("UserData", userData);
        SaveData.Save();
    }

    /// <summary>
    /// ユーザーデータをロードする
    /// </summary>
    private void DataLoading() {
        // Passes a new UserData as the default value for when nothing is stored yet.
        userData = SaveData.GetClass("UserData", new UserData());

        // First run: shows the help over the backdrop, marks the opening as seen and saves, then
        // returns before any of the restore steps below.
        if (userData.sawOpening == 0) {
            panelBlackBack.SetActive(true);
            imageHelp.SetActive(true);
            userData.sawOpening = 1;
            DataSave();
            return;
        }

        // 取得していたぞうきんを表示
        if (userData.hasZoukin == 1) {
            // Each restore block destroys the pickup in the scene and, while the item is unused,
            // puts it back into the next free slot. Because FindItemSpace fills from slot 0, slot
            // order after a reload follows the order of these blocks, not pickup order.
            Destroy(zoukin);

            // Once the dry cloth is used, the slot shows sprite 9, the wet cloth, because using
            // the dry cloth at the water is what turns it wet. One slot covers both states.
            if (userData.hasUsedZoukin == 0) {
                int itemSpaceNumber = FindItemSpace();
                itemList[itemSpaceNumber].interactable = true;
                imageItemList[itemSpaceNumber].GetComponent<Image>().sprite = spriteItemList[0];
                imageItemList[itemSpaceNumber].SetActive(true);
            } else {
                int itemSpaceNumber = FindItemSpace();
                itemList[itemSpaceNumber].interactable = true;
                imageItemList[itemSpaceNumber].GetComponent<Image>().sprite = spriteItemList[9];
                imageItemList[itemSpaceNumber].SetActive(true);
            }
        }

        // TextQuestのクリア処理
        if (userData.hasClearedTextQuest == 1) {
            // Blocks run in dependency order. This one activates shelfLightEffect, and the
            // hasHataki block below destroys it again if the hataki was taken. The oil, key2,
            // stoveLightEffect, colorSwitchLightEffect and key3 pairs below follow the same
            // pattern.
            Destroy(textQuestGroup);

            living1Shelf.GetComponent<Image>().sprite = s_openShelf;
            living1Shelf2.GetComponent<Image>().sprite = s_openShelf;
            shelfLightEffect.SetActive(true);
        }

        // 取得していたハタキを表示
        if (userData.hasHataki == 1) {
            Destroy(shelfLightEffect);
            if (userData.hasUsedHataki == 0) {
                int itemSpaceNumber = FindItemSpace();
                itemList[itemSpaceNumber].interactable = true;
                imageItemList[itemSpaceNumber].GetComponent<Image>().sprite = spriteItemList[1];
                imageItemList[itemSpaceNumber].SetActive(true);
            } else {
                // The used hataki has already cleared the web, so only the web is removed and no
                // slot is filled.
                Destroy(spiderWeb);
            }
        }

        // woodBoardのクリア処理
        if (userData.hasClearedWoodBoardQuest == 1) {
            Destroy(woodBoard);
            living4Door.GetComponent<Image>().sprite = s_openLiving4Door;
        }

        // 取得したドライバーのクリア処理
        if (userData.hasDriver == 1) {
            Destroy(washituLightEffect);
            if (userData.hasUsedDriver == 0) {
                int itemSpaceNumber = FindItemSpace();
                itemList[itemSpaceNumber].interactable = true;
                imageItemList[itemSpaceNumber].GetComponent<Image>().sprite = spriteItemList[3];
                imageItemList[itemSpaceNumber].SetActive(true);
            } else {
                // Rebuilds the end state of CoroutineUseDriver without its animation: screws gone,
                // picture down.
                foreach (var target in nejiGroup) {
                    Destroy(target);
                }
                Destroy(leftPicture);
                Destroy(leftPicture2);
                fallenPicture.SetActive(true);
            }
        }

        // PictureQuestで取得した鍵を表示
        if (userData.hasKey1 == 1) {
            Destroy(key1);
            if (userData.hasUsedKey1 == 0) {
                int itemSpaceNumber = FindItemSpace();
                itemList[itemSpaceNumber].interactable = true;
                imageItemList[itemSpaceNumber].GetComponent<Image>().sprite = spriteItemList[5];
                imageItemList[itemSpaceNumber].SetActive(true);
            }
        }

        // BatteryQuestのクリア処理
        if (userData.hasBattery == 1) {
            Destroy(washituBattery);
            if (userData.hasUsedBattery == 0) {
                int itemSpaceNumber = FindItemSpace();
                itemList[itemSpaceNumber].interactable = true;
                imageItemList[itemSpaceNumber].GetComponent<Image>().sprite = spriteItemList[2];
                imageItemList[itemSpaceNumber].SetActive(true);
            } else {
                // Rebuilds the charged-phone state that CoroutineUseBattery leaves: cables shown,
                // battery image gone, display on.
                batteryCable.SetActive(true);
                batteryCable2.SetActive(true);
                Destroy(imageBattery);
                groupPhoneDisplay.SetActive(true);
            }
        }

        // KitchenTimeQuestのクリア処理
        if (userData.hasClearedKitchenTimeQuest == 1) {
            // The solved kitchen time puzzle leaves the right door removed and the oil visible
            // until the hasOil block removes it.
            Destroy(zoomKichenRightDoor);
            oil.SetActive(true);
        }

        // 取得したオイルのクリア処理
        if (userData.hasOil == 1) {
            Destroy(oil);
            if (userData.hasUsedOil == 0) {
                int itemSpaceNumber = FindItemSpace();
                itemList[itemSpaceNumber].interactable = true;
                imageItemList[itemSpaceNumber].GetComponent<Image>().sprite = spriteItemList[4];
                imageItemList[itemSpaceNumber].SetActive(true);
            } else {
                // The hallway door reuses s_openLiving4Door, the same sprite CoroutineUseOil sets.
                roukaDoor.GetComponent<Image>().sprite = s_openLiving4Door;
            }
        }

        // 取得したキャップのクリア処理
        if (userData.hasCap == 1) {
            Destroy(cap);
            if (userData.hasUsedCap == 0) {
                int itemSpaceNumber = FindItemSpace();
                itemList[itemSpaceNumber].interactable = true;
                imageItemList[itemSpaceNumber].GetComponent<Image>().sprite = spriteItemList[8];
                imageItemList[itemSpaceNumber].SetActive(true);
            } else {
                suidouCap.SetActive(true);
            }
        }

        // 窓の汚れクエストのクリア処理
        if (userData.hasDeletedWindowYogore == 1) {
            Destroy(yogoreWindow);
        }

        // 鏡の汚れクエストのクリア処理
        if (userData.hasDeletedBathYogore == 1) {
            Destroy(yogoreBath);
        }

        // 和室の鏡の汚れのクリア処理
        if (userData.hasDeletedWashituYogore == 1) {
            Destroy(yogoreWashitu);
        }

        // 和室のテーブルクエストのクリア処理
        if (userData.hasClearedWashituTextQuest == 1) {
            // Blocks further digit presses, even though washituTableList itself stays {0, 0}. The
            // texts are written directly, and the pencil case is shown open with the red pencil
            // out.
            _isClearedWashituTable = true;
            washituTexts[0].text = "2";
            washituTexts[1].text = "7";
            pencase.GetComponent<Image>().sprite = s_openPencase;
            akapen.SetActive(true);
        }

        // 取得した赤えんぴつのクリア処理
        if (userData.hasAkapen == 1) {
            Destroy(akapen);
            // The calendar result depends on hasClearedCalendarQuest, not hasUsedAkapen.
            // CoroutineCorrectCallendarQuest sets both.
            if (userData.hasClearedCalendarQuest == 0) {
                int itemSpaceNumber = FindItemSpace();
                itemList[itemSpaceNumber].interactable = true;
                imageItemList[itemSpaceNumber].GetComponent<Image>().sprite = spriteItemList[7];
                imageItemList[itemSpaceNumber].SetActive(true);
            } else {
                // key2 is shown here and destroyed again by the hasKey2 block if it was already
                // taken.
                key2.SetActive(true);
                Destroy(calender);
                Destroy(calender2);
                fallenCalendar.SetActive(true);
            }
        }

        // CalendarQuestクリア後に取得した鍵の処理
        if (userData.hasKey2 == 1) {
            Destroy(key2);
            if (userData.hasUsedKey2 == 0) {
                int itemSpaceNumber = FindItemSpace();
                itemList[itemSpaceNumber].interactable = true;
                imageItemList[itemSpaceNumber].GetComponent<Image>().sprite = spriteItemList[11];
                imageItemList[itemSpaceNumber].SetActive(true);
            }
        }

        // ReizoukoQuestのクリア処理
        if (userData.hasClearedReizoukoQuest == 1) {
            Destroy(memoriGroupObject);

            reizouko.GetComponent<Image>().sprite = s_openReizouko;
            yasaiGroup.SetActive(true);
        }

        // 取得したニンジンのクリア処理
        if (userData.hasCarrot == 1) {
            Destroy(carrot);
            if (userData.hasUsedCarrot == 0) {
                int itemSpaceNumber = FindItemSpace();
                itemList[itemSpaceNumber].interactable = true;
                imageItemList[itemSpaceNumber].GetComponent<Image>().sprite = spriteItemList[6];
                imageItemList[itemSpaceNumber].SetActive(true);
            } else {
                // Puts the rabbit at the landing point of the DOLocalJump in CoroutineUseCarrot,
                // with the happy sprite, and shows the carrot and the toy.
                putCarrot.SetActive(true);
                dogtoy.SetActive(true);
                rabbit.transform.localPosition = new Vector3(175, -345, 0);
                rabbit.GetComponent<Image>().sprite = s_happyRabbit;
            }
        }

        // 取得した犬のおもちゃのクリア処理
        if (userData.hasDogToy == 1) {
            Destroy(dogtoy);
            if (userData.hasUsedDogToy == 0) {
                int itemSpaceNumber = FindItemSpace();
                itemList[itemSpaceNumber].interactable = true;
                imageItemList[itemSpaceNumber].GetComponent<Image>().sprite = spriteItemList[10];
                imageItemList[itemSpaceNumber].SetActive(true);
            } else {
                Destroy(dog1);
                dog2.SetActive(true);
            }
        }

        // StoveQuestのクリア処理
        if (userData.hasClearedStoveArrowQuest == 1) {
            // Same final door position that CoroutineClearArrowQuest tweens to, set at once
            // instead of animated.
            stoveDoor.transform.localPosition = new Vector3(-54, -568, 0);
            Destroy(arrowGroup);
            stoveLightEffect.SetActive(true);
        }

        // 取得したピザのクリア処理
        if (userData.hasPizza == 1) {
            Destroy(stoveLightEffect);
            if (userData.hasUsedPizza == 0) {
                int itemSpaceNumber = FindItemSpace();
                itemList[itemSpaceNumber].interactable = true;
                imageItemList[itemSpaceNumber].GetComponent<Image>().sprite = spriteItemList[12];
                imageItemList[itemSpaceNumber].SetActive(true);
            } else {
                pizza.SetActive(true);
            }
        }

        // ColorSwitchQuestのクリア処理
        if (userData.hasClearedColorSwitchQuest == 1) {
            Destroy(colorSwitch0);
            Destroy(colorSwitch1);
            colorSwitchLightEffect.SetActive(true);
        }

        // 取得したコインのクリア処理
        if (userData.hasCoin == 1) {
            Destroy(colorSwitchLightEffect);
            if (userData.hasUsedCoin == 0) {
                int itemSpaceNumber = FindItemSpace();
                itemList[itemSpaceNumber].interactable = true;
                imageItemList[itemSpaceNumber].GetComponent<Image>().sprite = spriteItemList[13];
                imageItemList[itemSpaceNumber].SetActive(true);
            } else {
                // key3 is placed at the end point of the DOLocalMove in CoroutineUseCoin, so it
                // shows where it would lie after the coin sequence.
                key3.SetActive(true);
                key3.transform.localPosition = new Vector3(-95, 5, 0);
            }
        }

        // PigBoxQuestで取得した鍵を表示
        if (userData.hasKey3 == 1) {
            Destroy(key3);
            if (userData.hasUsedKey3 == 0) {
                int itemSpaceNumber = FindItemSpace();
                itemList[itemSpaceNumber].interactable = true;
                imageItemList[itemSpaceNumber].GetComponent<Image>().sprite = spriteItemList[14];
                imageItemList[itemSpaceNumber].SetActive(true);
            }
        }
    }

    /// <summary>
    /// Resets all progress through FlagAllReset. userData must already be loaded, because the reset
    /// writes into it.
    /// </summary>
    private void TestDataLoading() {
        // なにかする前にすべてのフラグを0にする場合
        FlagAllReset();
        return;
    }

    /// <summary>
    /// Zeroes every saved flag and counter and saves at once. Scene objects are not rebuilt, so the
    /// reset only shows after the scene loads again and DataLoading runs.
    /// </summary>
    public void FlagAllReset() {
        userData.sawOpening = 0;
        userData.isCleared = 0;
        userData.isClearedMinigame = 0;
        userData.timeCount = 0;
        userData.tapCount = 0;
        userData.hintCount = 0;

        // 入手フラグ
        userData.hasZoukin = 0;
        userData.hasHataki = 0;
        userData.hasBattery = 0;
        userData.hasDriver = 0;
        userData.hasOil = 0;
        userData.hasKey1 = 0;
        userData.hasCarrot = 0;
        userData.hasAkapen = 0;
        userData.hasCap = 0;
        userData.hasWetZoukin = 0;
        userData.hasDogToy = 0;
        userData.hasKey2 = 0;
        userData.hasPizza = 0;
        userData.hasCoin = 0;
        userData.hasKey3 = 0;

        // 使用フラグ
        userData.hasUsedZoukin = 0;
        userData.hasUsedHataki = 0;
        userData.hasUsedBattery = 0;
        userData.hasUsedDriver = 0;
        userData.hasUsedOil = 0;
        userData.hasUsedKey1 = 0;
        userData.hasUsedCarrot = 0;
        userData.hasUsedAkapen = 0;
        userData.hasUsedCap = 0;
        userData.hasUsedWetZoukin = 0;
        userData.hasUsedDogToy = 0;
        userData.hasUsedKey2 = 0;
        userData.hasUsedPizza = 0;
        userData.hasUsedCoin = 0;
        userData.hasUsedKey3 = 0;

        // クエストクリア
        userData.hasClearedTextQuest = 0;
        userData.hasClearedWoodBoardQuest = 0;
        userData.hasClearedWashituLightQuest = 0;
        userData.hasClearedKitchenTimeQuest = 0;
        userData.hasClearedWashituTextQuest = 0;
        userData.hasClearedCalendarQuest = 0;
        userData.hasClearedReizoukoQuest = 0;
        userData.hasClearedStoveArrowQuest = 0;
        userData.hasClearedColorSwitchQuest = 0;

        // 汚れクエスト
        userData.hasDeletedBathYogore = 0;
        userData.hasDeletedWashituYogore = 0;
        userData.hasDeletedWindowYogore = 0;

        DataSave();
    }

    /// <summary>
    /// アイテムをインベントリにしまう
    /// </summary>
    private void GetItem(GameObject obj, int itemNumber) {
        // When FindItemSpace returns ItemListIndex.OVER, the full message is shown and the method
        // returns before touching the pickup, which stays in the scene for a later try.
        int itemSpaceNumber = FindItemSpace();
        if (itemSpaceNumber == ItemListIndex.OVER) {
            DisplayMessage("アイテムがいっぱいでこれ以上は持てないのじゃ。");
            return;
        }
        // obj is null for the wet cloth, which has no pickup object in the scene.
        if (obj != null) {
            Destroy(obj);
        }
        HideMessage();
        // The backdrop and popup stay up until PushButtonGetItem hides both.
        panelBlackBack.SetActive(true);
        SingletonMonoBehaviourOld<AudioManager>.Instance.PlaySE("item_get", 0.0f);
        // Every case fills the free slot with spriteItemList[itemNumber], copies that sprite into
        // the popup, sets the caption and sets the matching has flag. An itemNumber outside 0..14
        // sets nothing but still shows the popup and saves.
        switch (itemNumber) {
            case 0:
                itemList[itemSpaceNumber].interactable = true;
                imageItemList[itemSpaceNumber].GetComponent<Image>().sprite = spriteItemList[itemNumber];
                imageItemList[itemSpaceNumber].SetActive(true);

                c_imageGetItem.sprite = spriteItemList[itemNumber];
                c_TextGetItem.text = "これは「ぞうきん」じゃな。";
                userData.hasZoukin = 1;
                break;
            case 1:
                itemList[itemSpaceNumber].interactable = true;
                imageItemList[itemSpaceNumber].GetComponent<Image>().sprite = spriteItemList[itemNumber];
                imageItemList[itemSpaceNumber].SetActive(true);

                c_imageGetItem.sprite = spriteItemList[itemNumber];
                c_TextGetItem.text = "これは高いところも掃除できる「ハタキ」じゃな。";
                userData.hasHataki = 1;
                break;
            case 2:
                itemList[itemSpaceNumber].interactable = true;
                imageItemList[itemSpaceNumber].GetComponent<Image>().sprite = spriteItemList[itemNumber];
                imageItemList[itemSpaceNumber].SetActive(true);

                c_imageGetItem.sprite = spriteItemList[itemNumber];
                c_TextGetItem.text = "これは「モバイルバッテリー」じゃな。";
                userData.hasBattery = 1;
                break;
            case 3:
                itemList[itemSpaceNumber].interactable = true;
                imageItemList[itemSpaceNumber].GetComponent<Image>().sprite = spriteItemList[itemNumber];
                imageItemList[itemSpaceNumber].SetActive(true);

                c_imageGetItem.sprite = spriteItemList[itemNumber];
                c_TextGetItem.text = "こんなところに「ドライバー」があったのじゃ！";
                userData.hasDriver = 1;
                break;
            case 4:
                itemList[itemSpaceNumber].interactable = true;
                imageItemList[itemSpaceNumber].GetComponent<Image>().sprite = spriteItemList[itemNumber];
                imageItemList[itemSpaceNumber].SetActive(true);

                c_imageGetItem.sprite = spriteItemList[itemNumber];
                c_TextGetItem.text = "わしの大好きな「オリーブオイル」じゃな。";
                userData.hasOil = 1;
                break;
            case 5:
                itemList[itemSpaceNumber].interactable = true;
                imageItemList[itemSpaceNumber].GetComponent<Image>().sprite = spriteItemList[itemNumber];
                imageItemList[itemSpaceNumber].SetActive(true);

                c_imageGetItem.sprite = spriteItemList[itemNumber];
                c_TextGetItem.text = "これはどこの「カギ」じゃったかのう…。";
                userData.hasKey1 = 1;
                break;
            case 6:
                itemList[itemSpaceNumber].interactable = true;
                imageItemList[itemSpaceNumber].GetComponent<Image>().sprite = spriteItemList[itemNumber];
                imageItemList[itemSpaceNumber].SetActive(true);

                c_imageGetItem.sprite = spriteItemList[itemNumber];
                c_TextGetItem.text = "これは「ニンジン」じゃな。";
                userData.hasCarrot = 1;
                break;
            case 7:
                itemList[itemSpaceNumber].interactable = true;
                imageItemList[itemSpaceNumber].GetComponent<Image>().sprite = spriteItemList[itemNumber];
                imageItemList[itemSpaceNumber].SetActive(true);

                c_imageGetItem.sprite = spriteItemList[itemNumber];
                c_TextGetItem.text = "これは「赤エンピツ」じゃな。";
                userData.hasAkapen = 1;
                break;
            case 8:
                itemList[itemSpaceNumber].interactable = true;
                imageItemList[itemSpaceNumber].GetComponent<Image>().sprite = spriteItemList[itemNumber];
                imageItemList[itemSpaceNumber].SetActive(true);

                c_imageGetItem.sprite = spriteItemList[itemNumber];
                c_TextGetItem.text = "これは何の「部品」じゃったかのう…。";
                userData.hasCap = 1;
                break;
            case 9:
                itemList[itemSpaceNumber].interactable = true;
                imageItemList[itemSpaceNumber].GetComponent<Image>().sprite = spriteItemList[itemNumber];
                imageItemList[itemSpaceNumber].SetActive(true);

                c_imageGetItem.sprite = spriteItemList[itemNumber];
                c_TextGetItem.text = "「ぞうきん」を水で濡らしたのじゃ。";
                userData.hasWetZoukin = 1;
                break;
            case 10:
                itemList[itemSpaceNumber].interactable = true;
                imageItemList[itemSpaceNumber].GetComponent<Image>().sprite = spriteItemList[itemNumber];
                imageItemList[itemSpaceNumber].SetActive(true);

                c_imageGetItem.sprite = spriteItemList[itemNumber];
                c_TextGetItem.text = "これは「犬用のおもちゃ」じゃな。";
                userData.hasDogToy = 1;
                break;
            case 11:
                itemList[itemSpaceNumber].interactable = true;
                imageItemList[itemSpaceNumber].GetComponent<Image>().sprite = spriteItemList[itemNumber];
                imageItemList[itemSpaceNumber].SetActive(true);

                c_imageGetItem.sprite = spriteItemList[itemNumber];
                c_TextGetItem.text = "これはどこの「カギ」じゃったかのう…。";
                userData.hasKey2 = 1;
                break;
            case 12:
                itemList[itemSpaceNumber].interactable = true;
                imageItemList[itemSpaceNumber].GetComponent<Image>().sprite = spriteItemList[itemNumber];
                imageItemList[itemSpaceNumber].SetActive(true);

                c_imageGetItem.sprite = spriteItemList[itemNumber];
                c_TextGetItem.text = "実にウマそうな「ピザ」じゃのう…。";
                userData.hasPizza = 1;
                break;
            case 13:
                itemList[itemSpaceNumber].interactable = true;
                imageItemList[itemSpaceNumber].GetComponent<Image>().sprite = spriteItemList[itemNumber];
                imageItemList[itemSpaceNumber].SetActive(true);

                c_imageGetItem.sprite = spriteItemList[itemNumber];
                c_TextGetItem.text = "これは何に使う「コイン」じゃったかのう…。";
                userData.hasCoin = 1;
                break;
            case 14:
                itemList[itemSpaceNumber].interactable = true;
                imageItemList[itemSpaceNumber].GetComponent<Image>().sprite = spriteItemList[itemNumber];
                imageItemList[itemSpaceNumber].SetActive(true);

                c_imageGetItem.sprite = spriteItemList[itemNumber];
                c_TextGetItem.text = "これはどこの「カギ」じゃったかのう…。";
                userData.hasKey3 = 1;
                break;
        }
        // Shown only after the slot and flag are set, so the save below always includes the new
        // item.
        buttonGetItem.SetActive(true);
        DataSave();
    }

    /// <summary>
    /// インベントリに空欄を探す
    /// </summary>
    /// <returns></returns>
    private int FindItemSpace() {
        // Returns the index of the first slot image not active in the hierarchy, or 5, the array
        // length, when all are taken. Example: slots 0 and 1 active and 2 inactive gives 2.
        // activeInHierarchy is also false under an inactive parent, so the inventory parent must
        // be active when this runs.
        int count = 0;
        foreach (var target in imageItemList) {
            if (!target.activeInHierarchy) {
                return count;
            }
            count++;
        }
        return count;
    }

    /// <summary>
    /// アイテムを使う
    /// </summary>
    /// <param name="itemName"></param>
    /// <returns></returns>
    private bool UseItem(string itemName) {
        // The selected slot's sprite name is the item's identity, so sprite asset names must equal
        // the ItemName strings. With nothing selected, the compared name is ItemName.NOTHING.
        return SearchEnableToggleName().Equals(itemName);
    }

    /// <summary>
    /// アクティブなToggleの名前を取得する
    /// </summary>
    /// <returns></returns>
    private string SearchEnableToggleName() {
        // Without this check, First() below would have no element to return.
        if (!itemToggleGroup.AnyTogglesOn()) {
            return ItemName.NOTHING;
        }
        Toggle activeToggle = itemToggleGroup.ActiveToggles().First();
        if (activeToggle != null) {
            // Reads the sprite on the child at Background/ItemImage. That path must exist in every
            // slot toggle, and the Image must have a sprite.
            string itemName = activeToggle.transform.Find("Background/ItemImage").GetComponent<Image>().sprite.name;
            return itemName;
        }
        return ItemName.NOTHING;
    }

    /// <summary>
    /// アクティブなToggleの番号を取得する
    /// </summary>
    /// <returns></returns>
    private int SearchEnableToggleNumber() {
        // 10 means no slot is selected. LostItem checks for this value.
        if (!itemToggleGroup.AnyTogglesOn()) {
            return 10;
        }
        Toggle activeToggle = itemToggleGroup.ActiveToggles().First();
        if(activeToggle != null) {
            // Maps the toggle's GameObject name to slot index 0..4. A name not among the
            // ToggleName values also yields 10.
            switch (activeToggle.name) {
                case ToggleName.ITEM_1:
                    return 0;
                case ToggleName.ITEM_2:
                    return 1;
                case ToggleName.ITEM_3:
                    return 2;
                case ToggleName.ITEM_4:
                    return 3;
                case ToggleName.ITEM_5:
                    return 4;
                default:
                    break;
            }
        }
        return 10;
    }

    /// <summary>
    /// アクティブなToggleのアイテムを消す
    /// </summary>
    private void LostItem(int itemNumber) {
        // Removes the item from whichever slot is selected, not from the slot that holds
        // itemNumber. Callers pass the number only after UseItem has confirmed the selection,
        // except where a coroutine clears a puzzle with the item still selected.
        int activeToggleNumber = SearchEnableToggleNumber();
        if (activeToggleNumber == 10) {
            Debug.Log("アイテムが選択されてないエラーじゃのう。");
            return;
        }
        // Each case unchecks and disables the toggle and hides the slot image, which frees the
        // slot for FindItemSpace, then sets the matching hasUsed flag.
        Toggle toggle = itemList[activeToggleNumber].GetComponent<Toggle>();
        switch (itemNumber) {
            case 0:
                toggle.isOn = false;
                toggle.interactable = false;
                imageItemList[activeToggleNumber].SetActive(false);
                userData.hasUsedZoukin = 1;
                break;
            case 1:
                toggle.isOn = false;
                toggle.interactable = false;
                imageItemList[activeToggleNumber].SetActive(false);
                userData.hasUsedHataki = 1;
                break;
            case 2:
                toggle.isOn = false;
                toggle.interactable = false;
                imageItemList[activeToggleNumber].SetActive(false);
                userData.hasUsedBattery = 1;
                break;
            case 3:
                toggle.isOn = false;
                toggle.interactable = false;
                imageItemList[activeToggleNumber].SetActive(false);
                userData.hasUsedDriver = 1;
                break;
            case 4:
                toggle.isOn = false;
                toggle.interactable = false;
                imageItemList[activeToggleNumber].SetActive(false);
                userData.hasUsedOil = 1;
                break;
            case 5:
                toggle.isOn = false;
                toggle.interactable = false;
                imageItemList[activeToggleNumber].SetActive(false);
                userData.hasUsedKey1 = 1;
                break;
            case 6:
                toggle.isOn = false;
                toggle.interactable = false;
                imageItemList[activeToggleNumber].SetActive(false);
                userData.hasUsedCarrot = 1;
                break;
            case 7:
                toggle.isOn = false;
                toggle.interactable = false;
                imageItemList[activeToggleNumber].SetActive(false);
                userData.hasUsedAkapen = 1;
                break;
            case 8:
                toggle.isOn = false;
                toggle.interactable = false;
                imageItemList[activeToggleNumber].SetActive(false);
                userData.hasUsedCap = 1;
                break;
            case 9:
                toggle.isOn = false;
                toggle.interactable = false;
                imageItemList[activeToggleNumber].SetActive(false);
                userData.hasUsedWetZoukin = 1;
                break;
            case 10:
                toggle.isOn = false;
                toggle.interactable = false;
                imageItemList[activeToggleNumber].SetActive(false);
                userData.hasUsedDogToy = 1;
                break;
            case 11:
                toggle.isOn = false;
                toggle.interactable = false;
                imageItemList[activeToggleNumber].SetActive(false);
                userData.hasUsedKey2 = 1;
                break;
            case 12:
                toggle.isOn = false;
                toggle.interactable = false;
                imageItemList[activeToggleNumber].SetActive(false);
                userData.hasUsedPizza = 1;
                break;
            case 13:
                toggle.isOn = false;
                toggle.interactable = false;
                imageItemList[activeToggleNumber].SetActive(false);
                userData.hasUsedCoin = 1;
                break;
            case 14:
                toggle.isOn = false;
                toggle.interactable = false;
                imageItemList[activeToggleNumber].SetActive(false);
                userData.hasUsedKey3 = 1;
                break;
        }
        // Saving here also stores any flag the caller set just before, as
        // CoroutineCorrectCallendarQuest does with hasClearedCalendarQuest.
        DataSave();
    }

    public void PushButtonGetItem() {
        // Closes the item-get popup and the backdrop that GetItem opened.
        buttonGetItem.SetActive(false);
        panelBlackBack.SetActive(false);
    }

    private void Update() {
        // Counts every primary-button press, including ones made while the EventSystem is
        // disabled, because it reads Input directly. The total is added to userData.tapCount in
        // OnDestroy.
        if (Input.GetMouseButtonDown(0)) {
            tapCount++;
            Debug.Log(tapCount);
            Debug.Log(ProcessTimer.TotalSeconds);
        }
    }

    private void OnDestroy() {
        // Adds the elapsed time only while the timer still runs. Then the session taps and hint
        // views are added to the saved totals and everything is saved before userData is released.
        if (ProcessTimer.IsRunning) {
            timeCount = (int) ProcessTimer.Stop();
            userData.timeCount += timeCount;
        }
        userData.tapCount += tapCount;
        userData.hintCount += viewHintCount;
        // ゲーム終了時にはデータを保存
        SaveData.SetClass("UserData", userData);
        SaveData.Save();
        userData = null;
    }

    private void FadeInit() {
        // Input is blocked from the start of a fade-in until its fade-out finishes. The wall is
        // moved and the buttons switched only when FadeInFinished fires, using the pos that
        // DisplayWall stored.
        fade.FadeInStarted += () => {
            eventSystem.enabled = false;
        };
        fade.FadeInFinished += () => {
            SwitchButtonDisplay();
            panelWalls.transform.localPosition = pos;
        };
        fade.FadeOutFinished += () => {
            eventSystem.enabled = true;
        };
    }

    #region Event - Entrance
    public void TapEntranceDoor() {
        // Only key3 opens the front door. Anything else, including no selection, knocks and shows
        // the locked message.
        if (UseItem(ItemName.KEY3)) {
            StartCoroutine(CoroutineUseKey3());
        } else {
            PlaySE("tonton");
            DisplayMessage("ドアにはロックがかかっているようじゃのう…。");
        }
    }

    /// <summary>
    /// The final sequence uses WaitForSecondsRealtime, unlike the others, so its waits ignore
    /// Time.timeScale. isCleared is saved before the change to EndingScene, and EndCoroutineProcess
    /// is never called, so input stays disabled until the scene changes.
    /// </summary>
    private IEnumerator CoroutineUseKey3() {
        StartCoroutineProcess();
        SingletonMonoBehaviourOld<AdMobManager>.Instance.DestroyBanner();
        LostItem(ItemNumber.KEY3);
        PlayAnimation(animUseKey3);
        SingletonMonoBehaviourOld<AudioManager>.Instance.FadeOutBGM(0.1f);
        yield return new WaitForSecondsRealtime(2);
        PlaySE("lock_open");
        yield return new WaitForSecondsRealtime(2);
        PlaySE("door_open_end");
        userData.isCleared = 1;
        DataSave();
        SingletonMonoBehaviour<SceneNavigator>.Instance.Change("EndingScene", 3.5f);
    }
    #endregion

    #region Event - Rouka
    public void TapRoukaDoor() {
        if (UseItem(ItemName.OIL)) {
            StartCoroutine(CoroutineUseOil());
        } else {
            PlaySE("tonton");
            DisplayMessage("うまく開かないのう…。そろそろ油を差す時期じゃったかの…？");
        }
    }

    /// <summary>
    /// LostItem saves hasUsedOil at the start, so after a reload TapNearRoukaDoor goes straight
    /// into the bath even if this sequence was cut short.
    /// </summary>
    private IEnumerator CoroutineUseOil() {
        StartCoroutineProcess();
        LostItem(ItemNumber.OIL);
        PlayAnimation(animUseOil);
        yield return new WaitForSeconds(2.5f);
        PlaySE("correct");
        yield return new WaitForSeconds(1.5f);
        // Opens the door picture before the move, so the view behind the fade already shows it
        // open.
        roukaDoor.GetComponent<Image>().sprite = s_openLiving4Door;
        _wallNumber = WallNumber.BATH1;
        _isFadeMove = true;
        _isSoundMove = false;
        PlaySE("sliding_door");
        MoveProcess();
        EndCoroutineProcess();
    }

    public void TapNearEntranceDoor() {
        // The dog blocks the way to the entrance until the dog toy has been used. Until then a tap
        // only plays a bark.
        if (userData.hasUsedDogToy == 0) {
            PlaySE("dog1");
            return;
        }
        _wallNumber = WallNumber.ENTRANCE;
        MoveProcess();
    }

    public void TapNearRoukaDoor() {
        // Once the hallway door is oiled, tapping near it skips the door close-up and goes
        // straight to BATH1 with the same fade and sound as CoroutineUseOil.
        if (userData.hasUsedOil == 1) {
            _wallNumber = WallNumber.BATH1;
            _isFadeMove = true;
            _isSoundMove = false;
            PlaySE("sliding_door");
            MoveProcess();
            return;
        }
        _wallNumber = WallNumber.ROUKA_DOOR;
        MoveProcess();
    }

    public void TapNearRoukaDog() {
        if (UseItem(ItemName.DOG_TOY)) {
            StartCoroutine(CoroutineUseDogtoy());
        } else {
            PlaySE("dog1");
        }
    }

    /// <summary>
    /// After the throw and barks, dog1 is destroyed and dog2 shown, which TapNearEntranceDoor then
    /// lets past through hasUsedDogToy.
    /// </summary>
    private IEnumerator CoroutineUseDogtoy() {
        StartCoroutineProcess();
        LostItem(ItemNumber.DOG_TOY);
        PlayAnimation(animUseDogtoy);
        yield return new WaitForSeconds(2);
        PlaySE("item_throw");
        yield return new WaitForSeconds(1.5f);
        PlaySE("dog1");
        yield return new WaitForSeconds(0.3f);
        PlaySE("dog1");
        yield return new WaitForSeconds(1.5f);
        PlaySE("correct");
        Destroy(dog1);
        dog2.SetActive(true);
        EndCoroutineProcess();
    }
    #endregion

    #region Event - Bath1
    /// <summary>
    /// The dry cloth only gives a message. Any other selection, including none, does nothing.
    /// </summary>
    public void TapBathYogore() {
        if (UseItem(ItemName.ZOUKIN)) {
            DisplayMessage("乾いたぞうきんでは、この汚れは落とせないようじゃのう…。");
        } else if (UseItem(ItemName.WET_ZOUKIN)) {
            StartCoroutine(CoroutineUseWetZoukinBath());
        }
    }

    /// <summary>
    /// No item is removed: the wet cloth stays in the inventory so it can wipe all three dirt
    /// spots, each with its own flag.
    /// </summary>
    private IEnumerator CoroutineUseWetZoukinBath() {
        StartCoroutineProcess();
        PlayAnimation(animUseWetZoukin);
        yield return new WaitForSeconds(2);
        PlaySE("wipe");
        yield return new WaitForSeconds(2.5f);
        Destroy(yogoreBath);
        PlaySE("correct");
        // クエストクリア処理
        userData.hasDeletedBathYogore = 1;
        DataSave();
        EndCoroutineProcess();
    }

    public void TapBath1Door() {
        if (UseItem(ItemName.KEY2)) {
            StartCoroutine(CoroutineUseKey2());
        } else {
            PlaySE("tonton");
            DisplayMessage("ドアにはロックがかかっているようじゃのう…。");
        }
    }

    /// <summary>
    /// Same key pattern as the other doors: remove the key, animate, then move into BATH2 with a
    /// fade and door sound.
    /// </summary>
    private IEnumerator CoroutineUseKey2() {
        StartCoroutineProcess();
        LostItem(ItemNumber.KEY2);
        PlayAnimation(animUseKey2);
        yield return new WaitForSeconds(2);
        PlaySE("lock_open");
        yield return new WaitForSeconds(1);
        _wallNumber = WallNumber.BATH2;
        _isFadeMove = true;
        _isSoundMove = false;
        PlaySE("door_open");
        MoveProcess();
        EndCoroutineProcess();
    }

    public void TapNearBath1Door() {
        // After the inner door is unlocked, tapping near it goes straight into BATH2.
        if (userData.hasUsedKey2 == 1) {
            _wallNumber = WallNumber.BATH2;
            _isFadeMove = true;
            _isSoundMove = false;
            PlaySE("door_open");
            MoveProcess();
            return;
        }
        _wallNumber = WallNumber.BATH1_DOOR;
        MoveProcess();
    }

    public void TapNearBath1Mirror() {
        _wallNumber = WallNumber.BATH1_MIRROR;
        MoveProcess();
    }

    public void TapNearBath1Under() {
        _wallNumber = WallNumber.BATH1_BOTTLES;
        MoveProcess();
    }

    public void TapNearBath1Basket() {
        DisplayZoomPanel(zoomBasket);
    }

    public void TapCap() {
        GetItem(cap, ItemNumber.CAP);
    }
    
    public void TapNearBath2() {
        _wallNumber = WallNumber.BATH2_UP;
        MoveProcess();
    }

    public void TapNearBath2Button() {
        _wallNumber = WallNumber.BATH2_BUTTONS;
        MoveProcess();
    }

    public void ClickBathColorSwitch(int number) {
        // The saved flag stops presses after the solve. Before the coroutine sets it,
        // StartCoroutineProcess has already disabled the EventSystem.
        if(userData.hasClearedColorSwitchQuest == 1) {
            return;
        }
        PlaySE("switch2");
        // Each press advances one counter through 0..5 and shows the matching sprite. Example: a
        // counter at 5 becomes 6 and wraps to 0. After every press the full seven-counter array is
        // compared with ColorSwitch.CORRECT, so the switches can be set in any order.
        colorSwitchCountList[number]++;
        if(colorSwitchCountList[number] > 5) {
            colorSwitchCountList[number] = 0;
        }
        colorSwitch[number].GetComponent<Image>().sprite = colorSwitchPicture[colorSwitchCountList[number]];
        Debug.Log(colorSwitchCountList);
        bool correctSequence = colorSwitchCountList.SequenceEqual(ColorSwitch.CORRECT);
        if (correctSequence) {
            StartCoroutine(CoroutineClearColorSwitchQuest());
        }
    }

    /// <summary>
    /// Removes the two switch pieces, shows the effect holding the coin and saves the flag.
    /// </summary>
    private IEnumerator CoroutineClearColorSwitchQuest() {
        StartCoroutineProcess();
        yield return new WaitForSeconds(0.5f);
        PlaySE("correct");
        yield return new WaitForSeconds(1.5f);
        PlaySE("put");
        Destroy(colorSwitch0);
        Destroy(colorSwitch1);
        colorSwitchLightEffect.SetActive(true);
        // クエストクリア処理
        userData.hasClearedColorSwitchQuest = 1;
        DataSave();
        EndCoroutineProcess();
    }

    public void TapColorSwitchLightEffect() {
        GetItem(colorSwitchLightEffect, ItemNumber.COIN);
    }
    #endregion

    #region Event - Washitu1
    public void TapWashitu1LightEffect() {
        GetItem(washituLightEffect, ItemNumber.DRIVER);
    }

    public void TapNearWashitu1Window() {
        _wallNumber = WallNumber.WASHITU1_WINDOW;
        MoveProcess();
    }

    public void TapNearRabbit() {
        // The rabbit cannot be reached while the lights are off. With the lights on, only the
        // carrot triggers anything.
        if (!isLightON) {
            DisplayMessage("暗くてよく見えないのう…。");
            return;
        }
        if (UseItem(ItemName.CARROT)) {
            StartCoroutine(CoroutineUseCarrot());
        }
    }

    /// <summary>
    /// Uses DOTween's DOLocalJump to hop the rabbit to its final spot. DataLoading restores the
    /// same spot and sprite from hasUsedCarrot, which LostItem saved at the start of this
    /// coroutine.
    /// </summary>
    private IEnumerator CoroutineUseCarrot() {
        StartCoroutineProcess();
        LostItem(ItemNumber.CARROT);
        PlayAnimation(animUseCarrot);
        yield return new WaitForSeconds(2);
        putCarrot.SetActive(true);
        yield return new WaitForSeconds(2);
        dogtoy.SetActive(true);
        PlaySE("item_throw");
        rabbit.transform.DOLocalJump(new Vector3(175, -345, 0), 500, 2, 1.5f);
        yield return new WaitForSeconds(2);
        PlaySE("correct");
        rabbit.GetComponent<Image>().sprite = s_happyRabbit;
        EndCoroutineProcess();
    }

    public void TapNearDogToy() {
        GetItem(dogtoy, ItemNumber.DOG_TOY);
    }

    /// <summary>
    /// Each digit cycles 0..9. Example: 9 becomes 10 and wraps to 0. The whole pair is checked
    /// after every press.
    /// </summary>
    public void TapTableNumberButton(int index) {
        if (_isClearedWashituTable) {
            return;
        }
        SingletonMonoBehaviourOld<AudioManager>.Instance.PlaySE("switch2", 0);
        washituTableList[index]++;
        if (washituTableList[index] > 9) {
            washituTableList[index] = 0;
        }
        washituTexts[index].text = washituTableList[index].ToString();
        CheckWashituAnswerText();
    }

    public void CheckWashituAnswerText() {
        bool correctSequence = washituTableList.SequenceEqual(WashituText.CORRECT);
        if (correctSequence) {
            // Set before the coroutine starts, so presses during its wait cannot start a second
            // one.
            _isClearedWashituTable = true;
            StartCoroutine(CoroutineCorrectWashituTextQuest());
        }
    }

    private IEnumerator CoroutineCorrectWashituTextQuest() {
        StartCoroutineProcess();
        PlaySE("correct");
        yield return new WaitForSeconds(1.5f);
        PlaySE("put");
        pencase.GetComponent<Image>().sprite = s_openPencase;
        akapen.SetActive(true);
        // クエストクリア保存
        userData.hasClearedWashituTextQuest = 1;
        DataSave();
        EndCoroutineProcess();
    }

    public void TapAkapen() {
        GetItem(akapen, ItemNumber.AKAPEN);
    }

    public void ClickLightSwitch(int number) {
        // Each press is appended, and the full list must equal WashituSwitch.CORRECT_LIST. A wrong
        // press stays in the list, so no later press can make it match. Leaving the switch view
        // through PointerDownMoveBack clears it.
        if (userData.hasClearedWashituLightQuest == 0) {
            PlaySE("switch");
            washituSwitchCountList.Add(number);
            bool correctSequence = washituSwitchCountList.SequenceEqual(WashituSwitch.CORRECT_LIST);
            if (correctSequence) {
                StartCoroutine(CoroutineClearWashituLightQuest());
            }
        }
    }

    /// <summary>
    /// Turns the lights off by activating LightGroup and clearing isLightON, then saves. From then
    /// on TapNearWashitu2Switch toggles the lights instead of opening the switch view.
    /// </summary>
    private IEnumerator CoroutineClearWashituLightQuest() {
        StartCoroutineProcess();
        yield return new WaitForSeconds(1);
        PlaySE("correct");
        yield return new WaitForSeconds(1.5f);
        PlaySE("switch2");
        isLightON = false;
        foreach (var target in LightGroup) {
            target.SetActive(true);
        }
        // クエストクリア保存
        userData.hasClearedWashituLightQuest = 1;
        DataSave();
        EndCoroutineProcess();
    }

    public void TapWashituYogore() {
        if (UseItem(ItemName.ZOUKIN)) {
            DisplayMessage("乾いたぞうきんでは、この汚れは落とせないようじゃのう…。");
        } else if (UseItem(ItemName.WET_ZOUKIN)) {
            StartCoroutine(CoroutineUseWetZoukinWashitu());
        }
    }

    /// <summary>
    /// Same wipe sequence as the bath mirror, saving hasDeletedWashituYogore.
    /// </summary>
    private IEnumerator CoroutineUseWetZoukinWashitu() {
        StartCoroutineProcess();
        PlayAnimation(animUseWetZoukin);
        yield return new WaitForSeconds(2);
        PlaySE("wipe");
        yield return new WaitForSeconds(2.5f);
        Destroy(yogoreWashitu);
        PlaySE("correct");
        // クエストクリア処理
        userData.hasDeletedWashituYogore = 1;
        DataSave();
        EndCoroutineProcess();
    }

    public void TapNearWashitu2Table() {
        // While dark, the table, mirror and chair views stay closed and only show the message.
        if (!isLightON) {
            DisplayMessage("暗くてよく見えないのう…。");
            return;
        }
        _wallNumber = WallNumber.WASHITU2_TABLE;
        MoveProcess();
    }

    public void TapNearWashitu2Switch() {
        // ChangeLightEnable gets the current isLightON before it flips. When lit (true),
        // LightGroup is activated and the field becomes false. When dark (false), LightGroup is
        // deactivated and the field becomes true.
        if (userData.hasClearedWashituLightQuest == 1) {
            ChangeLightEnable(isLightON);
            isLightON = !isLightON;
            return;
        }
        _wallNumber = WallNumber.WASHITU2_SWITCH;
        MoveProcess();
    }

    private void ChangeLightEnable(bool swEnable) {
        PlaySE("switch2");
        foreach (var target in LightGroup) {
            target.SetActive(swEnable);
        }
    }

    public void TapNearWashitu2Mirror() {
        if (!isLightON) {
            DisplayMessage("暗くてよく見えないのう…。");
            return;
        }
        _wallNumber = WallNumber.WASHITU2_MIRROR;
        MoveProcess();
    }

    public void TapNearWashitu2Chair() {
        if (!isLightON) {
            DisplayMessage("暗くてよく見えないのう…。");
            return;
        }
        _wallNumber = WallNumber.WASHITU2_CHAIR;
        MoveProcess();
    }

    /// <summary>
    /// Slides the chair aside and stops it taking taps. The battery is shown only while it has not
    /// been taken, since a destroyed object compares equal to null. The back handler puts the chair
    /// back.
    /// </summary>
    public void TapWashitu2Chair() {
        PlaySE("put");
        washituChair.transform.localPosition = new Vector3(500, -550, 0);
        washituChair.GetComponent<Image>().raycastTarget = false;
        if (washituBattery != null) {
            washituBattery.SetActive(true);
        }
    }

    public void TapWashitu2Battery() {
        GetItem(washituBattery, ItemNumber.BATTERY);
    }
    #endregion

    #region Event - Living1
    public void TapLiving1LeftPicture() {
        if (UseItem(ItemName.DRIVER)) {
            StartCoroutine(CoroutineUseDriver());
        }
    }

    /// <summary>
    /// The six-second wait lets the driver animation play before the screws go. DataLoading
    /// rebuilds the same end state from hasUsedDriver.
    /// </summary>
    private IEnumerator CoroutineUseDriver() {
        StartCoroutineProcess();
        LostItem(ItemNumber.DRIVER);
        PlayAnimation(animUseDriver);
        yield return new WaitForSeconds(6);
        PlaySE("switch");
        foreach (var target in nejiGroup) {
            Destroy(target);
        }
        yield return new WaitForSeconds(2);
        PlaySE("correct");
        Destroy(leftPicture);
        Destroy(leftPicture2);
        fallenPicture.SetActive(true);
        EndCoroutineProcess();
    }

    public void TapKey1() {
        GetItem(key1, ItemNumber.KEY1);
    }

    public void TapNearLeftPicture() {
        _wallNumber = WallNumber.LIVING1_L_PICTURE;
        MoveProcess();
    }

    public void TapNearRightPicture() {
        _wallNumber = WallNumber.LIVING1_R_PICTURE;
        MoveProcess();
    }

    public void TapNearLiving1Shelf() {
        _wallNumber = WallNumber.LIVING1_SHELF;
        MoveProcess();
    }

    public void TapLiving1PigBox() {
        DisplayZoomPanel(zoomPigBox);
    }

    public void TapPigBox() {
        if (UseItem(ItemName.COIN)) {
            StartCoroutine(CoroutineUseCoin());
        }
    }

    /// <summary>
    /// Runs inside the pig-box zoom, so it hides the zoom close button instead of calling
    /// StartCoroutineProcess. EndCoroutineProcess would show buttonGroup over the open zoom.
    /// </summary>
    private IEnumerator CoroutineUseCoin() {
        eventSystem.enabled = false;
        HideZoomCloseButton();
        LostItem(ItemNumber.COIN);
        PlayAnimation(animUseCoin);
        yield return new WaitForSeconds(1.5f);
        PlaySE("money");
        yield return new WaitForSeconds(1.5f);
        // DOShakeRotation shakes the box for 0.5 s, twice. key3 then tweens to the point that
        // DataLoading also uses for a used coin.
        pigbox.transform.DOShakeRotation(0.5f, 5, 10, 90);
        PlaySE("put");
        yield return new WaitForSeconds(1);
        pigbox.transform.DOShakeRotation(0.5f, 5, 10, 90);
        PlaySE("put");
        yield return new WaitForSeconds(2);
        key3.SetActive(true);
        key3.transform.DOLocalMove(new Vector3(-95, 5, 0), 2);
        yield return new WaitForSeconds(3);
        PlaySE("correct");
        DisplayZoomCloseButton();
        eventSystem.enabled = true;
    }

    public void TapKey3() {
        GetItem(key3, ItemNumber.KEY3);
    }
    #endregion

    #region Event - Living1 - KeyBox
    /// <summary>
    /// Turning a wheel left lowers its index with wrap: 0 becomes -1, then 4. The displayed strings
    /// of all three wheels are checked after each turn.
    /// </summary>
    public void ClickLeftTextButton(int number) {
        if (userData.hasClearedTextQuest == 1) {
            return;
        }
        PlaySE("switch2");
        textNumberList[number]--;
        if (textNumberList[number] < 0) {
            textNumberList[number] = 4;
        }
        textList[number].GetComponent<Text>().text = GetText(number);
        if (CheckAnswerText()) {
            StartCoroutine(CoroutineTextQuestClear());
        }
    }

    /// <summary>
    /// Turning right raises the index with wrap: 4 becomes 5, then 0.
    /// </summary>
    public void ClickRightTextButton(int number) {
        if (userData.hasClearedTextQuest == 1) {
            return;
        }
        PlaySE("switch2");
        textNumberList[number]++;
        if (textNumberList[number] > 4) {
            textNumberList[number] = 0;
        }
        textList[number].GetComponent<Text>().text = GetText(number);
        if (CheckAnswerText()) {
            StartCoroutine(CoroutineTextQuestClear());
        }
    }

    /// <summary>
    /// Wheel 0 reads overStringList, 1 middleStringList and 2 underStringList. Any other wheel
    /// number gives an empty string.
    /// </summary>
    private string GetText(int number) {
        switch (number) {
            case 0:
                return TextQuest.overStringList[textNumberList[number]];
            case 1:
                return TextQuest.middleStringList[textNumberList[number]];
            case 2:
                return TextQuest.underStringList[textNumberList[number]];
            default:
                return string.Empty;
        }
    }

    /// <summary>
    /// Compares the displayed text rather than the indices, so the answer constants must match
    /// entries of the string lists exactly.
    /// </summary>
    private bool CheckAnswerText() {
        if (textList[0].GetComponent<Text>().text == TextQuest.OVER_ANSWER &&
            textList[1].GetComponent<Text>().text == TextQuest.MIDDLE_ANSWER &&
            textList[2].GetComponent<Text>().text == TextQuest.UNDER_ANSWER) {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Removes the wheels, opens both shelf images and shows the effect holding the hataki, then
    /// saves.
    /// </summary>
    private IEnumerator CoroutineTextQuestClear() {
        StartCoroutineProcess();
        yield return new WaitForSeconds(0.5f);
        SingletonMonoBehaviourOld<AudioManager>.Instance.PlaySE("correct", 0f);
        yield return new WaitForSeconds(1);
        Destroy(textQuestGroup);
        PlaySE("box_open");
        living1Shelf.GetComponent<Image>().sprite = s_openShelf;
        living1Shelf2.GetComponent<Image>().sprite = s_openShelf;
        shelfLightEffect.SetActive(true);
        // クエストクリア保存
        userData.hasClearedTextQuest = 1;
        DataSave();
        EndCoroutineProcess();
    }

    public void TapShelfLightEffect() {
        GetItem(shelfLightEffect, ItemNumber.HATAKI);
    }
    #endregion

    #region Event - Living2
    public void TapLiving2Door() {
        if (UseItem(ItemName.KEY1)) {
            StartCoroutine(CoroutineUseKey1());
        } else {
            PlaySE("tonton");
            DisplayMessage("ドアにはロックがかかっているようじゃのう…。");
        }
    }

    /// <summary>
    /// Unlocks the red door and moves into ROUKA with a fade. hasUsedKey1, saved by LostItem, later
    /// lets TapNearLiving2Door skip the close-up.
    /// </summary>
    private IEnumerator CoroutineUseKey1() {
        StartCoroutineProcess();
        LostItem(ItemNumber.KEY1);
        PlayAnimation(animUseKey1);
        yield return new WaitForSeconds(2);
        PlaySE("lock_open");
        yield return new WaitForSeconds(1);
        _wallNumber = WallNumber.ROUKA;
        _isFadeMove = true;
        _isSoundMove = false;
        PlaySE("door_open");
        MoveProcess();
        EndCoroutineProcess();
    }

    public void TapCallenderNumber(int number, GameObject checkmark) {
        // With the red pencil selected, each tap flips entry number between 0 and 1 and shows or
        // hides its checkmark. number must be within 0..30. The whole 31-entry array must equal
        // Callendar.CORRECT, so extra marks have to be tapped off again.
        if (UseItem(ItemName.AKAPEN)) {
            PlaySE("write");
            if (callenderList[number] == 0) {
                callenderList[number] = 1;
                checkmark.SetActive(true);
            } else {
                callenderList[number] = 0;
                checkmark.SetActive(false);
            }

            bool correctSequence = callenderList.SequenceEqual(Callendar.CORRECT);
            if (correctSequence) {
                StartCoroutine(CoroutineCorrectCallendarQuest());
            }
        } else {
            Debug.Log("ERROR");
        }
    }

    private IEnumerator CoroutineCorrectCallendarQuest() {
        StartCoroutineProcess();
        yield return new WaitForSeconds(0.5f);
        PlaySE("correct");
        yield return new WaitForSeconds(1.5f);
        // クエストクリア保存
        userData.hasClearedCalendarQuest = 1;
        // hasClearedCalendarQuest is set before LostItem because LostItem's DataSave is what
        // writes it. The pencil still selected from the last tap is the slot removed.
        LostItem(ItemNumber.AKAPEN);
        PlaySE("paper");
        yield return new WaitForSeconds(0.5f);
        key2.SetActive(true);
        Destroy(calender);
        Destroy(calender2);
        fallenCalendar.SetActive(true);
        EndCoroutineProcess();
    }

    public void TapKey2() {
        GetItem(key2, ItemNumber.KEY2);
    }

    public void TapNearLiving2Door() {
        // After the red door is unlocked, tapping near it goes straight into ROUKA.
        if (userData.hasUsedKey1 == 1) {
            _wallNumber = WallNumber.ROUKA;
            _isFadeMove = true;
            _isSoundMove = false;
            PlaySE("door_open");
            MoveProcess();
            return;
        }
        _wallNumber = WallNumber.LIVING2_DOOR;
        MoveProcess();
    }

    public void TapNearLiving2Calendar() {
        _wallNumber = WallNumber.LIVING2_CALENDAR;
        MoveProcess();
    }

    public void TapNearLiving2Phone() {
        _wallNumber = WallNumber.LIVING2_PHONE;
        MoveProcess();
    }

    public void TapPhone() {
        // The phone only reacts before the battery is used, and then only to the battery item.
        if(userData.hasUsedBattery == 0) {
            if (UseItem(ItemName.BATTERY)) {
                StartCoroutine(CoroutineUseBattery());
            }
        }
    }

    /// <summary>
    /// Cables appear before the battery image is removed, and the display turns on last.
    /// DataLoading sets the same end state from hasUsedBattery.
    /// </summary>
    private IEnumerator CoroutineUseBattery() {
        StartCoroutineProcess();
        LostItem(ItemNumber.BATTERY);
        PlayAnimation(animUseBattery);
        yield return new WaitForSeconds(2);
        PlaySE("switch");
        batteryCable.SetActive(true);
        batteryCable2.SetActive(true);
        yield return new WaitForSeconds(1);
        Destroy(imageBattery);
        yield return new WaitForSeconds(1);
        PlaySE("correct");
        groupPhoneDisplay.SetActive(true);
        EndCoroutineProcess();
    }
    #endregion

    #region Event - Living3
    public void TapNearLiving3Stove() {
        DisplayZoomPanel(zoomStove);
    }

    public void TapNearLiving3LeftDoor() {
        DisplayZoomPanel(zoomKitchenLeft);
    }

    /// <summary>
    /// Only hides the left cabinet door. Nothing is saved, so it is closed again after a reload.
    /// </summary>
    public void TapZoomKichenLeftDoor() {
        PlaySE("door_open");
        zoomKichenLeftDoor.SetActive(false);
    }

    public void TapNearLiving3RightDoor() {
        DisplayZoomPanel(zoomKitchenRight);
    }

    /// <summary>
    /// The left counter cycles 0..23, so 23 becomes 24 and wraps to 0. The right counter below
    /// cycles 0..59.
    /// </summary>
    public void ClickKitchenLeftOverButton() {
        PlaySE("switch2");
        clickTimeCountList[0]++;
        if (clickTimeCountList[0] > 23) {
            clickTimeCountList[0] = 0;
        }
        // PadLeft writes 7 as "07", and CheckTimeText parses that text back to 7.
        textLeftTime.GetComponent<Text>().text = clickTimeCountList[0].ToString().PadLeft(2, '0');
        CheckTimeText();
    }

    public void ClickKitchenLeftUnderButton() {
        PlaySE("switch2");
        clickTimeCountList[0]--;
        if (clickTimeCountList[0] < 0) {
            clickTimeCountList[0] = 23;
        }
        textLeftTime.GetComponent<Text>().text = clickTimeCountList[0].ToString().PadLeft(2, '0');
        CheckTimeText();
    }

    public void ClickKitchenRightOverButton() {
        PlaySE("switch2");
        clickTimeCountList[1]++;
        if (clickTimeCountList[1] > 59) {
            clickTimeCountList[1] = 0;
        }
        textRightTime.GetComponent<Text>().text = clickTimeCountList[1].ToString().PadLeft(2, '0');
        CheckTimeText();
    }

    public void ClickKitchenRightUnderButton() {
        PlaySE("switch2");
        clickTimeCountList[1]--;
        if (clickTimeCountList[1] < 0) {
            clickTimeCountList[1] = 59;
        }
        textRightTime.GetComponent<Text>().text = clickTimeCountList[1].ToString().PadLeft(2, '0');
        CheckTimeText();
    }

    private void CheckTimeText() {
        // Parses the displayed labels, so both must hold digit text before the first check.
        // Convert.ToInt32 throws on text that is not a number.
        int left = System.Convert.ToInt32(textLeftTime.GetComponent<Text>().text);
        int right = System.Convert.ToInt32(textRightTime.GetComponent<Text>().text);
        if (left == Kitchen.CORRECT_LEFT_TIME && right == Kitchen.CORRECT_RIGHT_TIME) {
            StartCoroutine(CoroutineClearKitchenTimeQuest());
        }
    }

    /// <summary>
    /// Runs inside the kitchen zoom, so it toggles only the EventSystem and leaves buttonGroup
    /// hidden.
    /// </summary>
    private IEnumerator CoroutineClearKitchenTimeQuest() {
        eventSystem.enabled = false;
        yield return new WaitForSeconds(0.5f);
        PlaySE("correct");
        yield return new WaitForSeconds(2);
        PlaySE("door_open");
        Destroy(zoomKichenRightDoor);
        oil.SetActive(true);
        // クエストクリア処理
        userData.hasClearedKitchenTimeQuest = 1;
        DataSave();
        eventSystem.enabled = true;
    }

    public void TapOil() {
        GetItem(oil, ItemNumber.OIL);
    }

    public void TapNearLiving3Suidou() {
        DisplayZoomPanel(zoomSuidou);
    }

    public void TapLiving3Suidou() {
        // Before the cap is fitted, only the cap item does anything. Afterwards each tap toggles
        // the running water.
        if (userData.hasUsedCap == 0) {
            if (UseItem(ItemName.CAP)) {
                StartCoroutine(CoroutineUseCap());
            }
        } else {
            bool suidouActive = suidouWater.activeInHierarchy;
            suidouWater.SetActive(!suidouActive);
            PlaySE("suidou");
        }
    }

    /// <summary>
    /// Zoom-style sequence: hides the close button rather than the button group. LostItem saves
    /// hasUsedCap first, which TapLiving3Suidou and DataLoading read.
    /// </summary>
    private IEnumerator CoroutineUseCap() {
        eventSystem.enabled = false;
        HideZoomCloseButton();
        LostItem(ItemNumber.CAP);
        PlayAnimation(animUseCap);
        yield return new WaitForSeconds(3);
        PlaySE("put");
        yield return new WaitForSeconds(0.5f);
        suidouCap.SetActive(true);
        yield return new WaitForSeconds(1);
        PlaySE("correct");
        DisplayZoomCloseButton();
        eventSystem.enabled = true;
    }

    public void TapSuidouWater() {
        // The dry cloth only works once the cap is fitted, at the running-water stage.
        if (userData.hasUsedCap == 1 && UseItem(ItemName.ZOUKIN)) {
            StartCoroutine(CoroutineUseZoukin());
        }
    }

    /// <summary>
    /// Swaps the dry cloth for the wet one. LostItem frees the selected slot, and GetItem with a
    /// null pickup fills the first free slot, so the wet cloth lands there or in an earlier free
    /// slot.
    /// </summary>
    private IEnumerator CoroutineUseZoukin() {
        eventSystem.enabled = false;
        LostItem(ItemNumber.ZOUKIN);
        PlayAnimation(animUseZoukin);
        yield return new WaitForSeconds(4);
        GetItem(null, ItemNumber.WET_ZOUKIN);
        eventSystem.enabled = true;
    }

    public void ClickArrowSwitch(int sw_Number) {
        // Each arrow cycles 0..3 and shows arrowSwitchPicture at that index. The full array is
        // compared with Arrow.CORRECT after each press.
        PlaySE("switch2");
        arrowDirectionList[sw_Number]++;
        if (arrowDirectionList[sw_Number] > 3) {
            arrowDirectionList[sw_Number] = 0;
        }
        arrowSwitch[sw_Number].GetComponent<Image>().sprite = arrowSwitchPicture[arrowDirectionList[sw_Number]];
        bool correctSequence = arrowDirectionList.SequenceEqual(Arrow.CORRECT);
        if (correctSequence) {
            StartCoroutine(CoroutineClearArrowQuest());
        }
    }

    /// <summary>
    /// Hides the stove zoom's close button while DOLocalMove slides the door, then saves and shows
    /// the effect holding the pizza.
    /// </summary>
    private IEnumerator CoroutineClearArrowQuest() {
        eventSystem.enabled = false;
        HideZoomCloseButton();
        yield return new WaitForSeconds(0.5f);
        PlaySE("correct");
        yield return new WaitForSeconds(1);
        stoveDoor.transform.DOLocalMove(new Vector3(-54, -568, 0), 1);
        PlaySE("sliding_door");
        yield return new WaitForSeconds(1);
        Destroy(arrowGroup);
        stoveLightEffect.SetActive(true);
        // クエストクリア処理
        userData.hasClearedStoveArrowQuest = 1;
        DataSave();
        DisplayZoomCloseButton();
        eventSystem.enabled = true;
    }

    public void TapStoveLightEffect() {
        GetItem(stoveLightEffect, ItemNumber.PIZZA);
    }

    public void TapNearLiving3Reizouko() {
        _wallNumber = WallNumber.LIVING3_REIZOUKO;
        MoveProcess();
    }

    public void TapNearLiving3Kitchen() {
        _wallNumber = WallNumber.LIVING3_KITCHEN;
        MoveProcess();
    }
    public void TapNearLiving3Sofa() {
        _wallNumber = WallNumber.LIVING3_SOFA;
        MoveProcess();
    }

    /// <summary>
    /// Each press steps one fill by 0.25 through 0, 0.25, 0.5, 0.75 and 1. Then 1.25 exceeds 1 and
    /// resets to 0, giving five states. Multiples of 0.25 are exact in float, so SequenceEqual
    /// against Reizouko.CORRECT can match them.
    /// </summary>
    public void ClickReizoukoMemori(int number) {
        PlaySE("pi");
        clickMemoriCountList[number] += 0.25f;
        if (clickMemoriCountList[number] > 1) {
            clickMemoriCountList[number] = 0;
        }
        memoriGroup[number].GetComponent<Image>().fillAmount = clickMemoriCountList[number];

        bool correctSequence = clickMemoriCountList.SequenceEqual(Reizouko.CORRECT);
        if (correctSequence) {
            StartCoroutine(CoroutineClearReizoukoQuest());
        }
    }

    /// <summary>
    /// Removes the gauges, shows the open fridge and the vegetables holding the carrot, and saves.
    /// </summary>
    private IEnumerator CoroutineClearReizoukoQuest() {
        StartCoroutineProcess();
        yield return new WaitForSeconds(0.5f);
        PlaySE("correct");
        yield return new WaitForSeconds(1.5f);
        PlaySE("box_open");
        Destroy(memoriGroupObject);
        reizouko.GetComponent<Image>().sprite = s_openReizouko;
        yasaiGroup.SetActive(true);
        // クエストクリア保存
        userData.hasClearedReizoukoQuest = 1;
        DataSave();
        EndCoroutineProcess();
    }

    public void TapCarrot() {
        GetItem(carrot, ItemNumber.CARROT);
    }

    public void TapItemZoukin() {
        GetItem(zoukin, ItemNumber.ZOUKIN);
    }
    #endregion

    #region Event - Living4
    public void TapLiving4Door() {
        // The door stays locked until the wood-board puzzle is solved. After that it opens
        // straight into WASHITU1 with a fade.
        if (userData.hasClearedWoodBoardQuest == 0) {
            PlaySE("tonton");
            DisplayMessage("ドアにはロックがかかっているようじゃのう…。");
        } else {
            _wallNumber = WallNumber.WASHITU1;
            _isFadeMove = true;
            _isSoundMove = false;
            PlaySE("sliding_door");
            MoveProcess();
        }
    }

    public void TapLiving4DoorBoard() {
        // The board first needs the hataki to clear the web. After that a tap opens the board zoom
        // until the board puzzle is solved.
        if (userData.hasUsedHataki == 0) {
            if (UseItem(ItemName.HATAKI)) {
                StartCoroutine(CoroutineUseHataki());
            }
        } else {
            if (userData.hasClearedWoodBoardQuest == 0) {
                DisplayZoomPanel(zoomWoodFrame);
            }
        }
    }

    /// <summary>
    /// Three hataki sounds, then the web is destroyed. hasUsedHataki was saved by LostItem at the
    /// start.
    /// </summary>
    private IEnumerator CoroutineUseHataki() {
        StartCoroutineProcess();
        LostItem(ItemNumber.HATAKI);
        PlayAnimation(animUseHataki);
        yield return new WaitForSeconds(2);
        PlaySE("hataki");
        yield return new WaitForSeconds(0.5f);
        PlaySE("hataki");
        yield return new WaitForSeconds(0.5f);
        PlaySE("hataki");
        yield return new WaitForSeconds(1);
        Destroy(spiderWeb);
        PlaySE("correct");
        EndCoroutineProcess();
    }

    public void ClickWoodBoardSwicth(int number) {
        PlaySE("switch2");
        // Each switch cycles 0..3 from its starting value in woodSwitchCountList and takes its
        // color from WoodBoard.colorList. The whole array is compared with WoodBoard.CORRECT_LIST
        // after each press.
        woodSwitchCountList[number]++;
        if (woodSwitchCountList[number] > 3) {
            woodSwitchCountList[number] = 0;
        }
        woodSwitch[number].GetComponent<Image>().color = WoodBoard.colorList[woodSwitchCountList[number]];

        bool correctSequence = woodSwitchCountList.SequenceEqual(WoodBoard.CORRECT_LIST);
        if (correctSequence) {
            StartCoroutine(CoroutineClearWoodBoardQuest());
        }
    }

    /// <summary>
    /// Closes the zoom itself, like HideZoomPanel but without showing buttonGroup. It then saves
    /// the flag, opens the door and fades into WASHITU1, and EndCoroutineProcess shows the group
    /// again.
    /// </summary>
    private IEnumerator CoroutineClearWoodBoardQuest() {
        StartCoroutineProcess();
        yield return new WaitForSeconds(0.5f);
        PlaySE("correct");
        yield return new WaitForSeconds(1.5f);
        panelZoom.SetActive(false);
        foreach (Transform target in zoomItems.transform) {
            target.gameObject.SetActive(false);
        }
        yield return new WaitForSeconds(1f);
        // クエストクリア保存
        userData.hasClearedWoodBoardQuest = 1;
        DataSave();
        Destroy(woodBoard);
        living4Door.GetComponent<Image>().sprite = s_openLiving4Door;
        _wallNumber = WallNumber.WASHITU1;
        _isFadeMove = true;
        _isSoundMove = false;
        PlaySE("sliding_door");
        MoveProcess();
        EndCoroutineProcess();
    }

    public void TapNearLiving4Door() {
        // Same fade entry into WASHITU1 as TapLiving4Door once the board is solved. Otherwise it
        // opens the door close-up.
        if (userData.hasClearedWoodBoardQuest == 1) {
            _wallNumber = WallNumber.WASHITU1;
            _isFadeMove = true;
            _isSoundMove = false;
            PlaySE("sliding_door");
        } else {
            _wallNumber = WallNumber.LIVING4_DOOR;
        }
        MoveProcess();
    }

    public void TapNearLiving4Shelf() {
        _wallNumber = WallNumber.LIVING4_SHELF;
        MoveProcess();
    }

    public void TapDog2() {
        PlaySE("dog1");
    }
    public void TapNearLiving4Book() {
        DisplayZoomPanel(zoomBook);
    }
    #endregion

    #region Event - Living5
    public void TapNearLiving5Window() {
        _wallNumber = WallNumber.LIVING5_WINDOW;
        MoveProcess();
    }

    public void TapNearLiving5LeftPlate() {
        _wallNumber = WallNumber.LIVING5_LEFT_PLATE;
        MoveProcess();
    }

    public void TapNearLiving5RightPlate() {
        _wallNumber = WallNumber.LIVING5_RIGHT_PLATE;
        MoveProcess();
    }

    public void TapNearLiving5Kakejiku() {
        _wallNumber = WallNumber.LIVING5_KAKEJIKU;
        MoveProcess();
    }

    public void TapLiving5Kakejiku() {
        DisplayMessage("これはひよこ家に代々伝わる\n「太ったタヌキの話」じゃな。");
    }

    public void TapRightPlate() {
        if (UseItem(ItemName.PIZZA)) {
            StartCoroutine(CoroutineUsePizza());
        }
    }

    /// <summary>
    /// Places the pizza on the plate. LostItem saves hasUsedPizza, which DataLoading uses to show
    /// it again.
    /// </summary>
    private IEnumerator CoroutineUsePizza() {
        StartCoroutineProcess();
        yield return new WaitForSeconds(0.5f);
        LostItem(ItemNumber.PIZZA);
        PlaySE("put");
        pizza.SetActive(true);
        EndCoroutineProcess();
    }

    public void TapLeftPlate() {
        DisplayMessage("ウマそうじゃのう…。");
    }

    public void TapLiving5LeftWindow() {
        // The Animator bool isOpened records whether the window is open and is not saved. The
        // first tap opens it, and later taps show the view zoom with the bird animation.
        Animator anim = living5Window.GetComponent<Animator>();
        if (!anim.GetBool("isOpened")) {
            PlaySE("sliding_door");
            anim.SetBool("isOpened", true);
        } else {
            DisplayZoomPanel(zoomWindowView);
            StartCoroutine(CoroutineBirdFly());
        }
    }

    public void TapWindowYogore() {
        // The dry cloth only gives a message, and the wet cloth starts the window wipe with its
        // own animation.
        if (UseItem(ItemName.ZOUKIN)) {
            DisplayMessage("乾いたぞうきんでは、この汚れは落とせないようじゃのう…。");
        } else if(UseItem(ItemName.WET_ZOUKIN)) {
            StartCoroutine(CoroutineUseWetZoukinWindow());
            return;
        }
    }

    private IEnumerator CoroutineUseWetZoukinWindow() {
        StartCoroutineProcess();
        PlayAnimation(animUseWetZoukinWindow);
        yield return new WaitForSeconds(2);
        PlaySE("wipe");
        yield return new WaitForSeconds(2.5f);
        Destroy(yogoreWindow);
        PlaySE("correct");
        // クエストクリア処理
        userData.hasDeletedWindowYogore = 1;
        DataSave();
        EndCoroutineProcess();
    }

    /// <summary>
    /// Input is blocked for the one-second delay plus ten seconds of bird animation, and the close
    /// button is hidden, so the view cannot be left mid-flight.
    /// </summary>
    private IEnumerator CoroutineBirdFly() {
        HideMessage();
        HideZoomCloseButton();
        eventSystem.enabled = false;
        yield return new WaitForSeconds(1);
        PlayAnimation(animFlyBird);
        yield return new WaitForSeconds(10);
        eventSystem.enabled = true;
        DisplayZoomCloseButton();
    }
    #endregion

    #region Event - Others

    public void PushButtonMenuOpen() {
        PlaySE("click");
        HideMessage();
        // The menu opens over the backdrop. The help and hint handlers reuse that backdrop and
        // only swap the window on top.
        panelBlackBack.SetActive(true);
        imageMenu.SetActive(true);
    }

    public void PushButtonMenuClose() {
        PlaySE("btn_close");
        imageMenu.SetActive(false);
        panelBlackBack.SetActive(false);
    }

    public void PushButtonHome() {
        // _inTransition latches, so repeated taps start only one change to TitleScene. It is not
        // cleared anywhere in this class.
        if (!_inTransition) {
            _inTransition = true;
            SingletonMonoBehaviourOld<AudioManager>.Instance.PlaySE("game_start", 0);
            SingletonMonoBehaviourOld<AudioManager>.Instance.FadeOutBGM(0.3f);
            SingletonMonoBehaviour<SceneNavigator>.Instance.Change("TitleScene", 1.5f);
        }
    }

    public void PushButtonHelp() {
        // Keeps panelBlackBack on from the open menu while switching from the menu to the help
        // window.
        PlaySE("move_button");
        HideMessage();
        imageMenu.SetActive(false);
        imageHelp.SetActive(true);
    }

    public void PointerDownHelp1() {
        // Help pages advance one per press: page 1 to 2, then 2 to 3.
        help1.SetActive(false);
        PlaySE("move_button");
        help2.SetActive(true);
    }

    public void PointerDownHelp2() {
        help2.SetActive(false);
        PlaySE("move_button");
        help3.SetActive(true);
    }

    public void PointerDownHelp3() {
        // The last page closes the help and backdrop and reactivates page 1, so the next opening
        // starts from the beginning.
        help3.SetActive(false);
        PlaySE("move_button");
        imageHelp.SetActive(false);
        panelBlackBack.SetActive(false);
        help1.SetActive(true);
    }

    public void PushButtonHelpClose() {
        PlaySE("btn_close");
        imageHelp.SetActive(false);
        panelBlackBack.SetActive(false);
    }

    public void PointerDownMessage() {
        HideMessage();
    }

    public void PointerDownMoveRight() {
        // Cycles the five living-room walls (LIVING5 wraps to LIVING1) and moves WASHITU1 to
        // WASHITU2. Other views keep their number, but MoveProcess still runs and redraws the same
        // view.
        switch (_wallNumber) {
            case WallNumber.LIVING1:
                _wallNumber = WallNumber.LIVING2;
                break;
            case WallNumber.LIVING2:
                _wallNumber = WallNumber.LIVING3;
                break;
            case WallNumber.LIVING3:
                _wallNumber = WallNumber.LIVING4;
                break;
            case WallNumber.LIVING4:
                _wallNumber = WallNumber.LIVING5;
                break;
            case WallNumber.LIVING5:
                _wallNumber = WallNumber.LIVING1;
                break;
            case WallNumber.WASHITU1:
                _wallNumber = WallNumber.WASHITU2;
                break;
            default:
                break;
        }
        MoveProcess();
    }

    public void PointerDownMoveLeft() {
        // The reverse cycle: LIVING1 wraps to LIVING5, and WASHITU2 returns to WASHITU1.
        switch (_wallNumber) {
            case WallNumber.LIVING1:
                _wallNumber = WallNumber.LIVING5;
                break;
            case WallNumber.LIVING2:
                _wallNumber = WallNumber.LIVING1;
                break;
            case WallNumber.LIVING3:
                _wallNumber = WallNumber.LIVING2;
                break;
            case WallNumber.LIVING4:
                _wallNumber = WallNumber.LIVING3;
                break;
            case WallNumber.LIVING5:
                _wallNumber = WallNumber.LIVING4;
                break;
            case WallNumber.WASHITU2:
                _wallNumber = WallNumber.WASHITU1;
                break;
            default:
                break;
        }
        MoveProcess();
    }

    public void PointerDownMoveBack() {
        // Each close-up returns to its parent wall. Room exits (ROUKA, BATH1, BATH2, WASHITU1) set
        // the fade flags and play a door sound first, matching how those rooms were entered.
        switch (_wallNumber) {
            case WallNumber.ENTRANCE:
                _wallNumber = WallNumber.ROUKA;
                break;
            case WallNumber.ROUKA_DOOR:
                _wallNumber = WallNumber.ROUKA;
                break;
            case WallNumber.ROUKA:
                _wallNumber = WallNumber.LIVING2;
                _isFadeMove = true;
                _isSoundMove = false;
                PlaySE("door_open");
                break;
            case WallNumber.BATH1_MIRROR:
                _wallNumber = WallNumber.BATH1;
                break;
            case WallNumber.BATH1_BOTTLES:
                _wallNumber = WallNumber.BATH1;
                break;
            case WallNumber.BATH1_DOOR:
                _wallNumber = WallNumber.BATH1;
                break;
            case WallNumber.BATH1:
                _wallNumber = WallNumber.ROUKA;
                _isFadeMove = true;
                _isSoundMove = false;
                PlaySE("sliding_door");
                break;
            case WallNumber.BATH2:
                _wallNumber = WallNumber.BATH1;
                _isFadeMove = true;
                _isSoundMove = false;
                PlaySE("door_open");
                break;
            case WallNumber.BATH2_UP:
                _wallNumber = WallNumber.BATH2;
                break;
            case WallNumber.BATH2_BUTTONS:
                _wallNumber = WallNumber.BATH2;
                break;
            case WallNumber.WASHITU1_WINDOW:
                _wallNumber = WallNumber.WASHITU1;
                break;
            case WallNumber.WASHITU1:
                _wallNumber = WallNumber.LIVING4;
                _isFadeMove = true;
                _isSoundMove = false;
                PlaySE("sliding_door");
                break;
            case WallNumber.WASHITU2_TABLE:
                _wallNumber = WallNumber.WASHITU2;
                break;
            case WallNumber.WASHITU2_SWITCH:
                _wallNumber = WallNumber.WASHITU2;
                // Leaving the switch view discards the pressed sequence, which is the only reset
                // for a wrong light-switch entry.
                washituSwitchCountList.Clear();
                break;
            case WallNumber.WASHITU2_MIRROR:
                _wallNumber = WallNumber.WASHITU2;
                break;
            case WallNumber.WASHITU2_CHAIR:
                _wallNumber = WallNumber.WASHITU2;
                // Puts the chair back and makes it tappable again, undoing TapWashitu2Chair.
                washituChair.transform.localPosition = new Vector3(-17, -80, 0);
                washituChair.GetComponent<Image>().raycastTarget = true;
                break;
            case WallNumber.LIVING1_L_PICTURE:
                _wallNumber = WallNumber.LIVING1;
                break;
            case WallNumber.LIVING1_R_PICTURE:
                _wallNumber = WallNumber.LIVING1;
                break;
            case WallNumber.LIVING1_SHELF:
                _wallNumber = WallNumber.LIVING1;
                break;
            case WallNumber.LIVING2_DOOR:
                _wallNumber = WallNumber.LIVING2;
                break;
            case WallNumber.LIVING2_CALENDAR:
                _wallNumber = WallNumber.LIVING2;
                break;
            case WallNumber.LIVING2_PHONE:
                _wallNumber = WallNumber.LIVING2;
                break;
            case WallNumber.LIVING3_KITCHEN:
                _wallNumber = WallNumber.LIVING3;
                break;
            case WallNumber.LIVING3_REIZOUKO:
                _wallNumber = WallNumber.LIVING3;
                break;
            case WallNumber.LIVING3_SOFA:
                _wallNumber = WallNumber.LIVING3;
                break;
            case WallNumber.LIVING4_DOOR:
                _wallNumber = WallNumber.LIVING4;
                break;
            case WallNumber.LIVING4_SHELF:
                _wallNumber = WallNumber.LIVING4;
                break;
            case WallNumber.LIVING5_KAKEJIKU:
                _wallNumber = WallNumber.LIVING5;
                break;
            case WallNumber.LIVING5_LEFT_PLATE:
                _wallNumber = WallNumber.LIVING5;
                break;
            case WallNumber.LIVING5_RIGHT_PLATE:
                _wallNumber = WallNumber.LIVING5;
                break;
            case WallNumber.LIVING5_WINDOW:
                _wallNumber = WallNumber.LIVING5;
                break;
            default:
                break;
        }
        MoveProcess();
    }

    /// <summary>
    /// 奥に移動する処理
    /// </summary>
    private void MoveProcess() {
        // The sound plays unless the caller cleared _isSoundMove for a door move. Any open message
        // is closed before the view changes.
        if (_isSoundMove) {
            PlaySE("move_button");
        }
        HideMessage();
        DisplayWall();
        Debug.Log(panelWalls.transform.localPosition);
    }

    private void DisplayWall() {
        // Maps the view to its WallPosition. An unmatched view leaves pos unchanged, so the panel
        // stays where it was.
        switch (_wallNumber) {
            case WallNumber.ENTRANCE:
                pos = WallPosition.ENTRANCE;
                break;
            case WallNumber.ROUKA_DOOR:
                pos = WallPosition.ROUKA_DOOR;
                break;
            case WallNumber.ROUKA:
                pos = WallPosition.ROUKA;
                break;
            case WallNumber.BATH1_MIRROR:
                pos = WallPosition.BATH1_MIRROR;
                break;
            case WallNumber.BATH1_BOTTLES:
                pos = WallPosition.BATH1_BOTTLES;
                break;
            case WallNumber.BATH1_DOOR:
                pos = WallPosition.BATH1_DOOR;
                break;
            case WallNumber.BATH1:
                pos = WallPosition.BATH1;
                break;
            case WallNumber.BATH2:
                pos = WallPosition.BATH2;
                break;
            case WallNumber.BATH2_UP:
                pos = WallPosition.BATH2_UP;
                break;
            case WallNumber.BATH2_BUTTONS:
                pos = WallPosition.BATH2_BUTTONS;
                break;
            case WallNumber.WASHITU1_WINDOW:
                pos = WallPosition.WASHITU1_WINDOW;
                break;
            case WallNumber.WASHITU1:
                pos = WallPosition.WASHITU1;
                break;
            case WallNumber.WASHITU2_TABLE:
                pos = WallPosition.WASHITU2_TABLE;
                break;
            case WallNumber.WASHITU2_SWITCH:
                pos = WallPosition.WASHITU2_SWITCH;
                break;
            case WallNumber.WASHITU2_MIRROR:
                pos = WallPosition.WASHITU2_MIRROR;
                break;
            case WallNumber.WASHITU2:
                pos = WallPosition.WASHITU2;
                break;
            case WallNumber.WASHITU2_CHAIR:
                pos = WallPosition.WASHITU2_CHAIR;
                break;
            case WallNumber.LIVING1_L_PICTURE:
                pos = WallPosition.LIVING1_L_PICTURE;
                break;
            case WallNumber.LIVING1_R_PICTURE:
                pos = WallPosition.LIVING1_R_PICTURE;
                break;
            case WallNumber.LIVING1:
                pos = WallPosition.LIVING1;
                break;
            case WallNumber.LIVING1_SHELF:
                pos = WallPosition.LIVING1_SHELF;
                break;
            case WallNumber.LIVING2_DOOR:
                pos = WallPosition.LIVING2_DOOR;
                break;
            case WallNumber.LIVING2_CALENDAR:
                pos = WallPosition.LIVING2_CALENDAR;
                break;
            case WallNumber.LIVING2:
                pos = WallPosition.LIVING2;
                break;
            case WallNumber.LIVING2_PHONE:
                pos = WallPosition.LIVING2_PHONE;
                break;
            case WallNumber.LIVING3_KITCHEN:
                pos = WallPosition.LIVING3_KITCHEN;
                break;
            case WallNumber.LIVING3:
                pos = WallPosition.LIVING3;
                break;
            case WallNumber.LIVING3_REIZOUKO:
                pos = WallPosition.LIVING3_REIZOUKO;
                break;
            case WallNumber.LIVING3_SOFA:
                pos = WallPosition.LIVING3_SOFA;
                break;
            case WallNumber.LIVING4_DOOR:
                pos = WallPosition.LIVING4_DOOR;
                break;
            case WallNumber.LIVING4:
                pos = WallPosition.LIVING4;
                break;
            case WallNumber.LIVING4_SHELF:
                pos = WallPosition.LIVING4_SHELF;
                break;
            case WallNumber.LIVING5:
                pos = WallPosition.LIVING5;
                break;
            case WallNumber.LIVING5_KAKEJIKU:
                pos = WallPosition.LIVING5_KAKEJIKU;
                break;
            case WallNumber.LIVING5_LEFT_PLATE:
                pos = WallPosition.LIVING5_LEFT_PLATE;
                break;
            case WallNumber.LIVING5_RIGHT_PLATE:
                pos = WallPosition.LIVING5_RIGHT_PLATE;
                break;
            case WallNumber.LIVING5_WINDOW:
                pos = WallPosition.LIVING5_WINDOW;
                break;
            default:
                break;
        }

        // With a fade, only the fade starts here. The FadeInFinished handler applies pos and the
        // buttons later.
        if (_isFadeMove) {
            fade.FadeStart(0.5f, 0f);
        } else {
            panelWalls.transform.localPosition = pos;
            SwitchButtonDisplay();
        }

        // Resets the one-shot flags after every call, so the next plain move plays the sound and
        // moves at once.
        _isSoundMove = true;
        _isFadeMove = false;
    }

    private void SwitchButtonDisplay() {
        // Living walls show left and right without back. Close-ups and the hallway, bath and
        // entrance views show only back. WASHITU1 shows right and back and WASHITU2 only left, so
        // the way out of WASHITU2 is back through WASHITU1.
        switch (_wallNumber) {
            case WallNumber.ENTRANCE:
                HideSideButton();
                DisplayBackButton();
                break;
            case WallNumber.ROUKA_DOOR:
                HideSideButton();
                DisplayBackButton();
                break;
            case WallNumber.ROUKA:
                HideSideButton();
                DisplayBackButton();
                break;
            case WallNumber.BATH1_MIRROR:
                HideSideButton();
                DisplayBackButton();
                break;
            case WallNumber.BATH1_BOTTLES:
                HideSideButton();
                DisplayBackButton();
                break;
            case WallNumber.BATH1_DOOR:
                HideSideButton();
                DisplayBackButton();
                break;
            case WallNumber.BATH1:
                HideSideButton();
                DisplayBackButton();
                break;
            case WallNumber.BATH2:
                HideSideButton();
                DisplayBackButton();
                break;
            case WallNumber.BATH2_UP:
                HideSideButton();
                DisplayBackButton();
                break;
            case WallNumber.BATH2_BUTTONS:
                HideSideButton();
                DisplayBackButton();
                break;
            case WallNumber.WASHITU1_WINDOW:
                HideSideButton();
                DisplayBackButton();
                break;
            case WallNumber.WASHITU1:
                HideLeftButton();
                DisplayRightButton();
                DisplayBackButton();
                break;
            case WallNumber.WASHITU2_TABLE:
                HideSideButton();
                DisplayBackButton();
                break;
            case WallNumber.WASHITU2_SWITCH:
                HideSideButton();
                DisplayBackButton();
                break;
            case WallNumber.WASHITU2_MIRROR:
                HideSideButton();
                DisplayBackButton();
                break;
            case WallNumber.WASHITU2:
                HideRightButton();
                HideBackButton();
                DisplayLeftButton();
                break;
            case WallNumber.WASHITU2_CHAIR:
                HideSideButton();
                DisplayBackButton();
                break;
            case WallNumber.LIVING1_L_PICTURE:
                HideSideButton();
                DisplayBackButton();
                break;
            case WallNumber.LIVING1_R_PICTURE:
                HideSideButton();
                DisplayBackButton();
                break;
            case WallNumber.LIVING1:
                HideBackButton();
                DisplaySideButton();
                break;
            case WallNumber.LIVING1_SHELF:
                HideSideButton();
                DisplayBackButton();
                break;
            case WallNumber.LIVING2_DOOR:
                DisplayBackButton();
                HideSideButton();
                break;
            case WallNumber.LIVING2_CALENDAR:
                HideSideButton();
                DisplayBackButton();
                break;
            case WallNumber.LIVING2:
                HideBackButton();
                DisplaySideButton();
                break;
            case WallNumber.LIVING2_PHONE:
                HideSideButton();
                DisplayBackButton();
                break;
            case WallNumber.LIVING3_KITCHEN:
                HideSideButton();
                DisplayBackButton();
                break;
            case WallNumber.LIVING3:
                HideBackButton();
                DisplaySideButton();
                break;
            case WallNumber.LIVING3_REIZOUKO:
                HideSideButton();
                DisplayBackButton();
                break;
            case WallNumber.LIVING3_SOFA:
                HideSideButton();
                DisplayBackButton();
                break;
            case WallNumber.LIVING4_DOOR:
                HideSideButton();
                DisplayBackButton();
                break;
            case WallNumber.LIVING4:
                HideBackButton();
                DisplaySideButton();
                break;
            case WallNumber.LIVING4_SHELF:
                HideSideButton();
                DisplayBackButton();
                break;
            case WallNumber.LIVING5:
                HideBackButton();
                DisplaySideButton();
                break;
            case WallNumber.LIVING5_KAKEJIKU:
                HideSideButton();
                DisplayBackButton();
                break;
            case WallNumber.LIVING5_LEFT_PLATE:
                HideSideButton();
                DisplayBackButton();
                break;
            case WallNumber.LIVING5_RIGHT_PLATE:
                HideSideButton();
                DisplayBackButton();
                break;
            case WallNumber.LIVING5_WINDOW:
                HideSideButton();
                DisplayBackButton();
                break;
            default:
                break;
        }
    }

    public void PointerDownZoomClose() {
        // Closing a zoom deactivates every zoom view and shows the navigation group again.
        HideZoomPanel();
    }

    private void DisplaySideButton() {
        buttonLeft.SetActive(true);
        buttonRight.SetActive(true);
    }

    private void HideSideButton() {
        buttonLeft.SetActive(false);
        buttonRight.SetActive(false);
    }

    private void ActiveSideButton() {
        // The interactable helpers differ from Display/Hide: the buttons stay visible but ignore
        // taps.
        c_ButtonLeft.interactable = true;
        c_ButtonRight.interactable = true;
    }

    private void NonActiveSideButton() {
        c_ButtonLeft.interactable = false;
        c_ButtonRight.interactable = false;
    }

    private void DisplayRightButton() {
        buttonRight.SetActive(true);
    }

    private void HideRightButton() {
        buttonRight.SetActive(false);
    }

    private void DisplayLeftButton() {
        buttonLeft.SetActive(true);
    }

    private void HideLeftButton() {
        buttonLeft.SetActive(false);
    }

    private void DisplayBackButton() {
        buttonBack.SetActive(true);
    }

    private void HideBackButton() {
        buttonBack.SetActive(false);
    }

    private void ActiveBackButton() {
        c_ButtonBack.interactable = true;
    }

    private void NonActiveBackButton() {
        c_ButtonBack.interactable = false;
    }

    private void DisplayButtonGroup() {
        buttonGroup.SetActive(true);
    }

    private void HideButtonGroup() {
        buttonGroup.SetActive(false);
    }

    private void DisplayMessage(string msg) {
        // The bubble is shown before its text is set. HideMessage clears the text too, so stale
        // text is not shown on the next open.
        buttonMessage.SetActive(true);
        c_TextMessage.text = msg;
    }

    private void HideMessage() {
        c_TextMessage.text = string.Empty;
        buttonMessage.SetActive(false);
    }

    private void DisplayZoomPanel(GameObject obj) {
        // Hides the message and navigation group while the zoom is open. HideZoomPanel reverses
        // both.
        buttonMessage.SetActive(false);
        buttonGroup.SetActive(false);
        obj.SetActive(true);
        panelZoom.SetActive(true);
    }

    private void HideZoomPanel() {
        panelZoom.SetActive(false);
        // Deactivates every zoom view, not only the one opened, so the next DisplayZoomPanel shows
        // a single view.
        foreach (Transform target in zoomItems.transform) {
            target.gameObject.SetActive(false);
        }
        buttonGroup.SetActive(true);
    }

    private void DisplayZoomCloseButton() {
        buttonZoomClose.SetActive(true);
    }

    private void HideZoomCloseButton() {
        buttonZoomClose.SetActive(false);
    }

    private void StartCoroutineProcess() {
        // Pairs with EndCoroutineProcess around scripted sequences. Disabling the EventSystem
        // blocks every UI tap until it is enabled again.
        HideMessage();
        HideButtonGroup();
        eventSystem.enabled = false;
    }

    private void EndCoroutineProcess() {
        eventSystem.enabled = true;
        DisplayButtonGroup();
    }

    private void PlayAnimation(GameObject anim) {
        // Instantiates a copy under canvasAnimation. false keeps the prefab's local layout instead
        // of its world position.
        GameObject animation = Instantiate(anim);
        animation.transform.SetParent(canvasAnimation.transform, false);
    }

    // SE再生
    private void PlaySE(string name) {
        // Every sound in this class goes through AudioManager.PlaySE with 0 as the second
        // argument.
        SingletonMonoBehaviourOld<AudioManager>.Instance.PlaySE(name, 0);
    }

    // ツイートボタンをタップした時の呼び出すメソッド
    public void PushButtonShare() {
        // Clears and refills both builders on each tap, then hands the text and link to
        // SocialConnector.Share.
        if (!_inTransition) {
            // 送信する文字列と対象URLを作成する
            snsText.Length = 0;
            snsText.Append("脱出ゲーム「名探偵ひよこ３ - 自宅編」 今回は可愛いひよこを自宅から救い出そう！ #脱出ゲーム #名探偵ひよこ \n");
            snsUrl.Length = 0;
            snsUrl.Append( "http://links.example/DetectiveHiyoko3");
            SocialConnector.SocialConnector.Share(snsText.ToString(), snsUrl.ToString());
        }
    }

    public void PushButtonTweet() {
        // Builds one string that carries the link inside the text, since UniTwitter.Share takes a
        // single argument.
        if (!_inTransition) {
            // 送信する文字列と対象URLを作成する
            snsText.Length = 0;
            snsText.Append("脱出ゲーム「名探偵ひよこ３ - 自宅編」\n今回は可愛いひよこを自宅から救い出そう！\nhttp://links.example/DetectiveHiyoko3\n #脱出ゲーム #名探偵ひよこ ");
            UniTwitter.Share(snsText.ToString());
        }
    }

    // 他のアプリボタンをタップした時の呼び出すメソッド
    public void PushButtonMoreApp() {
        // Opens the other-apps page with Application.OpenURL unless a scene change has begun.
        if (!_inTransition) {
            // ストアのリンク先を指定する
            snsUrl.Length = 0;
            snsUrl.Append("http://links.example/velrebexApp");
            Application.OpenURL(snsUrl.ToString());
        }
    }

    // レビューボタンをタップした時の呼び出すメソッド
    public void PushButtonReview() {
        // Only Android and iPhone players open a store page. On any other platform the tap does
        // nothing.
        if (Application.platform == RuntimePlatform.Android) {
            snsUrl.Length = 0;
            snsUrl.Append("market://details?id=com.velrebex.DetectiveHiyoko3");
            Application.OpenURL(snsUrl.ToString());
        } else if (Application.platform == RuntimePlatform.IPhonePlayer) {
            snsUrl.Length = 0;
            snsUrl.Append("itms-apps://itunes.apple.com/app/idYOUR_APP_STORE_ID_DETECTIVE_HIYOKO3?mt=8");
            Application.OpenURL(snsUrl.ToString());
        }
    }

    public void PushButtonAppHiyokoAnzan() {
        // Same platform switch as the review button, for another store page.
        if (Application.platform == RuntimePlatform.Android) {
            snsUrl.Length = 0;
            snsUrl.Append("market://details?id=com.app.velrebex");
            Application.OpenURL(snsUrl.ToString());
        } else if (Application.platform == RuntimePlatform.IPhonePlayer) {
            snsUrl.Length = 0;
            snsUrl.Append("itms-apps://itunes.apple.com/app/idYOUR_APP_STORE_ID_HIYOKO_ANZAN?mt=8");
            Application.OpenURL(snsUrl.ToString());
        }
    }

    public void PushButtonAppShisensho() {
        // Same platform switch. The builder is cleared before each append.
        if (Application.platform == RuntimePlatform.Android) {
            snsUrl.Length = 0;
            snsUrl.Append("market://details?id=com.velrebex.ShisenshoPuzzle");
            Application.OpenURL(snsUrl.ToString());
        } else if (Application.platform == RuntimePlatform.IPhonePlayer) {
            snsUrl.Length = 0;
            snsUrl.Append("itms-apps://itunes.apple.com/app/idYOUR_APP_STORE_ID_SHISENSHO?mt=8");
            Application.OpenURL(snsUrl.ToString());
        }
    }

    public void PushButtonAppSimpleAnzan() {
        // Same platform switch as the other store buttons.
        if (Application.platform == RuntimePlatform.Android) {
            snsUrl.Length = 0;
            snsUrl.Append("market://details?id=com.velrebex.SimpleAnzan");
            Application.OpenURL(snsUrl.ToString());
        } else if (Application.platform == RuntimePlatform.IPhonePlayer) {
            snsUrl.Length = 0;
            snsUrl.Append("itms-apps://itunes.apple.com/app/idYOUR_APP_STORE_ID_SIMPLE_ANZAN?mt=8");
            Application.OpenURL(snsUrl.ToString());
        }
    }

    public void PushButtonAppDetectiveHiyoko1() {
        // Same platform switch as the other store buttons.
        if (Application.platform == RuntimePlatform.Android) {
            snsUrl.Length = 0;
            snsUrl.Append("market://details?id=com.velrebex.DetectiveHiyoko");
            Application.OpenURL(snsUrl.ToString());
        } else if (Application.platform == RuntimePlatform.IPhonePlayer) {
            snsUrl.Length = 0;
            snsUrl.Append("itms-apps://itunes.apple.com/app/idYOUR_APP_STORE_ID_DETECTIVE_HIYOKO1?mt=8");
            Application.OpenURL(snsUrl.ToString());
        }
    }

    public void PushButtonAppDetectiveHiyoko2() {
        // Same platform switch as the other store buttons.
        if (Application.platform == RuntimePlatform.Android) {
            snsUrl.Length = 0;
            snsUrl.Append("market://details?id=com.velrebex.DetectiveHiyoko2");
            Application.OpenURL(snsUrl.ToString());
        } else if (Application.platform == RuntimePlatform.IPhonePlayer) {
            snsUrl.Length = 0;
            snsUrl.Append("itms-apps://itunes.apple.com/app/idYOUR_APP_STORE_ID_DETECTIVE_HIYOKO2?mt=8");
            Application.OpenURL(snsUrl.ToString());
        }
    }

    public void PushButtonAppDetectiveHiyoko4() {
        // Same platform switch as the other store buttons. Other platforms ignore the tap.
        if (Application.platform == RuntimePlatform.Android) {
            snsUrl.Length = 0;
            snsUrl.Append("market://details?id=com.velrebex.DetectiveHiyoko4");
            Application.OpenURL(snsUrl.ToString());
        } else if (Application.platform == RuntimePlatform.IPhonePlayer) {
            snsUrl.Length = 0;
            snsUrl.Append("itms-apps://itunes.apple.com/app/idYOUR_APP_STORE_ID_DETECTIVE_HIYOKO4?mt=8");
            Application.OpenURL(snsUrl.ToString());
        }
    }
    #endregion
}
