/// <summary>
/// The two digits written on the washitu table.
/// </summary>
public static class WashituText
{
  public static readonly int[] CORRECT = new int[] { 2, 7 };
}
