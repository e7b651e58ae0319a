/*
 * Lists the states a connection can be in, including KS-prefixed variants, an error state and
 * ReConnect.
 */
using System.Data;

namespace DorreTra.Utils
{
    namespace Enums
    {
        public enum ConnectionState
        {
            Disconnected,
            Connected,
            Connecting,
            Disconnecting,
            ErrorState,
            KSDisconnected,
            KSDisconnecting,
            ReConnect
        }
    }
}
