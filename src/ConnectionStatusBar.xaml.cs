/*
 * Shows a connection status strip whose text, colour, background width, margins and shield icon
 * follow the current connection state and a light or dark theme. The constructor preloads dark and
 * light bitmaps for the background and the two shield icons, but none is shown until ChangeMode
 * assigns them. ChangeState lays out the strip for one state and records it. ChangeMode swaps the
 * theme images and then replays the recorded state, because the red used for the disconnected
 * states depends on the theme.
 */
using DorreTra.Utils;
using DorreTra.Utils.Enums;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Application = System.Windows.Forms.Application;
using Cursors = System.Windows.Input.Cursors;
using Screen = System.Windows.Forms.Screen;

namespace DorreTra
{
    /// <summary>
    /// Interaction logic for ConnectionStatusBar.xaml
    /// </summary>
    public partial class ConnectionStatusBar : UserControl
    {
        /// <summary>
        /// Background widths applied by ChangeState: Connecting and Connected use 185,
        /// Disconnecting and Disconnected use 207, and KSDisconnected uses 213.
        /// </summary>
        private const int connectedLength = 185;
        private const int disconnectedLength = 207;
        private const int killswitchLength = 213;

        /// <summary>
        /// The ...DM images are assigned when ChangeMode gets true and the ...LM images otherwise.
        /// </summary>
        private ImageSource connectSourceDM;
        private ImageSource connectSourceLM;

        private ImageSource conShieldSourceDM;
        private ImageSource conShieldSourceLM;

        private ImageSource disShieldSourceDM;
        private ImageSource disShieldSourceLM;

        /// <summary>
        /// ErrorState means no state has been applied yet. ChangeMode skips replaying it, and
        /// ChangeState has no case for it, so passing it only records the value.
        /// </summary>
        private ConnectionState _state = ConnectionState.ErrorState;
        /// <summary>
        /// Left offsets for the label and the status text: the small pair is used by Connecting and
        /// Connected, and the mid pair by the other three states.
        /// </summary>
        private static Thickness midStatusMargin = new Thickness(31, 0, 0, 0);
        private static Thickness midConnectionMargin = new Thickness(82, 0, 0, 0);
        private static Thickness smallStatusMargin = new Thickness(43, 0, 0, 0);
        private static Thickness smallConnectionMargin = new Thickness(94, 0, 0, 0);

        /// <summary>
        /// Shield offsets: small for Connecting and Connected, mid for Disconnecting and
        /// Disconnected, large only for KSDisconnected.
        /// </summary>
        private static Thickness shieldSmallMargin = new Thickness(179, 0, 0, 0);
        private static Thickness shieldMidMargin = new Thickness(195, 0, 0, 0);
        private static Thickness shieldLargeMargin = new Thickness(200, 0, 0, 0);

        /// <summary>
        /// ChangeState reads this to pick the red for the disconnected states, so it must be set
        /// before that call.
        /// </summary>
        private bool _darkMode = false;

        public ConnectionStatusBar()
        {
            InitializeComponent();
            // Gives the status text the light-mode red before any state or theme is applied.
            connection.Foreground = AXbrush.dratarelBrightRed;
            // UriSource is set between BeginInit and EndInit, and the pack URI resolves to a
            // resource built into the application.
            var source = new BitmapImage();
            source.BeginInit();

            source.UriSource = new Uri("pack://application:,,,/Resources/connectionstatusbgdm.png");
            source.EndInit();
            connectSourceDM = source;

            source = new BitmapImage();
            source.BeginInit();
            source.UriSource = new Uri("pack://application:,,,/Resources/connectionstatusbg.png");
            source.EndInit();
            connectSourceLM = source;

            source = new BitmapImage();
            source.BeginInit();
            source.UriSource = new Uri("pack://application:,,,/Resources/discshieldSmalldm.png");
            source.EndInit();
            disShieldSourceDM = source;

            source = new BitmapImage();
            source.BeginInit();
            source.UriSource = new Uri("pack://application:,,,/Resources/discshieldSmall.png");
            source.EndInit();
            disShieldSourceLM = source;

            source = new BitmapImage();
            source.BeginInit();
            source.UriSource = new Uri("pack://application:,,,/Resources/connshielddm.png");
            source.EndInit();
            conShieldSourceDM = source;

            source = new BitmapImage();
            source.BeginInit();
            source.UriSource = new Uri("pack://application:,,,/Resources/connshield.png");
            source.EndInit();
            conShieldSourceLM = source;

        }

