/// <summary>
/// The names run ToggleItem1 to ToggleItem5, numbered from 1, while ItemListIndex slots run from 0
/// to 4.
/// </summary>
public static class ToggleName
{
  public const string ITEM_1 = "ToggleItem1";
  public const string ITEM_2 = "ToggleItem2";
  public const string ITEM_3 = "ToggleItem3";
  public const string ITEM_4 = "ToggleItem4";
  public const string ITEM_5 = "ToggleItem5";
}
