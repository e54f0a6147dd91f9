// Stand-ins for the device SDKs that no registry serves: the native share sheet (VoxelBusters
// NativePlugins) and two ad services (Enhance, Tappx). No device or ad network is reached: what the
// player would see is told to the host through Engine.Said.
using System;
using UnityEngine;

namespace VoxelBusters.NativePlugins
{
    public class ShareSheet
    {
        public string Text, URL;
        internal Texture2D image;
        public void AttachImage(Texture2D texture) => image = texture;
    }

    public enum eShareResult { CLOSED }

    public static class NPBinding
    {
        public static Internal.Sharing Sharing = new Internal.Sharing();
    }
}

namespace VoxelBusters.NativePlugins.Internal
{
    public class Sharing
    {
        // Shows the sheet's text, link and image size; the player closes it.
        public void ShowView(ShareSheet sheet, Action<eShareResult> callback)
        {
            Engine.Tell($"share sheet: \"{sheet.Text}\" {sheet.URL} image {sheet.image?.width}x{sheet.image?.height}");
            callback(eShareResult.CLOSED);
        }
    }
}

public static class Enhance
{
    public enum Position { BOTTOM_CENTER }
    public enum RewardType { COINS }

    internal static bool banner;
    // How the next rewarded ad ends: "granted", or, when a test says so, "declined" or "unavailable".
    internal static string answer = "granted";

    public static bool IsBannerAdReady() => true;

    public static void ShowBannerAdWithPosition(Position position)
    {
        banner = true;
        Engine.Tell("ad: banner at " + position);
    }

    public static void HideBannerAd()
    {
        if (banner) Engine.Tell("ad: banner hidden");
        banner = false;
    }

    public static bool IsRewardedAdReady(string placement) => true;

    public static void ShowRewardedAd(Action<RewardType, int> granted, Action declined, Action unavailable)
    {
        Engine.Tell("ad: rewarded video, " + answer);
        if (answer == "granted") granted(RewardType.COINS, 1);
        else if (answer == "declined") declined();
        else unavailable();
    }
}

public class TappxManagerUnity
{
    public static TappxManagerUnity instance = new TappxManagerUnity();
    internal bool interstitial;
    public void loadInterstitial(bool autoShow) => interstitial = true;
}
