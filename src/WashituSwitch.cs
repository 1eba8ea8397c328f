/// <summary>
/// The order in which the washitu light switches must be pressed, by switch number.
/// </summary>
public static class WashituSwitch
{
  public static readonly int[] CORRECT_LIST = new int[] { 2, 0, 3, 1 };
}
