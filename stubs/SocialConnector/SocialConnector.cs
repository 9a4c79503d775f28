// Stand-in for the SocialConnector plug-in (the phone's share sheet): logs each share and keeps it.
using System.Collections.Generic;
using UnityEngine;

public static class SocialConnector
{
    // Stand-in only: "<text> <url>" for each Share.
    public static List<string> shared = new List<string>();

    public static void Share(string text, string url)
    {
        Debug.Log("Share: " + text + " " + url);
        shared.Add(text + " " + url);
    }
}
