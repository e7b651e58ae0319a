/*
 * Plain data types that map to JSON through Newtonsoft. Each static DecodeClientFrame method
 * deserializes a string into its own class, whatever the class is called. ServerInfo is the main
 * server record; ServerInfoList wraps an array of them, and ListData pairs one with display
 * strings and a WPF brush. Members that are missing from the JSON keep their default values.
 * Malformed input makes Newtonsoft throw a JsonReaderException.
 */
using Newtonsoft.Json;

namespace DorreTra.Utils
{
    /// <summary>
    /// This file contins the protocol classes used int encapsulating and decapsulating json messages coming/leaving the server
    /// </summary>

    public class ListData
    {
        public string Flag { get; set; }

        public string Server { get; set; }

        public string Country { get; set; }

        public string City { get; set; }

        public ServerInfo Info { get; set; }

        /// <summary>
        /// This is a WPF media brush for list display, not one of the System.Drawing colors in
        /// Colors.
        /// </summary>
        public System.Windows.Media.Brush Color { get; set; }
    }

    /// <summary>
    /// Carries only a public key.
    /// </summary>
    public class ClientFrame
    {
        public string PublicKey { get; set; }

        public static ClientFrame DecodeClientFrame(string decodeMe)
        {
            return JsonConvert.DeserializeObject<ClientFrame>(decodeMe);
        }
    }

    public class OpenAppFrame
    {
        public string OPEN { get; set; }

        public static OpenAppFrame DecodeClientFrame(string decodeMe)
        {
            return JsonConvert.DeserializeObject<OpenAppFrame>(decodeMe);
        }
    }

    /// <summary>
    /// Adds OpenIP to the public key that ClientFrame also carries.
    /// </summary>
    public class ServerFrame
    {
        public string PublicKey { get; set; }
        public string OpenIP { get; set; }

        public static ServerFrame DecodeClientFrame(string decodeMe)
        {
            return JsonConvert.DeserializeObject<ServerFrame>(decodeMe);
        }
    }

    public class ServerInfo
    {
        public string FriendlyName { get; set; }
        public string ServerIP { get; set; }
        public string HostIP { get; set; }
        /// <summary>
        /// ServerSelection.GetBestCity compares this value to the minimum in a city to find the
        /// least-loaded server.
        /// </summary>
        public float LoadPercent { get; set; }
        public string Country { get; set; }
        public string City { get; set; }
        /// <summary>
        /// GetBestCity widens its choice to every server that shares the least-loaded server's
        /// Domain.
        /// </summary>
        public string Domain { get; set; }
        /// <summary>
        /// These coordinates are decimal; ServerSelection.GetClosest converts them to double before
        /// computing distances.
        /// </summary>
        public decimal ApproximateLongitude { get; set; }
        public decimal ApproximateLatitude { get; set; }
        public int ListenPort { get; set; }
        /// <summary>
        /// Used as the tie-breaker after load: GetBestCity keeps the servers with the fewest
        /// connections in the chosen domain.
        /// </summary>
        public int Connections { get; set; }

        public static ServerInfo DecodeClientFrame(string decodeMe)
        {
            return JsonConvert.DeserializeObject<ServerInfo>(decodeMe);
        }
    }

    public class ServerInfoList
    {
        /// <summary>
        /// The JSON key "ServerInfo" fills this array; for example, {"ServerInfo":[{...},{...}]}
        /// yields two entries.
        /// </summary>
        [JsonProperty("ServerInfo")]
        public ServerInfo[] ServerList { get; set; }

        public static ServerInfoList DecodeClientFrame(string decodeMe)
        {
            return JsonConvert.DeserializeObject<ServerInfoList>(decodeMe);
        }
    }

    public class UserConnectionInfo
    {
        /// <summary>
        /// Lowercase names match the JSON keys; GetClosest reads lat and lon as the user's
        /// position.
        /// </summary>
        public double lon { get; set; }
        public double lat { get; set; }
        public string query { get; set; }
    }

    public class VersionFrame
    {
        public string Name { get; set; }
        public string VersionNumber { get; set; }
        public string PatchNotes { get; set; }
    }

    public class Networks
    {
        public string name { get; set; }
    }


    public class VpnServerInfo
    {
        public string IP { get; set; }
        public int OVPNPort { get; set; }
        public int WireGuardPort { get; set; }
        public int NegotiatorPort { get; set; }
        public int ShadowSocksPort { get; set; }
        public double LoadPercent { get; set; }

        public double Lon { get; set; }

        public double Lat { get; set; }

        /// <summary>
        /// This is the only constructor, so every instance is built with all eight values.
        /// </summary>
        public VpnServerInfo(string ip, int ovpnPort, int wireGuardPort, int negotiatorPort, int shadowSocksPort, double loadPercent, double lon, double lat)
        {
            IP = ip;
            OVPNPort = ovpnPort;
            WireGuardPort = wireGuardPort;
            NegotiatorPort = negotiatorPort;
            ShadowSocksPort = shadowSocksPort;
            LoadPercent = loadPercent;
            Lon = lon;
            Lat = lat;
        }
    }
}
