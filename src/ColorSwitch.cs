/// <summary>
/// The seven bath switches, each a sprite index 0–5, left to right.
/// </summary>
public static class ColorSwitch
{
  public static readonly int[] CORRECT = new int[] { 1, 3, 0, 5, 2, 4, 1 };
}
