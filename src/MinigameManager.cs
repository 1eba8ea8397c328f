/*
 * Runs one scene of a point-and-click escape minigame. The player pans a large wall panel between
 * room views, opens zoom overlays, solves a four-switch number puzzle and collects seven
 * vegetables; the seventh pickup saves a clear flag and changes to the ending scene. Navigation
 * goes through one current-view field: a tap or arrow handler sets it, sometimes with one-shot
 * fade and sound flags, and then calls MoveProcess. MoveProcess calls DisplayWall, which maps the
 * view to a panel position and either applies it at once or leaves it to the fade controller's
 * FadeInFinished handler, where SwitchButtonDisplay sets the arrow buttons. Pickups and the puzzle
 * clear write a shared UserData record through SaveData; that record is reset when the scene
 * starts. Hints come from a rewarded ad whose callbacks are wired in Start, and the last handlers
 * open share sheets or store pages picked by platform.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MinigameManager : MonoBehaviour {
      /// <summary>
      /// Target local position for panelWalls, chosen by DisplayWall. It is a field because a fade
      /// move applies it later, in the FadeInFinished handler, rather than inside DisplayWall. A
      /// view number with no case in DisplayWall leaves the previous value in place.
      /// </summary>
      private Vector3 pos = new Vector3(0f,0f,0f);

      // ボタンなどのオブジェクト
      public GameObject panelWalls;
      public GameObject panelBlackBack;
      public GameObject panelZoom;
      public GameObject imageMenu;
      public GameObject imageHelp;
      public GameObject help1;
      public GameObject imageHint;
      public GameObject textHintBody;
      public GameObject buttonHint;
      public GameObject buttonLeft;
      public GameObject buttonBack;
      public GameObject buttonRight;
      public GameObject buttonGroup;
      public GameObject buttonMessage;
      public GameObject textMessage;
      public GameObject buttonGetItem;
      /// <summary>
      /// Both arrays are indexed by the item number GetItem receives, 0 to 6, in the order tomato,
      /// carrot, okura, toumorokoshi, kinoko, nasu, onion. The inspector entries must follow that
      /// order or the wrong sprite and list icon are used.
      /// </summary>
      public GameObject[] imageItemList = new GameObject[7];
      public Sprite[] spriteItemList = new Sprite[7];
      public GameObject imageGetItem;
      public GameObject textGetItem;
      public GameObject zoomItems;
      public GameObject buttonZoomClose;

      public GameObject zoomBook;
      public GameObject zoomSuidou;
      public GameObject zoomStove;
      public GameObject zoomKitchenRight;
      public GameObject zoomKitchenLeft;
      public GameObject zoomBasket;
      public GameObject zoomPigBox;
      public GameObject zoomWindowView;

      public GameObject canvasAnimation;
      public GameObject animFlyNasu;

      public GameObject wallFlower;
      public GameObject wallFlower2;
      public GameObject fallenFlower;
      public GameObject washituChair;

      public GameObject pencase;
      public Sprite s_openPencase;

      /// <summary>
      /// Toggled together by the light switch. After each switch tap these objects are active
      /// exactly when isLightON is false.
      /// </summary>
      public GameObject[] LightGroup;

      public GameObject zoomKichenRightDoor;
      public GameObject zoomKichenLeftDoor;
      public GameObject suidouWater;

      public GameObject living5Window;

      /// <summary>
      /// Looked up by name in Start. The three events hooked in FadeInit turn input off, move the
      /// wall panel and turn input back on around every fade move.
      /// </summary>
      private Fade fade;
      private EventSystem eventSystem;

      /// <summary>
      /// One label per puzzle switch, using the same index as colorSwitchCountList;
      /// ClickWashituColorButton rewrites a label after each press.
      /// </summary>
      public Text[] colorSwitchTextList = new Text[4];

      // ボタンにアタッチするスクリプトの条件文用変数
      private Text c_TextMessage;
      /// <summary>
      /// Like the other c_ fields, this is fetched once in Start from the matching GameObject
      /// field. Any handler that ran before Start would find these null.
      /// </summary>
      private Text c_TextHintBody;
      private Image c_imageGetItem;
      private Text c_TextGetItem;
      private Button c_ButtonLeft;
      private Button c_ButtonRight;
      private Button c_ButtonBack;
      private UserData userData;
      /// <summary>
      /// Current view as a WallNumber constant. Awake sets it to LIVING3, tap and arrow handlers
      /// overwrite it, and DisplayWall and SwitchButtonDisplay read it to place the panel and pick
      /// buttons.
      /// </summary>
      private int _wallNumber;
      /// <summary>
      /// Set only by PushButtonHome and never cleared here, so it stays true until the scene
      /// unloads.
      /// </summary>
      private bool _inTransition; // トランジション中はボタンを受け付けないようにする
      /// <summary>
      /// Set by door handlers just before MoveProcess and cleared at the end of DisplayWall, so it
      /// affects a single move only.
      /// </summary>
      private bool _isFadeMove; // フェード切り替えを入れた移動かどうかの判定変数
      /// <summary>
      /// Door handlers set it to false because they play their own door sound. DisplayWall sets it
      /// back to true after every move.
      /// </summary>
      private bool _isSoundMove = true; // 移動時の音声再生を制御する変数
      /// <summary>
      /// Only TapNearWashitu2Switch flips it. While it is false, the table, mirror and chair near
      /// views of WASHITU2 show a "too dark" message instead of moving.
      /// </summary>
      private bool isLightON = true; // ライトのON / OFF状態

      public GameObject tomato;
      public GameObject carrot;
      public GameObject okura;
      public GameObject toumorokoshi;
      public GameObject kinoko;
      public GameObject nasu;
      public GameObject onion;

      /// <summary>
      /// Current digit, 0 to 9, of each of the four switches. It starts at zero with each scene
      /// instance and is compared with CORRECT_COLOR_SWITCH_LIST after every press.
      /// </summary>
      private int[] colorSwitchCountList = new int[4];
      /// <summary>
      /// Entry i is the digit switch i must show. It needs exactly four entries, because
      /// SequenceEqual also compares lengths.
      /// </summary>
      private readonly int[] CORRECT_COLOR_SWITCH_LIST = new int[] {2, 1, 3, 3}; // カラーマスターコードに設定するOKの値

      // SNS関連呼び出し用変数
      private System.Text.StringBuilder snsUrl;
      /// <summary>
      /// Together with snsUrl, these builders are reused by the share and store handlers. Each
      /// handler sets Length to 0 before appending, so text from an earlier tap never carries over.
      /// </summary>
      private System.Text.StringBuilder snsText;

      // アイテム取得数
      private int getItemCount;

      // アドモブの報酬通知クラス
      public AdMobRewardListener adMobRewardListener;

      /// <summary>
      /// Subscribed in Start to the listener's earned-reward callback. It closes the message and
      /// menu, opens the hint window and lets GenerateHint fill it in. The backdrop opened with the
      /// menu is left active, and PushButtonHintClose later hides it.
      /// </summary>
      public void GetReward(){
            PlaySE("click");
            HideMessage();
            imageMenu.SetActive(false);
            imageHint.SetActive(true);
            GenerateHint();
      }

      /// <summary>
      /// When there is no network it shows the error text and requests no ad. Otherwise it disables
      /// the hint button for three seconds, using a coroutine started by its name string (which
      /// must match the method name), and asks for a rewarded ad. The hint only appears later, when
      /// the reward callback calls GetReward.
      /// </summary>
      public void PushButtonHint(){
            if (Application.internetReachability == NetworkReachability.NotReachable) {
                  DisplayNetworkError();
                  return;
            }
            StartCoroutine("DelayNonActiveHintButton");
            adMobRewardListener.ShowRewardAd();
      }

      /// <summary>
      /// Reached both when offline and, through the subscription in Start, when a rewarded ad fails
      /// to show, so the player sees this network message in both cases. It reuses the hint window
      /// by overwriting its body text.
      /// </summary>
      public void DisplayNetworkError(){
            imageMenu.SetActive(false);
            c_TextHintBody.text = "動画の取得に失敗したのじゃ…。ネットにはつながっているかの？";
            imageHint.SetActive(true);
      }

      /// <summary>
      /// Same pattern as DisplayNetworkError with a different message. Because the hint window is
      /// shared, the next GenerateHint call replaces this text.
      /// </summary>
      public void FailedShowReward(){
            imageMenu.SetActive(false);
            c_TextHintBody.text = "すまんのう…。動画を最後まで見てくれないとヒントは浮かばんのじゃ…。";
            imageHint.SetActive(true);
      }

      /// <summary>
      /// Keeps repeated taps from asking for a second ad for three seconds. If the behaviour is
      /// destroyed during the wait, Unity stops the coroutine and the button is not re-enabled.
      /// </summary>
      private IEnumerator DelayNonActiveHintButton(){
            buttonHint.GetComponent<Button>().interactable = false;
            yield return new WaitForSeconds(3.0f);
            buttonHint.GetComponent<Button>().interactable = true;
      }

      // 取得状況に合わせたヒントを生成
      private void GenerateHint(){
            // Checks the flags in a fixed order and writes the hint for the first vegetable not
            // yet found. For example, with tomato and carrot found but okura not, the pencase hint
            // is shown. When all seven flags are 1, no branch runs and the hint body keeps its
            // previous text.
            if (userData.hasMinigameTomato == 0){
                  GenerateHint("テーブルの上をよく見てみよう。お皿の上に何かがあるかも？");
                  return;
            }
            if (userData.hasMinigameCarrot == 0){
                  GenerateHint("和室のカベにかかっているお花を調べてみよう。竹の中に何かがあるかも？");
                  return;
            }
            if (userData.hasMinigameOkura == 0){
                  GenerateHint("和室のテーブルの問題は家の中に散らかっている車の数が関係ありそうだ。無事に解ければ筆箱が開くかも？");
                  return;
            }
            if (userData.hasMinigameToumorokoshi == 0){
                  GenerateHint("お風呂の中はもう見たかな？　お湯の中で何かが見つかるかも？");
                  return;
            }
            if (userData.hasMinigameKinoko == 0){
                  GenerateHint("カベにかかっている掛け軸をよく見てみよう。タヌキが何か持っているかも？");
                  return;
            }
            if (userData.hasMinigameNasu == 0){
                  GenerateHint("窓の外をよく見てみよう。鳥たちに混ざって変なものが飛んでいるかも？");
                  return;
            }
            if (userData.hasMinigameOnion == 0){
                  GenerateHint("白いタンスの上の優勝カップをよく見てみよう。中に何かが入っているかも？");
                  return;
            }
      }

      /// <summary>
      /// Only sets the text; opening the hint window is left to GetReward.
      /// </summary>
      private void GenerateHint(string body){
            c_TextHintBody.text = body;
      }

      /// <summary>
      /// Also hides the backdrop that the menu opened, so closing a hint returns straight to the
      /// room view rather than to the menu.
      /// </summary>
      public void PushButtonHintClose(){
            AudioManager.Instance.PlaySE("window_close");
            imageHint.SetActive(false);
            panelBlackBack.SetActive(false);
      }

      /// <summary>
      /// Stores the whole userData record under the "UserData" key, then calls SaveData.Save. Every
      /// pickup, the puzzle clear and the ending go through here.
      /// </summary>
      private void DataSave(){
            SaveData.SetClass("UserData", userData);
            SaveData.Save();
      }

      /// <summary>
      /// Loads the saved record, or a new UserData when none exists. It then sets all seven
      /// vegetable flags and the puzzle flag to 0, so every entry into this scene starts the
      /// minigame from scratch while other fields of the record keep their saved values. Start
      /// calls it before DisplayWall, before any tap can reach GetItem, which writes into userData.
      /// </summary>
      private void DataLoading(){
            userData = SaveData.GetClass<UserData>("UserData", new UserData());
            userData.hasMinigameTomato = 0;
            userData.hasMinigameCarrot = 0;
            userData.hasMinigameOkura = 0;
            userData.hasMinigameToumorokoshi = 0;
            userData.hasMinigameKinoko = 0;
            userData.hasMinigameNasu = 0;
            userData.hasMinigameOnion = 0;
            userData.hasClearedMinigameQuest = 0;
            DataSave();

            // The help window opens on every load. The sawOpening flag is only written here and is
            // not checked first.
            panelBlackBack.SetActive(true);
            imageHelp.SetActive(true);
            userData.sawOpening = 1;
            DataSave();
      }

      /// <summary>
      /// Closes the item popup that GetItem opened, along with the backdrop, and returns the player
      /// to the room.
      /// </summary>
      public void PushButtonGetItem() {
            buttonGetItem.SetActive(false);
            panelBlackBack.SetActive(false);
      }

      // 野菜のアイテムを取得
      public void GetItem(GameObject obj, int itemNumber){
            // 存在したら削除処理
            if (obj != null) Destroy(obj);

            // メッセージ枠非表示
            HideMessage();

            // 取得を匂わせるパネルを表示
            panelBlackBack.SetActive(true);
            // Precondition: itemNumber is 0 to 6. The same index picks the sprite, the flag set to
            // 1 and the imageItemList entry darkened below. Callers pass MinigameItem constants. A
            // null obj, as TapNasu passes, skips the Destroy step.
            AudioManager.Instance.PlaySE("item_get");
            // The cases differ only in the name shown and the flag they set. A number with no case
            // leaves the popup's sprite and text as they were.
            switch(itemNumber){
            case 0:
                  c_imageGetItem.sprite = spriteItemList[itemNumber];
                  c_TextGetItem.text = "「トマト」を見つけた！";
                  userData.hasMinigameTomato = 1;
                  break;
            case 1:
                  c_imageGetItem.sprite = spriteItemList[itemNumber];
                  c_TextGetItem.text = "「ニンジン」を見つけた！";
                  userData.hasMinigameCarrot = 1;
                  break;
            case 2:
                  c_imageGetItem.sprite = spriteItemList[itemNumber];
                  c_TextGetItem.text = "「オクラ」を見つけた！";
                  userData.hasMinigameOkura = 1;
                  break;
            case 3:
                  c_imageGetItem.sprite = spriteItemList[itemNumber];
                  c_TextGetItem.text = "「トウモロコシ」を見つけた！";
                  userData.hasMinigameToumorokoshi = 1;
                  break;
            case 4:
                  c_imageGetItem.sprite = spriteItemList[itemNumber];
                  c_TextGetItem.text = "「キノコ」を見つけた！";
                  userData.hasMinigameKinoko = 1;
                  break;
            case 5:
                  c_imageGetItem.sprite = spriteItemList[itemNumber];
                  c_TextGetItem.text = "「ナス」を見つけた！";
                  userData.hasMinigameNasu = 1;
                  break;
            case 6:
                  c_imageGetItem.sprite = spriteItemList[itemNumber];
                  c_TextGetItem.text = "「タマネギ」を見つけた！";
                  userData.hasMinigameOnion = 1;
                  break;
            }

            // 取得ボタン表示
            buttonGetItem.SetActive(true);

            // 課題一覧に反映
            Color darkGray = new Color(100/255f, 100/255f, 100/255f, 255/255f);
            // darkGray uses 100/255, about 0.39, on each colour channel with alpha 1. This greys
            // out the vegetable's icon in the task list to mark it as found.
            imageItemList[itemNumber].GetComponent<Image>().color = darkGray;
            // Saves at once so the stored record matches the in-memory flags, even if the scene
            // unloads before OnDestroy runs.
            DataSave();
      }

      // 全ての野菜が取得されているか判定
      public void CheckAllItemGet(){
            // getItemCount starts at 0 with each scene instance and is never saved or read from
            // saved data. It counts calls, and each vegetable tap handler calls this once right
            // after GetItem. Because the test is equality, only the seventh call starts the
            // ending.
            getItemCount++;
            if (getItemCount == 7){
                  StartCoroutine(CoroutineTransitionEnding());
            }
      }

      /// <summary>
      /// Timeline: at 0 s all UI input is switched off, and it is never switched back on in this
      /// class. At 2.5 s the popup text is replaced and the banner ad is destroyed. At 5 s the
      /// music starts a 0.3 fade-out, the clear flag is set and saved, and the scene change to the
      /// ending is requested with a 3.5 argument.
      /// </summary>
      private IEnumerator CoroutineTransitionEnding(){
            eventSystem.enabled = false;
            yield return new WaitForSeconds(2.5f);
            c_TextGetItem.text = "全ての野菜を見つけたようだ。";

            AdMobManager.Instance.DestroyBanner();

            yield return new WaitForSeconds(2.5f);
            AudioManager.Instance.FadeOutBGM(0.3f);
            userData.isClearedMinigame = 1;
            DataSave();
            SceneNavigator.Instance.Change("TrueEndingScene", 3.5f);
      }

      /// <summary>
      /// Awake runs before Start, so the first DisplayWall shows LIVING3, and the string builders
      /// exist before any share or store button can be pressed.
      /// </summary>
      private void Awake(){
            _wallNumber = WallNumber.LIVING3;
            snsUrl = new System.Text.StringBuilder();
            snsText = new System.Text.StringBuilder();
      }

      /// <summary>
      /// The order of steps matters. References and cached components come first, because
      /// DataLoading, DisplayWall and the fade handlers use them. FadeInit runs before any move
      /// that might fade. DataLoading runs before DisplayWall and before any tap, so userData
      /// exists when the handlers need it.
      /// </summary>
      private void Start(){
            eventSystem = GameObject.FindObjectOfType<EventSystem>();
            // GameObject.Find returns null when no active object has this name, and the
            // GetComponent call on that null throws. The scene therefore needs an active
            // "FadeController" object with a Fade component.
            fade = GameObject.Find("FadeController").GetComponent<Fade>();
            c_TextMessage = textMessage.GetComponent<Text>();
            c_TextHintBody = textHintBody.GetComponent<Text>();
            c_imageGetItem = imageGetItem.GetComponent<Image>();
            c_TextGetItem = textGetItem.GetComponent<Text>();
            c_ButtonLeft = buttonLeft.GetComponent<Button>();
            c_ButtonRight = buttonRight.GetComponent<Button>();
            c_ButtonBack = buttonBack.GetComponent<Button>();

            AdMobManager.Instance.ShowBottomBanner();
            // A finished ad calls GetReward, and an ad that fails to show calls
            // DisplayNetworkError. The hint flow has no other entry points.
            adMobRewardListener.CallbackUserEarnedReward += GetReward;
            adMobRewardListener.CallbackRewardedAdFailedToShow += DisplayNetworkError;

            FadeInit();
            DataLoading();
            // _isFadeMove is still false on this first call, so the panel jumps to LIVING3 with no
            // fade and the arrow buttons are set right away.
            DisplayWall();
            AudioManager.Instance.PlayBGM("game", 0.9f);
      }

      private void Update(){
      }

      /// <summary>
      /// Writes the record one last time as the scene unloads, including the isClearedMinigame flag
      /// the ending coroutine may have set, then drops the reference.
      /// </summary>
      private void OnDestroy(){
            SaveData.SetClass<UserData>("UserData", userData);
            SaveData.Save();
            userData = null;
      }

      /// <summary>
      /// Each handler is added once per scene instance. A fade move depends entirely on
      /// FadeInFinished: DisplayWall does not move the panel in that path, so without this handler
      /// a faded move would never change the view. Input stays off from FadeInStarted until
      /// FadeOutFinished, so taps cannot change _wallNumber during a fade.
      /// </summary>
      private void FadeInit(){
            this.fade.FadeInStarted += () => { // フェードイン開始前
                  eventSystem.enabled = false; // ボタンの処理を受け付けないようにする
            };
            this.fade.FadeInFinished += () => { // フェードイン終了時
                  SwitchButtonDisplay();
                  // This reads the field pos that DisplayWall just set.
                  panelWalls.transform.localPosition = pos;
            };
            this.fade.FadeOutFinished += () => { // フェードアウト終了時
                  eventSystem.enabled = true; // ボタンの処理を受け付けるようにする
            };
      }

      // 脱出ゲーム用処理
      public void TapNearEntranceDoor(){
            // Plain moves like this use the default flags, so the panel moves with no fade and
            // MoveProcess plays the generic move sound.
            _wallNumber = WallNumber.ENTRANCE;
            MoveProcess();
      }

      /// <summary>
      /// Door moves set the fade flag and clear the sound flag before MoveProcess. The door sound
      /// then replaces the move sound, and DisplayWall hands the panel move over to the fade. Both
      /// flags are reset at the end of DisplayWall.
      /// </summary>
      public void TapNearRoukaDoor(){
            _wallNumber = WallNumber.BATH1;
            this._isFadeMove = true;
            this._isSoundMove = false;
            PlaySE("sliding_door");
            MoveProcess();
      }

      public void TapNearBath1Door(){
            _wallNumber = WallNumber.BATH2;
            this._isFadeMove = true;
            this._isSoundMove = false;
            PlaySE("door_open");
            MoveProcess();
      }

      public void TapNearBath1Mirror(){
            _wallNumber = WallNumber.BATH1_MIRROR;
            MoveProcess();
      }

      public void TapNearBath1Under(){
            _wallNumber = WallNumber.BATH1_BOTTLES;
            MoveProcess();
      }

      /// <summary>
      /// Zoom handlers open an overlay without changing _wallNumber, so the arrows and Back still
      /// refer to the current wall once the overlay is closed.
      /// </summary>
      public void TapNearBath1Basket(){
            DisplayZoomPanel(zoomBasket);
      }

      public void TapNearBath2(){
            _wallNumber = WallNumber.BATH2_UP;
            MoveProcess();
      }

      public void TapNearBath2Button(){
            _wallNumber = WallNumber.BATH2_BUTTONS;
            MoveProcess();
      }

      /// <summary>
      /// Like the other vegetable handlers, this pairs GetItem with CheckAllItemGet. GetItem
      /// destroys the tapped object, so it cannot be picked up twice in the same scene.
      /// </summary>
      public void TapToumorokoshi(){
            GetItem(toumorokoshi, MinigameItem.M_TOUMOROKOSHI);
            CheckAllItemGet();
      }

      /// <summary>
      /// Destroying the two wall flowers rather than hiding them makes the change last for the rest
      /// of the scene. fallenFlower is activated only here.
      /// </summary>
      public void TapFlower(){
            PlaySE("put");
            Destroy(wallFlower);
            Destroy(wallFlower2);
            fallenFlower.SetActive(true);
      }

      public void TapCarrot(){
            GetItem(carrot, MinigameItem.M_CARROT);
            CheckAllItemGet();
      }

      public void TapNearWashitu1Window(){
            _wallNumber = WallNumber.WASHITU1_WINDOW;
            MoveProcess();
      }

      // 筆箱のカラーチェンジ処理
      public void ClickWashituColorButton(int number){
            // number is the switch index, 0 to 3, taken from the button's click argument. Once the
            // puzzle is cleared, further presses do nothing, so the digits freeze at the solution
            // and the pencase stays open.
            if (userData.hasClearedMinigameQuest == 1) return;

            PlaySE("switch2");
            colorSwitchCountList[number]++;
            // Each digit cycles through ten values: a switch showing 9 goes to 0 on the next
            // press.
            if (colorSwitchCountList[number] > 9) colorSwitchCountList[number] = 0;
            colorSwitchTextList[number].text = colorSwitchCountList[number].ToString();
            // Compares all four entries in order. With the target {2,1,3,3}, the puzzle solves
            // after two presses on switch 0, one on switch 1 and three each on switches 2 and 3,
            // or those counts plus any multiple of ten.
            var isCorrectColor = colorSwitchCountList.SequenceEqual(CORRECT_COLOR_SWITCH_LIST);
            if (isCorrectColor){
                  StartCoroutine(CoroutineClearColorSwitchQuest());
            }
      }

      /// <summary>
      /// Waits 0.5 s, then hides the message and button group and switches off input. After the
      /// success sound and another 1.5 s, it swaps in the open-pencase sprite, reveals okura,
      /// records the clear and saves. Input and the button group come back at about 2 s.
      /// </summary>
      private IEnumerator CoroutineClearColorSwitchQuest(){
            yield return new WaitForSeconds(0.5f);
            StartCoroutineProcess();

            PlaySE("correct");
            yield return new WaitForSeconds(1.5f);
            PlaySE("put");
            pencase.GetComponent<Image>().sprite = s_openPencase;
            okura.SetActive(true);
            // This flag is what makes ClickWashituColorButton ignore later presses.
            userData.hasClearedMinigameQuest = 1;
            DataSave();

            EndCoroutineProcess();
      }

      /// <summary>
      /// okura only becomes active when the puzzle coroutine finishes, so this tap is reachable
      /// only after the clear.
      /// </summary>
      public void TapOkura(){
            GetItem(okura, MinigameItem.M_OKURA);
            CheckAllItemGet();
      }

      /// <summary>
      /// While the light is off, this and the mirror and chair near-view taps show the same message
      /// and leave _wallNumber unchanged, so no move happens.
      /// </summary>
      public void TapNearWashitu2Table(){
            if (isLightON == false){
                  DisplayMessage("暗くてよく見えないのう…。");
                  return;
            }
            _wallNumber = WallNumber.WASHITU2_TABLE;
            MoveProcess();
      }

      /// <summary>
      /// Passes the old state and then flips it. Trace: with isLightON true, LightGroup is set
      /// active and isLightON becomes false; the next tap sets LightGroup inactive and isLightON
      /// back to true.
      /// </summary>
      public void TapNearWashitu2Switch(){
            ChangeLightEnable(isLightON);
            isLightON = !isLightON;
      }

      /// <summary>
      /// Sets every object in LightGroup to swEnable and plays the switch sound. An empty array
      /// still plays the sound.
      /// </summary>
      private void ChangeLightEnable(bool swEnable){
            PlaySE("switch2");
            foreach(GameObject obj in LightGroup){
                  obj.SetActive(swEnable);
            }
      }

      public void TapNearWashitu2Mirror(){
            if (isLightON == false){
                  DisplayMessage("暗くてよく見えないのう…。");
                  return;
            }
            _wallNumber = WallNumber.WASHITU2_MIRROR;
            MoveProcess();
      }

      public void TapNearWashitu2Chair(){
            if (isLightON == false){
                  DisplayMessage("暗くてよく見えないのう…。");
                  return;
            }
            _wallNumber = WallNumber.WASHITU2_CHAIR;
            MoveProcess();
      }

      /// <summary>
      /// Moves the chair image to (500, -550) and turns off its raycasts, so it no longer catches
      /// taps and anything under its old spot can receive them. Leaving the chair view with Back
      /// undoes both changes.
      /// </summary>
      public void TapWashitu2Chair(){
            PlaySE("put");
            washituChair.transform.localPosition = new Vector3(500f, -550f, 0f);
            this.washituChair.GetComponent<Image>().raycastTarget = false;
      }

      public void TapNearLeftPicture(){
            _wallNumber = WallNumber.LIVING1_L_PICTURE;
            MoveProcess();
      }

      public void TapNearRightPicture(){
            _wallNumber = WallNumber.LIVING1_R_PICTURE;
            MoveProcess();
      }

      public void TapNearLiving1Shelf(){
            _wallNumber = WallNumber.LIVING1_SHELF;
            MoveProcess();
      }

      /// <summary>
      /// Opens the pig-box overlay; the onion pickup is handled separately by TapOnion.
      /// </summary>
      public void TapLiving1PigBox(){
            DisplayZoomPanel(zoomPigBox);
      }

      public void TapOnion(){
            GetItem(onion, MinigameItem.M_ONION);
            CheckAllItemGet();
      }

      /// <summary>
      /// Goes through the door to ROUKA with a fade and the door_open sound. Pressing Back from
      /// ROUKA makes the reverse move with the same sound.
      /// </summary>
      public void TapNearLiving2Door(){
            _wallNumber = WallNumber.ROUKA;
            this._isFadeMove = true;
            this._isSoundMove = false;
            PlaySE("door_open");
            MoveProcess();
      }

      public void TapNearLiving2Calendar(){
            _wallNumber = WallNumber.LIVING2_CALENDAR;
            MoveProcess();
      }

      public void TapNearLiving2Phone(){
            _wallNumber = WallNumber.LIVING2_PHONE;
            MoveProcess();
      }

      public void TapNearLiving3Stove(){
            DisplayZoomPanel(zoomStove);
      }

      public void TapNearLiving3LeftDoor(){
            DisplayZoomPanel(zoomKitchenLeft);
      }

      public void TapZoomKichenLeftDoor(){
            PlaySE("door_open");
            zoomKichenLeftDoor.SetActive(false);
      }

      public void TapNearLiving3RightDoor(){
            DisplayZoomPanel(zoomKitchenRight);
      }

      public void TapNearLiving3Suidou(){
            DisplayZoomPanel(zoomSuidou);
      }

      /// <summary>
      /// Flips the water object on each tap, based on its current activeInHierarchy. That value is
      /// false whenever any parent is inactive, so in that case a tap always activates it.
      /// </summary>
      public void TapLiving3Suidou(){
            bool suidouActive = suidouWater.activeInHierarchy;
            suidouWater.SetActive(!suidouActive);
            PlaySE("suidou");
      }

      public void TapNearLiving3Reizouko(){
            _wallNumber = WallNumber.LIVING3_REIZOUKO;
            MoveProcess();
      }

      public void TapNearLiving3Kitchen(){
            _wallNumber = WallNumber.LIVING3_KITCHEN;
            MoveProcess();
      }

      public void TapNearLiving3Sofa(){
            _wallNumber = WallNumber.LIVING3_SOFA;
            MoveProcess();
      }

      public void TapDog(){
            PlaySE("dog1");
      }

      /// <summary>
      /// Does the same as TapNearLiving4Door: a fade move to WASHITU1 with the sliding-door sound.
      /// Either handler can be wired to a button.
      /// </summary>
      public void TapLiving4Door(){
            _wallNumber = WallNumber.WASHITU1;
            this._isFadeMove = true;
            this._isSoundMove = false;
            PlaySE("sliding_door");
            MoveProcess();
      }

      public void TapNearLiving4Door(){
            _wallNumber = WallNumber.WASHITU1;
            this._isFadeMove = true;
            this._isSoundMove = false;
            PlaySE("sliding_door");
            MoveProcess();
      }

      public void TapNearLiving4Shelf(){
            _wallNumber = WallNumber.LIVING4_SHELF;
            MoveProcess();
      }

      public void TapNearLiving4Book(){
            DisplayZoomPanel(zoomBook);
      }

      public void TapNearLiving5Window(){
            _wallNumber = WallNumber.LIVING5_WINDOW;
            MoveProcess();
      }

      public void TapNearLiving5LeftPlate(){
            _wallNumber = WallNumber.LIVING5_LEFT_PLATE;
            MoveProcess();
      }

      public void TapNearLiving5RightPlate(){
            _wallNumber = WallNumber.LIVING5_RIGHT_PLATE;
            MoveProcess();
      }

      public void TapNearLiving5Kakejiku(){
            _wallNumber = WallNumber.LIVING5_KAKEJIKU;
            MoveProcess();
      }

      /// <summary>
      /// Shows only a message. The kinoko pickup on the scroll view goes through TapKinoko.
      /// </summary>
      public void TapLiving5Kakejiku() {
            DisplayMessage("これはひよこ家に代々伝わる\n「太ったタヌキの話」じゃな。");
      }

      public void TapKinoko(){
            GetItem(kinoko, MinigameItem.M_KINOKO);
            CheckAllItemGet();
      }

      public void TapTomato(){
            GetItem(tomato, MinigameItem.M_TOMATO);
            CheckAllItemGet();
      }

      /// <summary>
      /// Works in two stages. While the Animator's "isOpened" bool is false, a tap plays the
      /// sliding sound and sets it true. After that, each tap opens the window-view overlay, which
      /// needs that bool parameter in the controller. If nasu is still missing, the flight
      /// coroutine runs; otherwise the close button is shown at once.
      /// </summary>
      public void TapLiving5LeftWindow(){
            Animator anim = living5Window.GetComponent<Animator>();
            if (anim.GetBool("isOpened") == false) {
                  PlaySE("sliding_door");
                  anim.SetBool("isOpened", true);
            } else {
                  DisplayZoomPanel(zoomWindowView);
                  if (userData.hasMinigameNasu == 0){
                        StartCoroutine(CoroutineNasuFly());
                  }else{
                        DisplayZoomCloseButton();
                  }
            }
      }

      /// <summary>
      /// Timeline: at 0 s the close button hides; at 1 s a copy of the flight animation is added
      /// under canvasAnimation; at 11 s the close button returns. Each visit to the overlay while
      /// nasu is still missing adds another copy.
      /// </summary>
      private IEnumerator CoroutineNasuFly(){
            HideMessage();
            HideZoomCloseButton();
            yield return new WaitForSeconds(1f);
            PlayAnimation(animFlyNasu);
            yield return new WaitForSeconds(10.0f);
            DisplayZoomCloseButton();
      }

      /// <summary>
      /// Passes null, so GetItem destroys nothing. Only the flag, the popup and the list icon
      /// change.
      /// </summary>
      public void TapNasu() {
            GetItem(null, MinigameItem.M_NASU);
            CheckAllItemGet();
      }

      // メニュー画面の切り替え
      public void PushButtonMenuOpen(){
            // The menu opens over the backdrop. PushButtonMenuClose hides both, and GetReward and
            // PushButtonHelp replace the menu while leaving the backdrop in place.
            PlaySE("click");
            HideMessage();
            panelBlackBack.SetActive(true);
            imageMenu.SetActive(true);
      }

      public void PushButtonMenuClose(){
            PlaySE("btn_close");
            imageMenu.SetActive(false);
            panelBlackBack.SetActive(false);
      }

      /// <summary>
      /// The guard makes repeated taps during the scene change do nothing. Because _inTransition is
      /// never cleared, the share, tweet and more-apps handlers also stop responding after the
      /// first tap here.
      /// </summary>
      public void PushButtonHome(){
            if (_inTransition == false){
                  _inTransition = true;
                  AudioManager.Instance.PlaySE("game_start");
                  AudioManager.Instance.FadeOutBGM(0.3f);
                  SceneNavigator.Instance.Change("TitleScene", 1.5f);
            }
      }

      /// <summary>
      /// Swaps the menu for the help window. The backdrop opened with the menu stays active until
      /// help is closed.
      /// </summary>
      public void PushButtonHelp(){
            PlaySE("move_button");
            HideMessage();
            imageMenu.SetActive(false);
            imageHelp.SetActive(true);
      }

      // 特殊な重ね方して使うのでPointerDownじゃないと遷移しない
      public void PointerDownHelp1(){
            PlaySE("move_button");
            imageHelp.SetActive(false);
            panelBlackBack.SetActive(false);
      }

      /// <summary>
      /// Hides both the help window and the backdrop, returning to the room view rather than the
      /// menu.
      /// </summary>
      public void PushButtonHelpClose(){
            AudioManager.Instance.PlaySE("window_close");
            imageHelp.SetActive(false);
            panelBlackBack.SetActive(false);
      }

      /// <summary>
      /// The message box closes on pointer down, and its text is cleared along with it.
      /// </summary>
      public void PointerDownMessage(){
            HideMessage();
      }

      /// <summary>
      /// Right arrow: LIVING1 to 5 form a ring, with LIVING5 going back to LIVING1, and WASHITU1
      /// goes to WASHITU2. From any other view _wallNumber is unchanged, but MoveProcess still
      /// runs, replaying the move sound and redrawing the same view.
      /// </summary>
      public void PointerDownMoveRight(){
            switch (_wallNumber){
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
                  default: break;
            }
            MoveProcess();
      }

      /// <summary>
      /// Left arrow is the reverse ring, with LIVING1 going to LIVING5 and WASHITU2 going to
      /// WASHITU1. A view with no case redraws itself, as in PointerDownMoveRight.
      /// </summary>
      public void PointerDownMoveLeft(){
            switch (_wallNumber){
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
                  default: break;
            }
            MoveProcess();
      }

      /// <summary>
      /// Close-up views step back to their parent wall with no fade. The four room exits (ROUKA,
      /// BATH1, BATH2, WASHITU1) set the one-shot fade and door-sound flags and use the same sound
      /// as the matching forward door handler, so each doorway sounds the same in both directions.
      /// ENTRANCE returns to ROUKA with no fade.
      /// </summary>
      public void PointerDownMoveBack(){
            switch (_wallNumber){
                  case WallNumber.ENTRANCE:
                        _wallNumber = WallNumber.ROUKA;
                        break;
                  case WallNumber.ROUKA_DOOR:
                        _wallNumber = WallNumber.ROUKA;
                        break;
                  case WallNumber.ROUKA:
                        _wallNumber = WallNumber.LIVING2;
                        this._isFadeMove = true;
                        this._isSoundMove = false;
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
                        this._isFadeMove = true;
                        this._isSoundMove = false;
                        PlaySE("sliding_door");
                        break;
                  case WallNumber.BATH2:
                        _wallNumber = WallNumber.BATH1;
                        this._isFadeMove = true;
                        this._isSoundMove = false;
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
                        this._isFadeMove = true;
                        this._isSoundMove = false;
                        PlaySE("sliding_door");
                        break;
                  case WallNumber.WASHITU2_TABLE:
                        _wallNumber = WallNumber.WASHITU2;
                        break;
                  case WallNumber.WASHITU2_SWITCH:
                        _wallNumber = WallNumber.WASHITU2;
                        break;
                  case WallNumber.WASHITU2_MIRROR:
                        _wallNumber = WallNumber.WASHITU2;
                        break;
                  case WallNumber.WASHITU2_CHAIR:
                        _wallNumber = WallNumber.WASHITU2;
                        // Puts the chair back at (-17, -80) with raycasts on, undoing
                        // TapWashitu2Chair whenever the chair view is left.
                        washituChair.transform.localPosition = new Vector3(-17f, -80f, 0f);
                        this.washituChair.GetComponent<Image>().raycastTarget = true;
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
                  default: break;
            }
            MoveProcess();
      }

      // 移動処理
      private void MoveProcess(){
            // The sound flag is read here, before DisplayWall sets it back to true.
            if (this._isSoundMove) PlaySE("move_button");
            HideMessage();
            DisplayWall();
            // After a fade move this logs the old position, because the panel only moves later in
            // the FadeInFinished handler.
            Debug.Log(panelWalls.transform.localPosition);
      }

      // 切り替え先の壁表示処理
      private void DisplayWall() {
            // Maps each view constant to its WallPosition. Unlisted values fall to default and
            // keep the previous pos.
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
            // The fade path only starts a 0.5 s fade; the panel move and the button update happen
            // later in FadeInFinished. The direct path does both now, in the same order as that
            // handler's work.
            if (this._isFadeMove) {
                  fade.FadeStart(0.5f, 0);
            } else {
                  panelWalls.transform.localPosition = pos;
                  SwitchButtonDisplay();
            }
            // Both flags are reset after every move, so a handler must set them again immediately
            // before each MoveProcess call it wants them to affect.
            this._isSoundMove = true;
            this._isFadeMove = false;
      }

      // 切り替え先に合わせてボタン表示処理
      private void SwitchButtonDisplay() {
            // Rules: LIVING1 to LIVING5 show left and right and hide Back. WASHITU1 shows right
            // and Back. WASHITU2 shows only left, so leaving it means going left to WASHITU1 and
            // then Back. Every other listed view shows only Back. A view with no case keeps
            // whatever buttons were showing. These rules must stay in step with the arrow and Back
            // handlers' cases.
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
            }
      }

      // ズーム画面関連
      // 閉じるだけの処理
      public void PointerDownZoomClose(){
            // Pointer down closes whichever overlay is open, since HideZoomPanel hides them all.
            HideZoomPanel();
      }

      private void DisplaySideButton(){
            buttonLeft.SetActive(true);
            buttonRight.SetActive(true);
      }

      private void HideSideButton(){
            buttonLeft.SetActive(false);
            buttonRight.SetActive(false);
      }

      /// <summary>
      /// This pair and the Back pair below change interactable rather than active, so the buttons
      /// stay visible but ignore taps.
      /// </summary>
      private void ActiveSideButton(){
            c_ButtonLeft.interactable = true;
            c_ButtonRight.interactable = true;
      }

      private void NonActiveSideButton(){
            c_ButtonLeft.interactable = false;
            c_ButtonRight.interactable = false;
      }

      private void DisplayRightButton(){
            buttonRight.SetActive(true);
      }

      private void HideRightButton(){
            buttonRight.SetActive(false);
      }

      private void DisplayLeftButton(){
            buttonLeft.SetActive(true);
      }

      private void HideLeftButton(){
            buttonLeft.SetActive(false);
      }

      private void DisplayBackButton(){
            buttonBack.SetActive(true);
      }

      private void HideBackButton(){
            buttonBack.SetActive(false);
      }

      private void ActiveBackButton(){
            c_ButtonBack.interactable = true;
      }

      private void NonActiveBackButton(){
            c_ButtonBack.interactable = false;
      }

      private void DisplayButtonGroup(){
            buttonGroup.SetActive(true);
      }

      private void HideButtonGroup(){
            buttonGroup.SetActive(false);
      }

      /// <summary>
      /// A single message box is shared, so new text replaces any message already showing.
      /// </summary>
      private void DisplayMessage(string msg){
            buttonMessage.SetActive(true);
            c_TextMessage.text = msg;
      }

      /// <summary>
      /// Called at the start of moves, menus, pickups and overlays, so a message from one view does
      /// not stay over the next.
      /// </summary>
      private void HideMessage(){
            c_TextMessage.text = string.Empty;
            buttonMessage.SetActive(false);
      }

      /// <summary>
      /// Hides the message and button group, then activates the target and the zoom panel. The
      /// target must be a direct child of zoomItems, or HideZoomPanel will not close it.
      /// </summary>
      private void DisplayZoomPanel(GameObject obj){
            this.buttonMessage.SetActive(false);
            this.buttonGroup.SetActive(false);
            obj.SetActive(true);
            this.panelZoom.SetActive(true);
      }

      /// <summary>
      /// Deactivates every direct child of zoomItems, so it does not need to know which overlay was
      /// open, then restores the button group that DisplayZoomPanel hid.
      /// </summary>
      private void HideZoomPanel(){
            this.panelZoom.SetActive(false);
            foreach (Transform child in this.zoomItems.transform) {
                  child.gameObject.SetActive(false);
            }
            this.buttonGroup.SetActive(true);
      }

      private void DisplayZoomCloseButton(){
            buttonZoomClose.SetActive(true);
      }

      private void HideZoomCloseButton(){
            buttonZoomClose.SetActive(false);
      }

      /// <summary>
      /// Pairs with EndCoroutineProcess around a scripted sequence. Input stays off until that
      /// call, and EndCoroutineProcess brings back the buttons but not the message.
      /// </summary>
      private void StartCoroutineProcess(){
            HideMessage();
            HideButtonGroup();
            eventSystem.enabled = false;
      }

      private void EndCoroutineProcess(){
            eventSystem.enabled = true;
            DisplayButtonGroup();
      }

      /// <summary>
      /// Instantiate makes a new copy on every call. SetParent with worldPositionStays false keeps
      /// the copy's local layout relative to canvasAnimation instead of its world position.
      /// </summary>
      private void PlayAnimation(GameObject anim){
            GameObject obj = Instantiate(anim);
            obj.transform.SetParent(canvasAnimation.transform, false);
      }

      /// <summary>
      /// Routes every sound effect here through the AudioManager singleton.
      /// </summary>
      private void PlaySE(string name){
            AudioManager.Instance.PlaySE(name);
      }

      // ボタン処理

      // シェアを利用したTwitter共有できるらしいので、ネイティブコード
      public void PushButtonShare(){
            // The message text with hashtags and the link go to the native share sheet as two
            // separate strings. The handler is ignored once the Home button has started a scene
            // change.
            if (_inTransition == false){
                  snsText.Length = 0;
                  snsText.Append("脱出ゲーム「名探偵ひよこ３ - 自宅編」 今回は可愛いひよこを自宅から救い出そう！ #脱出ゲーム #名探偵ひよこ \n");
                  snsUrl.Length = 0;
                  snsUrl.Append("http://links.example/game");
                  SocialConnector.SocialConnector.Share(snsText.ToString(), snsUrl.ToString());
            }
      }

      // ツイートで共有という要求を満たすために、WebURLを使う
      public void PushButtonTweet(){
            // Here the link is part of the text, and one string is passed to UniTwitter.Share.
            // Like the share handler, it is ignored after Home.
            if (_inTransition == false){
                  snsText.Length = 0;
                  snsText.Append("脱出ゲーム「名探偵ひよこ３ - 自宅編」\n今回は可愛いひよこを自宅から救い出そう！\nhttp://links.example/game\n #脱出ゲーム #名探偵ひよこ ");
                  UniTwitter.Share(snsText.ToString());
            }
      }

      /// <summary>
      /// Opens the other-apps page with Application.OpenURL, which hands the link to the system
      /// browser or app.
      /// </summary>
      public void PushButtonMoreApp(){
            if (_inTransition == false){
                  snsUrl.Length = 0;
                  snsUrl.Append("http://links.example/apps");
                  Application.OpenURL(snsUrl.ToString());
            }
      }

      public void PushButtonReview() {
            if (Application.platform == RuntimePlatform.Android) {
                  snsUrl.Length = 0;
                  snsUrl.Append("market://details?id=com.velrebex.DetectiveHiyoko3");
                  Application.OpenURL(snsUrl.ToString());
                  return;
            }
            if (Application.platform == RuntimePlatform.IPhonePlayer) {
                  snsUrl.Length = 0;
                  snsUrl.Append("itms-apps://itunes.apple.com/app/idYOUR_IOS_APP_ID_DETECTIVE_HIYOKO3?mt=8");
                  Application.OpenURL(snsUrl.ToString());
                  return;
            }
      }

      /// <summary>
      /// Uses the same platform branch and shared snsUrl builder as the previous handler, for a
      /// different store listing.
      /// </summary>
      public void PushButtonAppHiyokoAnzan() {
            if (Application.platform == RuntimePlatform.Android) {
                  snsUrl.Length = 0;
                  snsUrl.Append("market://details?id=com.app.velrebex");
                  Application.OpenURL(snsUrl.ToString());
                  return;
            }
            if (Application.platform == RuntimePlatform.IPhonePlayer) {
                  snsUrl.Length = 0;
                  snsUrl.Append("itms-apps://itunes.apple.com/app/idYOUR_IOS_APP_ID_HIYOKO_ANZAN?mt=8");
                  Application.OpenURL(snsUrl.ToString());
                  return;
            }
      }

      public void PushButtonAppShisensho() {
            if (Application.platform == RuntimePlatform.Android) {
                  snsUrl.Length = 0;
                  snsUrl.Append("market://details?id=com.velrebex.ShisenshoPuzzle");
                  Application.OpenURL(snsUrl.ToString());
                  return;
            }
            if (Application.platform == RuntimePlatform.IPhonePlayer) {
                  snsUrl.Length = 0;
                  snsUrl.Append("itms-apps://itunes.apple.com/app/idYOUR_IOS_APP_ID_SHISENSHO?mt=8");
                  Application.OpenURL(snsUrl.ToString());
                  return;
            }
      }

      public void PushButtonAppSimpleAnzan() {
            if (Application.platform == RuntimePlatform.Android) {
                  snsUrl.Length = 0;
                  snsUrl.Append("market://details?id=com.velrebex.SimpleAnzan");
                  Application.OpenURL(snsUrl.ToString());
                  return;
            }
            if (Application.platform == RuntimePlatform.IPhonePlayer) {
                  snsUrl.Length = 0;
                  snsUrl.Append("itms-apps://itunes.apple.com/app/idYOUR_IOS_APP_ID_SIMPLE_ANZAN?mt=8");
                  Application.OpenURL(snsUrl.ToString());
                  return;
            }
      }

      public void PushButtonAppDetectiveHiyoko1() {
            if (Application.platform == RuntimePlatform.Android) {
                  snsUrl.Length = 0;
                  snsUrl.Append("market://details?id=com.velrebex.DetectiveHiyoko");
                  Application.OpenURL(snsUrl.ToString());
                  return;
            }
            if (Application.platform == RuntimePlatform.IPhonePlayer) {
                  snsUrl.Length = 0;
                  snsUrl.Append("itms-apps://itunes.apple.com/app/idYOUR_IOS_APP_ID_DETECTIVE_HIYOKO1?mt=8");
                  Application.OpenURL(snsUrl.ToString());
                  return;
            }
      }

      public void PushButtonAppDetectiveHiyoko2() {
            if (Application.platform == RuntimePlatform.Android) {
                  snsUrl.Length = 0;
                  snsUrl.Append("market://details?id=com.velrebex.DetectiveHiyoko2");
                  Application.OpenURL(snsUrl.ToString());
                  return;
            }
            if (Application.platform == RuntimePlatform.IPhonePlayer) {
                  snsUrl.Length = 0;
                  snsUrl.Append("itms-apps://itunes.apple.com/app/idYOUR_IOS_APP_ID_DETECTIVE_HIYOKO2?mt=8");
                  Application.OpenURL(snsUrl.ToString());
                  return;
            }
      }

      /// <summary>
      /// Follows the same pattern: each platform branch resets snsUrl, opens its link and returns,
      /// and other platforms fall through without opening anything.
      /// </summary>
      public void PushButtonAppDetectiveHiyoko4() {
            if (Application.platform == RuntimePlatform.Android) {
                  snsUrl.Length = 0;
                  snsUrl.Append("market://details?id=com.velrebex.DetectiveHiyoko4");
                  Application.OpenURL(snsUrl.ToString());
                  return;
            }
            if (Application.platform == RuntimePlatform.IPhonePlayer) {
                  snsUrl.Length = 0;
                  snsUrl.Append("itms-apps://itunes.apple.com/app/idYOUR_IOS_APP_ID_DETECTIVE_HIYOKO4?mt=8");
                  Application.OpenURL(snsUrl.ToString());
                  return;
            }
      }
}
