// Starts the game as the start does (example/), from a clean save, for each test.
using System;
using System.Collections.Generic;
using System.Reflection;
using GoogleMobileAds.Api;
using GooglePlayGames;
using Soomla.Store;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable
{
    // A script that threw during the test fails it.
    public void Dispose() => Assert.Empty(Host.Errors);

    // Loads GameHome with the given saved values ("key", value, ...) and runs its first frame.
    protected static void Start(params object[] saved)
    {
        Host.Reset();
        PlayerPrefs.DeleteAll();
        foreach (FieldInfo f in typeof(StoreEvents).GetFields())
            f.SetValue(null, null);
        SoomlaStore.SetMarketPaid(false);
        InterstitialAd.shown.Clear();
        PlayGamesPlatform.kept.Clear();
        SocialConnector.shared.Clear();
        UnityEngine.Random.InitState(1);
        for (int i = 0; i < saved.Length; i += 2)
        {
            if (saved[i + 1] is int n)
                DataGame.setI((string)saved[i], n);
            else if (saved[i + 1] is float f)
                DataGame.setF((string)saved[i], f);
            else
                DataGame.setS((string)saved[i], (string)saved[i + 1]);
        }
        Scenes.Register();
        Host.LoadScene("GameHome");
        Host.Frame();
    }

    // Starts GameHome, taps Play and runs until the first wave has begun.
    protected static void StartArena(params object[] saved)
    {
        Start(saved);
        Run("tap Panel_Button ButtonPlay");
        Host.Wait(5f);
    }

    // A command that answers with an error fails the test.
    protected static string Run(string command)
    {
        string output = Commands.Run(command);
        Assert.False(output.StartsWith("error"), output);
        return output;
    }
    protected static GameObject Obj(string name) => GameObject.Find(name);
    protected static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();
    protected static string TextOf(string name) => Get<Text>(name).text;
    // The clips of the effects played so far.
    protected static List<string> Played => SoundControl.instance.audioFX.played.ConvertAll(p => p.clip);
}
