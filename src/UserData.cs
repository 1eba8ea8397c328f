using System;

/// <summary>
/// The player's saved progress. Every flag is 0 or 1, and a new save starts with all of them 0.
/// </summary>
[Serializable]
public class UserData
{
  public int sawOpening;
  public int isCleared;
  public int isClearedMinigame;
  public int timeCount;
  public int tapCount;
  public int hintCount;

  // 入手フラグ
  public int hasZoukin;
  public int hasHataki;
  public int hasBattery;
  public int hasDriver;
  public int hasOil;
  public int hasKey1;
  public int hasCarrot;
  public int hasAkapen;
  public int hasCap;
  public int hasWetZoukin;
  public int hasDogToy;
  public int hasKey2;
  public int hasPizza;
  public int hasCoin;
  public int hasKey3;

  // 使用フラグ
  public int hasUsedZoukin;
  public int hasUsedHataki;
  public int hasUsedBattery;
  public int hasUsedDriver;
  public int hasUsedOil;
  public int hasUsedKey1;
  public int hasUsedCarrot;
  public int hasUsedAkapen;
  public int hasUsedCap;
  public int hasUsedWetZoukin;
  public int hasUsedDogToy;
  public int hasUsedKey2;
  public int hasUsedPizza;
  public int hasUsedCoin;
  public int hasUsedKey3;

  // クエストクリア
  public int hasClearedTextQuest;
  public int hasClearedWoodBoardQuest;
  public int hasClearedWashituLightQuest;
  public int hasClearedKitchenTimeQuest;
  public int hasClearedWashituTextQuest;
  public int hasClearedCalendarQuest;
  public int hasClearedReizoukoQuest;
  public int hasClearedStoveArrowQuest;
  public int hasClearedColorSwitchQuest;

  // 汚れクエスト
  public int hasDeletedBathYogore;
  public int hasDeletedWashituYogore;
  public int hasDeletedWindowYogore;

  // ミニゲーム
  public int hasMinigameTomato;
  public int hasMinigameCarrot;
  public int hasMinigameOkura;
  public int hasMinigameToumorokoshi;
  public int hasMinigameKinoko;
  public int hasMinigameNasu;
  public int hasMinigameOnion;
  public int hasClearedMinigameQuest;
}
