using UnityEngine;

/// <summary>
/// The colours the four shapes of the wood board step through, and the colour index each must
/// show to open the door.
/// </summary>
public static class WoodBoard
{
  public static readonly Color[] colorList = new Color[] {
    new Color(1f, 0f, 0f, 1f),
    new Color(0f, 0f, 1f, 1f),
    new Color(1f, 1f, 0f, 1f),
    new Color(0f, 1f, 0f, 1f)
  };

  public static readonly int[] CORRECT_LIST = new int[] { 0, 2, 1, 3 };
}
