// Stand-in for the SocialConnector plug-in: the phone's share sheet is not here. It records
// what would be shared and logs it.
using System.Collections.Generic;
using UnityEngine;

namespace SocialConnector
{
    public static class SocialConnector
    {
        // Stand-in only: every share, text and URL, in order.
        public static readonly List<string> Shared = new List<string>();

        public static void Share(string text, string url)
        {
            Shared.Add(text + " " + url);
            Debug.Log("share: " + text + " " + url);
        }
    }
}