        public void ChangeMode(bool darkMode)
        {
            this._darkMode = darkMode;
            if (darkMode)
            {
                staticStatus.Foreground = AXbrush.White;
                connectBG.Source = connectSourceDM;
                connShield.Source = conShieldSourceDM;
                discShield.Source = disShieldSourceDM;
            } else
            {
                staticStatus.Foreground = AXbrush.dratarelBlue;
                connectBG.Source = connectSourceLM;
                connShield.Source = conShieldSourceLM;
                discShield.Source = disShieldSourceLM;
            }

            // Replays the current state so the theme-dependent colours refresh. While the state is
            // still ErrorState this is skipped, so a theme change before the first state change
            // leaves the status text alone.
            if(this._state != ConnectionState.ErrorState)
            {
                this.ChangeState(this._state);
            }
        }

        /// <summary>
        /// Each case sets the text, colour, margins and background width. A state with no case
        /// changes nothing except _state.
        /// </summary>
        public void ChangeState(ConnectionState state)
        {
            this._state = state;
            switch (state)
            {
                // The transitional states move both shields but keep whichever shield the previous
                // state made visible.
                case ConnectionState.Connecting:
                    connection.Text = "Connecting";
                    connection.Foreground = AXbrush.dratarelYellow;

                    staticStatus.Margin = smallStatusMargin; 
                    connection.Margin = smallConnectionMargin;

                    connectBG.Width = connectedLength;

                    connShield.Margin = shieldSmallMargin; 
                    discShield.Margin = shieldSmallMargin;
                    break;
                case ConnectionState.Connected:
                    connection.Text = "Connected";
                    connection.Foreground = AXbrush.dratarelGreen;

                    staticStatus.Margin = smallStatusMargin;
                    connection.Margin = smallConnectionMargin;

                    connectBG.Width = connectedLength;

                    connShield.Visibility = Visibility.Visible;
                    discShield.Visibility = Visibility.Hidden;
                    connShield.Margin = shieldSmallMargin;
                    break;
                case ConnectionState.Disconnecting:
                    connection.Text = "Disconnecting";
                    connection.Foreground = AXbrush.dratarelYellow;

                    staticStatus.Margin = midStatusMargin;
                    connection.Margin = midConnectionMargin;

                    connectBG.Width = disconnectedLength;

                    connShield.Margin = shieldMidMargin;
                    discShield.Margin = shieldMidMargin;
                    break;
                case ConnectionState.Disconnected:
                    // Dark mode uses a different red here, which is why ChangeMode replays the
                    // state after a theme change.
                    connection.Foreground = _darkMode ? AXbrush.dratarelRed2 : AXbrush.dratarelBrightRed;
                    connection.Text = "Not Connected";

                    staticStatus.Margin = midStatusMargin;
                    connection.Margin = midConnectionMargin;

                    connectBG.Width = disconnectedLength;

                    discShield.Margin = shieldMidMargin;

                    connShield.Visibility = Visibility.Hidden;
                    discShield.Visibility = Visibility.Visible;
                    break;
                case ConnectionState.KSDisconnected:
                    connection.Foreground = _darkMode ? AXbrush.dratarelRed2 : AXbrush.dratarelBrightRed;
                    connection.Text = "Kill Switch Active";

                    staticStatus.Margin = midStatusMargin;
                    connection.Margin = midConnectionMargin;

                    // Example: going from Disconnected to KSDisconnected widens the background
                    // from 207 to 213 and moves the disconnect shield from 195 to 200, while the
                    // text keeps the mid margins.
                    connectBG.Width = killswitchLength;

                    discShield.Margin = shieldLargeMargin;

                    connShield.Visibility = Visibility.Hidden;
                    discShield.Visibility = Visibility.Visible;
                    break;
            }
        }
    }
}
