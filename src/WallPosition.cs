using UnityEngine;

/// <summary>
/// Where panelWalls moves to show each view, named as in WallNumber. The rooms lie in rows and the
/// views of a room side by side, one screen apart.
/// </summary>
public static class WallPosition
{
  public static readonly Vector3 ENTRANCE = new Vector3(0, 0, 0);

  public static readonly Vector3 ROUKA_DOOR = new Vector3(0, 1920, 0);
  public static readonly Vector3 ROUKA = new Vector3(-1080, 1920, 0);

  public static readonly Vector3 BATH1_MIRROR = new Vector3(0, 3840, 0);
  public static readonly Vector3 BATH1_BOTTLES = new Vector3(-1080, 3840, 0);
  public static readonly Vector3 BATH1_DOOR = new Vector3(-2160, 3840, 0);
  public static readonly Vector3 BATH1 = new Vector3(-3240, 3840, 0);

  public static readonly Vector3 BATH2 = new Vector3(0, 5760, 0);
  public static readonly Vector3 BATH2_UP = new Vector3(-1080, 5760, 0);
  public static readonly Vector3 BATH2_BUTTONS = new Vector3(-2160, 5760, 0);

  public static readonly Vector3 WASHITU1_WINDOW = new Vector3(0, 7680, 0);
  public static readonly Vector3 WASHITU1 = new Vector3(-1080, 7680, 0);

  public static readonly Vector3 WASHITU2_TABLE = new Vector3(0, 9600, 0);
  public static readonly Vector3 WASHITU2_SWITCH = new Vector3(-1080, 9600, 0);
  public static readonly Vector3 WASHITU2_MIRROR = new Vector3(-2160, 9600, 0);
  public static readonly Vector3 WASHITU2 = new Vector3(-3240, 9600, 0);
  public static readonly Vector3 WASHITU2_CHAIR = new Vector3(-4320, 9600, 0);

  public static readonly Vector3 LIVING1_L_PICTURE = new Vector3(0, 11520, 0);
  public static readonly Vector3 LIVING1_R_PICTURE = new Vector3(-1080, 11520, 0);
  public static readonly Vector3 LIVING1 = new Vector3(-2160, 11520, 0);
  public static readonly Vector3 LIVING1_SHELF = new Vector3(-3240, 11520, 0);

  public static readonly Vector3 LIVING2_DOOR = new Vector3(0, 13440, 0);
  public static readonly Vector3 LIVING2_CALENDAR = new Vector3(-1080, 13440, 0);
  public static readonly Vector3 LIVING2 = new Vector3(-2160, 13440, 0);
  public static readonly Vector3 LIVING2_PHONE = new Vector3(-3240, 13440, 0);

  public static readonly Vector3 LIVING3_KITCHEN = new Vector3(0, 15360, 0);
  public static readonly Vector3 LIVING3 = new Vector3(-1080, 15360, 0);
  public static readonly Vector3 LIVING3_REIZOUKO = new Vector3(-2160, 15360, 0);
  public static readonly Vector3 LIVING3_SOFA = new Vector3(-3240, 15360, 0);

  public static readonly Vector3 LIVING4_DOOR = new Vector3(0, 17280, 0);
  public static readonly Vector3 LIVING4 = new Vector3(-1080, 17280, 0);
  public static readonly Vector3 LIVING4_SHELF = new Vector3(-2160, 17280, 0);

  public static readonly Vector3 LIVING5 = new Vector3(0, 19200, 0);
  public static readonly Vector3 LIVING5_KAKEJIKU = new Vector3(-1080, 19200, 0);
  public static readonly Vector3 LIVING5_RIGHT_PLATE = new Vector3(-2160, 19200, 0);
  public static readonly Vector3 LIVING5_LEFT_PLATE = new Vector3(-3240, 19200, 0);
  public static readonly Vector3 LIVING5_WINDOW = new Vector3(-4320, 19200, 0);
}
