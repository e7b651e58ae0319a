using DorreTra.Utils.Enums;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace DorreTra
{
    /// <summary>
    /// A control that includes information regarding the server the user is connected to. 
    /// </summary>
    public partial class ConnectionSpecs : UserControl
    {
        private ImageSource connectSourceDM;
        private ImageSource connectSourceLM;

        /// <summary>
        /// Constructor for the ConnectionSpecs UserControl.
        /// </summary>
        public ConnectionSpecs()
        {
            InitializeComponent();
            //  Initializion of images with dafult mode set.
            connectSourceDM = new BitmapImage(new Uri("pack://application:,,,/Resources/connectionspecstransbg.png"));
            connectSourceLM = new BitmapImage(new Uri("pack://application:,,,/Resources/connectionspecstrans.png"));
            // White text matches dark mode; specBG has no image until ChangeMode runs.
            location.Foreground = System.Windows.Media.Brushes.White;
            ip.Foreground = System.Windows.Media.Brushes.White;
        }

        /// <summary>
        /// Changes the button image depending on the user's color mode.
        /// </summary>
        ///<param name="darkMode">True if using dark mode, false otherwise.</param>
        public void ChangeMode(bool darkMode)
        {
            if (darkMode) {
                location.Foreground = System.Windows.Media.Brushes.White;
                ip.Foreground = System.Windows.Media.Brushes.White;
                specBG.Source = connectSourceDM;
            } else {
                location.Foreground = AXbrush.dratarelTextDark;
                ip.Foreground = AXbrush.dratarelTextDark;
                specBG.Source = connectSourceLM;
            }
        }

        /// <summary>
        /// Updates the information in the boxes according to the current state of the app.
        /// </summary>
        ///<param name="profile">Profile object that holds the configuration for the current user.</param>
        ///<param name="state">The current state of the app.</param>
        public void UpdateSpecs(Profile profile, ConnectionState state)
        {
            // A null profile or server, or a failing image load, is shown in a message box instead
            // of propagating; fields set before the failure keep their new values and the rest
            // keep the old ones.
            try {
                // States other than these three leave the previous display as it is.
                switch (state) {
                    case ConnectionState.Connected:
                        // The country name maps to a file name, e.g. "New Zealand" becomes
                        // "/Resources/flag_new_zealand.png".
                        flag.Source = new BitmapImage(new Uri("/Resources/flag_" + profile.selectedServer.Country.Replace(" ", "_").ToLower() + ".png", UriKind.Relative));
                        location.Text = profile.selectedServer.Country + " - " + profile.selectedServer.City;
                        ip.Text = "IP: " + profile.selectedServer.ServerIP;
                        break;
                    case ConnectionState.Disconnected:
                        flag.Source = new BitmapImage(new Uri("/Resources/not_connected.png", UriKind.Relative));
                        location.Text = "Not Connected";
                        // When disconnected, the user's own address from userConnectionInfo is
                        // shown.
                        ip.Text = "IP: " + profile.userConnectionInfo.query;
                        break;
                    case ConnectionState.KSDisconnected:
                        flag.Source = new BitmapImage(new Uri("/Resources/not_connected_ks.png", UriKind.Relative));
                        location.Text = "";
                        // With no internet there is no IP to show, so the IP line carries the
                        // notice.
                        ip.Text = "No Internet Connection";
                        break;
                }
            } catch (Exception ex) {
                MessageBox.Show(ex.Message);
            }
        }
    }
}
