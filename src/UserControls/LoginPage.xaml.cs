/*
 * Hosts a WebView2 single sign-on page and keeps the login state in UserSettings. At construction
 * the control hides itself if a login is already saved and subscribes to WebView2 events.
 * ContentLoading shows the loading indicator and Loaded hides it. Each source change is checked
 * for an id_token fragment; on a match the token is saved and the control hides. Logout reverses
 * this: it navigates back to the production URL, clears the saved state and shows the control
 * again.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;

namespace DorreTra.UserControls
{
    /// <summary>
    /// Interaction logic for LoginPage.xaml
    /// </summary>
    public partial class LoginPage : UserControl
    {
        string prodSSOUrl = "https://login.example/login?redirect_uri=https://auth-callback.example/callback2";
        string devSSOUrl = "https://login.dev.example/login?redirect_uri=https://auth-callback.example/dev/callback2";
        /// <summary>
        /// Matches "#id_token=" followed by every character up to the first dot, so only the text
        /// before the first '.' of the token is captured.
        /// </summary>
        Regex tokenReg = new Regex("#id_token=[^.]+");

        public LoginPage()
        {
            InitializeComponent();

            if(UserSettings.Default.isLogged)
            {
                // Hiding here skips the login page for a saved session, while the event handlers
                // below are still attached for a later Logout.
                this.Visibility = Visibility.Hidden;
            }

            webView.SourceChanged += WebView_SourceChanged;
            webView.ContentLoading += WebView_ContentLoading;
            webView.Loaded += WebView_Loaded;
        }

        private void WebView_Loaded(object sender, RoutedEventArgs e)
        {
            loading.Visibility = Visibility.Hidden;
        }

        private void WebView_ContentLoading(object sender, Microsoft.Web.WebView2.Core.CoreWebView2ContentLoadingEventArgs e)
        {
            loading.Visibility = Visibility.Visible;
        }

        private void WebView_SourceChanged(object sender, Microsoft.Web.WebView2.Core.CoreWebView2SourceChangedEventArgs e)
        {
            if (tokenReg.IsMatch(webView.Source.ToString()))
            {
                var matches = tokenReg.Matches(webView.Source.ToString());

                UserSettings.Default.isLogged = true;
                // Remove(0, 10) strips the ten characters of "#id_token="; for example,
                // "#id_token=abc.def" matches "#id_token=abc" and stores "abc".
                UserSettings.Default.token = matches[0].Value.Remove(0, 10);
                // Save persists the flag and token, so the next construction sees isLogged and
                // starts hidden.
                UserSettings.Default.Save();
                this.Visibility = Visibility.Hidden;
            }
        }

        public void Logout()
        {
            // Navigation is started before the saved state is cleared, so the sign-in page loads
            // while the control becomes visible.
            webView.Source = new Uri(prodSSOUrl);
            UserSettings.Default.isLogged = false;
            UserSettings.Default.token = "";
            UserSettings.Default.Save();
            this.Visibility = Visibility.Visible;
        }

        public void ChangeURL()
        {
            webView.Source = new Uri(prodSSOUrl);
        }
    }
}
