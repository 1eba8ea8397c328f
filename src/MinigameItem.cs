/// <summary>
/// A separate numbering from ItemNumber: M_CARROT is 1, but ItemNumber.CARROT is 6.
/// </summary>
public static class MinigameItem
{
  public const int M_TOMATO = 0;
  public const int M_CARROT = 1;
  public const int M_OKURA = 2;
  public const int M_TOUMOROKOSHI = 3;
  public const int M_KINOKO = 4;
  public const int M_NASU = 5;
  public const int M_ONION = 6;
}
