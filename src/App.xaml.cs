using System;
using System.Windows;
using NotifyIcon = System.Windows.Forms.NotifyIcon;

namespace DorreTra
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        public static NotifyIcon nIcon = new NotifyIcon();
        public static System.Drawing.Icon connectIcon;
        public static System.Drawing.Icon disconnectIcon;

        /// <summary>
        /// Runs before StartupUri makes the main window, so the tray icon is ready for the first
        /// state that Profile sets.
        /// </summary>
        protected override void OnStartup(StartupEventArgs e)
        {
            connectIcon = new System.Drawing.Icon(GetResourceStream(new Uri("/Resources/connect.ico", UriKind.Relative)).Stream);
            disconnectIcon = new System.Drawing.Icon(GetResourceStream(new Uri("/Resources/disconnect.ico", UriKind.Relative)).Stream);
            nIcon.Icon = disconnectIcon;
            nIcon.Visible = true;
            base.OnStartup(e);
        }

        protected override void OnExit(ExitEventArgs e)
        {
            nIcon.Dispose();
            base.OnExit(e);
        }

        public static Profile GetProfile()
        {
            return DorreTra.MainWindow.profile;
        }
    }
}
