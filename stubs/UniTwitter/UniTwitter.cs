// Stand-in for the UniTwitter plug-in: Twitter is not here. It records what would be tweeted
// and logs it.
using System.Collections.Generic;
using UnityEngine;

public static class UniTwitter
{
    // Stand-in only: every tweet, in order.
    public static readonly List<string> Shared = new List<string>();

    public static void Share(string text)
    {
        Shared.Add(text);
        Debug.Log("tweet: " + text);
    }
}
