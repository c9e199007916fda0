// Stand-in for the anti-addiction kit: Startup answers the callback with 500 (may play) for the
// signed-in account's identifier and 9002 (not verified) for any other, an empty one included.
using System;
using TapTap.Bootstrap;

namespace Plugins.AntiAddictionUIKit
{
    public class AntiAddictionCallbackData
    {
        public int code;
        public string extras;
    }

    public static class AntiAddictionUIKit
    {
        static Action<AntiAddictionCallbackData> callback;

        /// <summary>Whether the player entered the game (the stand-in's own state).</summary>
        public static bool entered { get; private set; }

        internal static void Reset()
        {
            callback = null;
            entered = false;
        }

        public static void Init(string gameIdentifier, bool useTimeLimit, bool usePaymentLimit, bool showSwitchAccount,
            Action<AntiAddictionCallbackData> callback, Action<Exception> exceptionCallback)
        {
            AntiAddictionUIKit.callback = callback;
        }

        public static void Startup(bool isCN, string userIdentifier)
        {
            var user = TDSUser.GetCurrent().Result;
            bool signedIn = !string.IsNullOrEmpty(userIdentifier) && user != null && user.ObjectId == userIdentifier;
            callback?.Invoke(new AntiAddictionCallbackData { code = signedIn ? 500 : 9002, extras = "" });
        }

        public static void EnterGame() => entered = true;
    }
}
