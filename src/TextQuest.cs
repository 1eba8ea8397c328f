/// <summary>
/// The characters on the three wheels of the white shelf, top to bottom. Each answer is one of its
/// wheel's characters.
/// </summary>
public static class TextQuest
{
  public static readonly string[] overStringList = new string[] { "あ", "と", "き", "ぬ", "し" };
  public static readonly string[] middleStringList = new string[] { "い", "き", "ぬ", "な", "た" };
  public static readonly string[] underStringList = new string[] { "う", "し", "な", "と", "け" };

  public static readonly string OVER_ANSWER = overStringList[1];
  public static readonly string MIDDLE_ANSWER = middleStringList[2];
  public static readonly string UNDER_ANSWER = underStringList[2];
}
