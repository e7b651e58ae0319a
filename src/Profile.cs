/*
 * Holds the app's connection session: IP strings, server lists, the selected server and the
 * connection state. Setting the state also updates the tray icon's text and picture and starts or
 * stops the connecting timer on MainWindow.
 */
using System.Net;
using System.Collections.Generic;
using System.Text.Json;
using DorreTra.Utils;
using DorreTra.Utils.Enums;

namespace DorreTra
{
    public class Profile
    {
        public string lastIP = "";
        public string connectedIP = "";
        public string selectedIP = "";
        public List<ServerInfo> selectedCityList = new();
        public ServerInfo selectedServer;
        public UserConnectionInfo userConnectionInfo;
        public UserConnectionInfo tempInfo;
        public List<ServerInfo> serverList;
        public Dictionary<string, string> ipAdresses = new();

        /// <summary>
        /// The setter always stores the value first and then applies side effects for each state.
        /// Connected reads selectedServer.City, so a server must be selected before that state is
        /// set. KSDisconnected and Disconnecting change only the tray text and keep the current
        /// icon. States not listed here are only stored.
        /// </summary>
        public ConnectionState connectionState
        {
            get
            {
                return ConnectionProp;
            }
            set
            {
                ConnectionProp = value;
                if (value == ConnectionState.Connected)
                {
                    // Stopped only on Connected and started only on Connecting.
                    MainWindow.connectingTim.Stop();
                    App.nIcon.Icon = App.connectIcon;
                    App.nIcon.Text = "DorreTra - " + selectedServer.City;
                }
                else if (value == ConnectionState.Disconnected)
                {
                    App.nIcon.Icon = App.disconnectIcon;
                    App.nIcon.Text = "DorreTra - Disconnected";
                }
                else if (value == ConnectionState.KSDisconnected)
                {
                    App.nIcon.Text = "DorreTra - Killswitch Active";
                }
                else if (value == ConnectionState.Connecting)
                {
                    MainWindow.connectingTim.Start();
                    App.nIcon.Text = "DorreTra - Connecting";
                }
                else if (value == ConnectionState.Disconnecting)
                {
                    App.nIcon.Text = "DorreTra - Disconnecting";
                }
            }
        }
        private ConnectionState ConnectionProp;
        public bool killTunnel;
        public VersionFrame version;
        public IPAddress serverIP;
        public ServerFrame disconnectFrame;
    }
}
