/// <summary>
/// Slots 0 to 4. OVER is 5, one past ITEM_4, which equals the slot count.
/// </summary>
public static class ItemListIndex
{
  public const int ITEM_0 = 0;
  public const int ITEM_1 = 1;
  public const int ITEM_2 = 2;
  public const int ITEM_3 = 3;
  public const int ITEM_4 = 4;
  public const int OVER = 5;
}
