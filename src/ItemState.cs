/// <summary>
/// Two plain integer numberings. ItemNumber runs from 0 to 14 with no gaps. WallNumber runs from 1
/// to 37 with no gaps, in blocks whose names share a prefix.
/// </summary>
public static class ItemNumber
{
  public const int ZOUKIN = 0;
  public const int HATAKI = 1;
  public const int BATTERY = 2;
  public const int DRIVER = 3;
  public const int OIL = 4;
  public const int KEY1 = 5;
  public const int CARROT = 6;
  public const int AKAPEN = 7;
  public const int CAP = 8;
  /// <summary>
  /// WET_ZOUKIN is its own id, 9, and is not computed from ZOUKIN's 0.
  /// </summary>
  public const int WET_ZOUKIN = 9;
  public const int DOG_TOY = 10;
  public const int KEY2 = 11;
  public const int PIZZA = 12;
  public const int COIN = 13;
  public const int KEY3 = 14;
}

/// <summary>
/// Ids rise by exactly one through every block below, so inserting a view means renumbering
/// everything after it.
/// </summary>
public static class WallNumber
{
  /// <summary>
  /// Numbering starts at 1, so an int that still holds 0 matches no wall.
  /// </summary>
  public const int ENTRANCE = 1;

  public const int ROUKA_DOOR = 2;
  public const int ROUKA = 3;

  public const int BATH1_MIRROR = 4;
  public const int BATH1_BOTTLES = 5;
  public const int BATH1_DOOR = 6;
  public const int BATH1 = 7;

  public const int BATH2 = 8;
  public const int BATH2_UP = 9;
  public const int BATH2_BUTTONS = 10;
  /// <summary>
  /// This block mixes names: the WASHITU1 ids 11 and 12 sit directly after the BATH2 ids 8 to 10.
  /// </summary>
  public const int WASHITU1_WINDOW = 11;
  public const int WASHITU1 = 12;


  public const int WASHITU2_TABLE = 13;
  public const int WASHITU2_SWITCH = 14;
  public const int WASHITU2_MIRROR = 15;
  public const int WASHITU2 = 16;
  public const int WASHITU2_CHAIR = 17;


  public const int LIVING1_L_PICTURE = 18;
  public const int LIVING1_R_PICTURE = 19;
  public const int LIVING1 = 20;
  public const int LIVING1_SHELF = 21;

  public const int LIVING2_DOOR = 22;
  public const int LIVING2_CALENDAR = 23;
  public const int LIVING2 = 24;
  public const int LIVING2_PHONE = 25;

  public const int LIVING3_KITCHEN = 26;
  public const int LIVING3 = 27;
  public const int LIVING3_REIZOUKO = 28;
  public const int LIVING3_SOFA = 29;

  public const int LIVING4_DOOR = 30;
  public const int LIVING4 = 31;
  public const int LIVING4_SHELF = 32;

  public const int LIVING5 = 33;
  public const int LIVING5_KAKEJIKU = 34;
  public const int LIVING5_RIGHT_PLATE = 35;
  public const int LIVING5_LEFT_PLATE = 36;
  public const int LIVING5_WINDOW = 37;
}
