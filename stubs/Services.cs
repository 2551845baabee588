// Plain stand-ins for the outside services the game hands on to: the platform leaderboard
// (UnityEngine.Social: no platform is signed in here), a video ads service that has no video to
// show, and a store (billing) service whose purchases answer unpaid. Not the real services.
using System;
using UnityEngine;

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        bool authenticated { get; }
    }
}

namespace UnityEngine
{
    public static class Social
    {
        class NoUser : SocialPlatforms.ILocalUser
        {
            public bool authenticated { get { return false; } }
        }

        public static SocialPlatforms.ILocalUser localUser { get; } = new NoUser();

        public static void ShowLeaderboardUI()
        {
            Engine.Print("Leaderboard: no platform is signed in here");
        }
    }
}

public static class AdsService
{
    public static bool IsVideoReady() { return false; }

    public static void ShowVideo(Action<bool> onDone)
    {
        Engine.Print("Ads: no video to show");
        if (onDone != null) onDone(false);
    }
}

public static class StoreService
{
    static bool paidForTest;

    /// <summary>Only a test's own call sets purchases paid; the program never does.</summary>
    public static void SetPaidForTest(bool paid) { paidForTest = paid; }

    public static void Purchase(string productId, Action<bool> onResult)
    {
        Engine.Print("Store: purchase of " + productId + (paidForTest ? " paid" : " not paid"));
        if (onResult != null) onResult(paidForTest);
    }
}
