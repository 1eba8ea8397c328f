/// <summary>
/// The names of the item sprites, which is how the selected inventory slot is told apart.
/// NOTHING is the name of no sprite, for when nothing is selected.
/// </summary>
public static class ItemName
{
  public const string NOTHING = "";

  public const string ZOUKIN = "zoukin";
  public const string HATAKI = "hataki";
  public const string BATTERY = "battery";
  public const string DRIVER = "driver";
  public const string OIL = "oil";
  public const string KEY1 = "key1";
  public const string CARROT = "carrot";
  public const string AKAPEN = "akapen";
  public const string CAP = "cap";
  public const string WET_ZOUKIN = "wet_zoukin";
  public const string DOG_TOY = "dog_toy";
  public const string KEY2 = "key2";
  public const string PIZZA = "pizza";
  public const string COIN = "coin";
  public const string KEY3 = "key3";
}
