// Stand-in of the XNA 3.1 API (Microsoft.Xna.Framework.GamerServices.Guide, MessageBoxIcon).
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework.Storage;

namespace Microsoft.Xna.Framework.GamerServices
{
    public enum MessageBoxIcon
    {
        Alert = 3,
    }

    /// <summary>
    /// The system interface of gamer services. The stand-in shows no interface: its calls complete
    /// at once, and the game runs unpaid, in trial mode.
    /// </summary>
    public static class Guide
    {
        /// <summary>
        /// Whether the game runs as a trial; nothing in the stand-in buys the game.
        /// </summary>
        internal static bool isTrialMode = true;

        private static bool simulateTrialMode;

        public static bool IsTrialMode { get { return isTrialMode; } }

        /// <summary>
        /// Makes a bought game run as a trial while debugging. An unpaid game is already a
        /// trial, so setting it changes nothing here.
        /// </summary>
        public static bool SimulateTrialMode
        {
            get { return simulateTrialMode; }
            set { simulateTrialMode = value; }
        }

        /// <summary>
        /// Whether a Guide interface is showing; none ever stays open.
        /// </summary>
        public static bool IsVisible { get { return false; } }

        /// <summary>
        /// Shows a message box of one to three buttons. It closes at once with no button chosen.
        /// </summary>
        public static IAsyncResult BeginShowMessageBox(PlayerIndex player, string title, string text, IEnumerable<string> buttons, int focusButton, MessageBoxIcon icon, AsyncCallback callback, object state)
        {
            if (buttons == null) throw new ArgumentNullException("buttons");
            int count = new List<string>(buttons).Count;
            if (count < 1 || count > 3)
                throw new ArgumentException("A message box has one to three buttons.", "buttons");
            return CompletedAsyncResult.Complete(null, null, callback, state);
        }

        /// <summary>
        /// The index of the button chosen; null, as the box closed with none.
        /// </summary>
        public static int? EndShowMessageBox(IAsyncResult result)
        {
            return CompletedAsyncResult.End<int?>(result);
        }

        /// <summary>
        /// Opens the message composer; it closes at once without sending.
        /// </summary>
        public static void ShowComposeMessage(PlayerIndex player, string text, IEnumerable<Gamer> recipients)
        {
        }

        /// <summary>
        /// Asks for a storage device; the stand-in's only device is chosen at once.
        /// </summary>
        public static IAsyncResult BeginShowStorageDeviceSelector(AsyncCallback callback, object state)
        {
            return CompletedAsyncResult.Complete(StorageDevice.Default, null, callback, state);
        }

        public static IAsyncResult BeginShowStorageDeviceSelector(PlayerIndex player, AsyncCallback callback, object state)
        {
            return BeginShowStorageDeviceSelector(callback, state);
        }

        public static StorageDevice EndShowStorageDeviceSelector(IAsyncResult result)
        {
            return CompletedAsyncResult.End<StorageDevice>(result);
        }
    }
}
