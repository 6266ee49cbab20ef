// Stand-ins for three service plug-ins that need a device and a store account: PlayHaven (ads),
// IABAndroid (billing) and GooglePlayGames (sign-in and game services). None of them reaches a
// server: ads show nothing, every purchase is refused and the platform has no signed-in player.
using System;
using UnityEngine;

namespace PlayHaven
{
    public class PlayHavenManager
    {
        public static readonly PlayHavenManager instance = new PlayHavenManager();

        /// <summary>
        /// Logs the placement; there is no content to show.
        /// </summary>
        public void ContentRequest(string placement, bool showsOverlayImmediately)
        {
            Debug.Log("PlayHaven content request: " + placement);
        }
    }
}

namespace GooglePlayGames
{
    public class PlayGamesPlatform
    {
        public static PlayGamesPlatform Activate()
        {
            return new PlayGamesPlatform();
        }
    }
}

/// <summary>
/// Billing that never takes a payment: each purchase is refused and reported through
/// purchaseFailedEvent.
/// </summary>
public static class IABAndroid
{
    public static string publicKey;

    public static event Action<string> purchaseFailedEvent;

    public static void init(string key)
    {
        publicKey = key;
    }

    public static void purchaseProduct(string productId)
    {
        Debug.Log("purchase refused, unpaid: " + productId);
        if (purchaseFailedEvent != null)
        {
            purchaseFailedEvent(productId);
        }
    }
}
