using System;
using GooglePlayGames.BasicApi;
using GooglePlayGames.OurUtils;

namespace GooglePlayGames.Native
{
    /// <summary>
    /// Represents the unsupported AppStateClient
    /// </summary>
    internal class UnsupportedAppStateClient : AppStateClient
    {
        /// <summary>
        /// Text passed to every NotImplementedException this client throws.
        /// </summary>
        private readonly string mMessage;

        /// <summary>
        /// Initializes a new instance of the <see cref="GooglePlayGames.Native.UnsupportedAppStateClient"/> class.
        /// </summary>
        /// <param name="message">Message.</param>
        internal UnsupportedAppStateClient(string message)
        {
            // Rejecting a null message here means each later throw carries a non-null message.
            mMessage = Misc.CheckNotNull(message);
        }

        /// <summary>
        /// Loads the state for the given slot.
        /// </summary>
        /// <param name="slot">Slot.</param>
        /// <param name="listener">Listener.</param>
        public void LoadState(int slot, OnStateLoadedListener listener)
        {
            // Always throws; the listener is never called, so callers must catch instead of
            // waiting for a callback.
            throw new NotImplementedException(mMessage);
        }

        /// <summary>
        /// Updates the player's state for a given slot.
        /// </summary>
        /// <param name="slot">Slot.</param>
        /// <param name="data">Data to store in slot.</param>
        /// <param name="listener">Listener.</param>
        public void UpdateState(int slot, byte[] data, OnStateLoadedListener listener)
        {
            // Always throws before anything is stored, and the listener is never notified.
            throw new NotImplementedException(mMessage);
        }
    }
}
