/// <summary>
/// The four stove arrows, each a direction 0–3.
/// </summary>
public static class Arrow
{
  public static readonly int[] CORRECT = new int[] { 1, 3, 2, 0 };
}
