/// <summary>
/// Index 0 is LEFT and index 1 is RIGHT. Their maximums are 23 and 59, and their correct values are
/// 12 and 18.
/// </summary>
public static class Kitchen
{
  public const int LEFT = 0;
  public const int RIGHT = 1;

  public const int LEFT_MAX_TIME = 23;
  public const int RIGHT_MAX_TIME = 59;

  public const int CORRECT_LEFT_TIME = 12;
  public const int CORRECT_RIGHT_TIME = 18;
}
