/// <summary>
/// The four fridge gauges, each filled in quarters.
/// </summary>
public static class Reizouko
{
  public static readonly float[] CORRECT = new float[] { 0.75f, 0.25f, 1f, 0.5f };
}
