// Stand-in for the AdinCube ad service and its event managers. Keys and consent are kept; a rewarded ad is
// ready after Fetch, and Show raises OnAdCompleted then OnAdHidden, as a watched ad does; an interstitial is
// ready after Init and raises OnAdHidden when shown; the banner prints what it does.
using System;
using UnityEngine;

public static class AdinCube
{
    public static string AndroidAppKey, IOSAppKey;

    public static void SetAndroidAppKey(string key) => AndroidAppKey = key;

    public static void SetIOSAppKey(string key) => IOSAppKey = key;

    public static class UserConsent
    {
        public static bool Accepted;

        public static void SetAccepted() => Accepted = true;
    }

    public static class Interstitial
    {
        static bool ready;

        public static void Init() => ready = true;

        public static bool IsReady() => ready;

        public static void Show()
        {
            if (!ready) return;
            Debug.Log("[ad] interstitial shown");
            AdinCubeInterstitialEventManager.Hidden();
        }
    }

    public static class Rewarded
    {
        static bool ready;

        public static void Fetch() => ready = true;

        public static bool IsReady() => ready;

        public static void Show()
        {
            if (!ready) return;
            ready = false;
            Debug.Log("[ad] rewarded video watched");
            AdinCubeRewardedEventManager.Completed();
        }
    }

    public static class Banner
    {
        public enum Size { BANNER }

        public enum Position { BOTTOM }

        public static void Show(Size size, Position position) => Debug.Log("[ad] banner " + size + " shown at " + position);

        public static void Hide() => Debug.Log("[ad] banner hidden");
    }
}

public static class AdinCubeInterstitialEventManager
{
    public static event Action OnAdHidden;

    internal static void Hidden() => OnAdHidden?.Invoke();
}

public static class AdinCubeRewardedEventManager
{
    public static event Action OnAdCompleted;
    public static event Action OnAdHidden;

    internal static void Completed()
    {
        OnAdCompleted?.Invoke();
        OnAdHidden?.Invoke();
    }
}
