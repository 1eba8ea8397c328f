/// <summary>
/// Compile-time string keys in two groups, BGM_ and SE_. Each value is the constant's name in
/// lowercase with its prefix removed, so BGM_TITLE is "title" and SE_DOOR_OPEN_END is
/// "door_open_end". Because these are const, callers compile the literal in, so changing a value
/// means rebuilding every assembly that uses it.
/// </summary>
public static class AUDIO
{  
  public const string BGM_ENDING = "ending";
  public const string BGM_GAME = "game";
  public const string BGM_OPENING = "opening";
  public const string BGM_TITLE = "title";

  /// <summary>
  /// The SE_ keys follow the same naming rule as the BGM_ keys above. No SE_ value repeats a BGM_
  /// value, and "game_start" is distinct from "game".
  /// </summary>
  public const string SE_BOX_OPEN = "box_open";
  public const string SE_BTN_CLOSE = "btn_close";
  public const string SE_CLICK = "click";
  public const string SE_CORRECT = "correct";
  public const string SE_DOG1 = "dog1";
  public const string SE_DOOR_OPEN = "door_open";
  public const string SE_DOOR_OPEN_END = "door_open_end";
  public const string SE_GAME_START = "game_start";
  public const string SE_HATAKI = "hataki";
  public const string SE_ITEM_GET = "item_get";
  public const string SE_ITEM_THROW = "item_throw";
  public const string SE_LOCK_OPEN = "lock_open";
  public const string SE_MONEY = "money";
  public const string SE_MOVE_BUTTON = "move_button";
  public const string SE_PAPER = "paper";
  public const string SE_PI = "pi";
  public const string SE_PUT = "put";
  public const string SE_SLIDING_DOOR = "sliding_door";
  public const string SE_SUIDOU = "suidou";
  public const string SE_SWITCH = "switch";
  public const string SE_SWITCH2 = "switch2";
  public const string SE_TONTON = "tonton";
  public const string SE_WATER = "water";
  public const string SE_WINDOW_CLOSE = "window_close";
  public const string SE_WINDOW_OPEN = "window_open";
  public const string SE_WIPE = "wipe";
  public const string SE_WRITE = "write";
}
