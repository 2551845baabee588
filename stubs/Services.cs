// Plain stand-ins for the outside services the game hands on to: the platform leaderboard
// (UnityEngine.Social: no platform is signed in here), a video ads service that has no video to
// show, and a store (billing) service whose purchases answer unpaid. Not the real services.
using System;
using UnityEngine;

namespace UnityEngine.SocialPlatforms
{
    /// <summary>Only here so that the scripts' using of this namespace resolves.</summary>
    public interface ILocalUser { }
}

namespace UnityEngine
{
    public static class Social
    {
        public static void ShowLeaderboardUI()
        {
            Engine.Print("Leaderboard: no platform is signed in here");
        }
    }
}

public static class AdsService
{
    public static void ShowVideo(Action<bool> onDone)
    {
        Engine.Print("Ads: no video to show");
        if (onDone != null) onDone(false);
    }
}

public static class StoreService
{
    public static void Purchase(string productId, Action<bool> onResult)
    {
        Engine.Print("Store: purchase of " + productId + " not paid");
        if (onResult != null) onResult(false);
    }
}
