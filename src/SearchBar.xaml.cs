/*
 * Runs a search box that shows grey placeholder text while it is empty and unfocused, and swaps
 * the search icon for xSearch while the box is in use. The constructor sets the placeholder, wires
 * the focus, hover and click handlers, and preloads the dark and light background bitmaps that
 * ChangeMode applies. The placeholder string doubles as the marker for an empty box, so the
 * handlers compare the text against it, and typed text equal to that string is treated as the
 * placeholder.
 */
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
    /// Interaction logic for SearchBar.xaml
    /// </summary>
    public partial class SearchBar : UserControl
    {
        ImageSource SourceDM;
        ImageSource SourceLM;
        /// <summary>
        /// Read on focus to pick the colour of typed text, so ChangeMode must run for dark mode to
        /// take effect there.
        /// </summary>
        bool _darkMode = false;
        public SearchBar()
        {
            InitializeComponent();

            // Starts with the placeholder so the box reads as empty.
            SearchText.Text = "Search for a location";
            SearchText.Foreground = AXbrush.dratarelGreyMid;


            // Both hover targets share one pair of handlers, which tell them apart by sender.
            xSearch.MouseDown += XSearch_MouseDown;
            SearchIcon.MouseDown += SearchIcon_MouseDown;
            SearchText.LostFocus += SearchBar_LostFocus;
            SearchText.GotFocus += SearchBar_GotFocus;
            SearchIcon.MouseEnter += HoverElement_MouseEnter;
            SearchIcon.MouseLeave += HoverElement_MouseLeave;
            xSearch.MouseEnter += HoverElement_MouseEnter;
            xSearch.MouseLeave += HoverElement_MouseLeave;


            var source = new BitmapImage();
            source.BeginInit();
            source.UriSource = new Uri("pack://application:,,,/Resources/searchRectdm.png");
            source.EndInit();
            SourceDM = source;

            source = new BitmapImage();
            source.BeginInit();
            source.UriSource = new Uri("pack://application:,,,/Resources/searchRect.png");
            source.EndInit();
            SourceLM = source;


        }

        public void ChangeMode(bool darkMode)
        {
            this._darkMode = darkMode;
            if (darkMode)
            {
                Bar.Source = SourceDM;
                SearchText.Foreground = AXbrush.White;
            }
            else
            {
                SearchText.Foreground = AXbrush.dratarelTextDark;
                Bar.Source = SourceLM;
            }
            // The placeholder keeps its grey in either mode.
            if (SearchText.Text == "Search for a location")
            {
                SearchText.Foreground = AXbrush.dratarelGreyMid;
            }
        }

        /// <summary>
        /// Restores the normal look: the outline icon at 24 pixels, or xSearch at font size 20 in a
        /// fixed opaque colour. A new BitmapImage is loaded from a relative resource URI on every
        /// leave.
        /// </summary>
        private void HoverElement_MouseLeave(object sender, MouseEventArgs e)
        {
            if (sender.Equals(SearchIcon))
            {
                SearchIcon.Source = new BitmapImage(new Uri("/Resources/searchIcon.png", UriKind.Relative));
                SearchIcon.Height = 24;
                SearchIcon.Width = 24;

            }
            else if (sender.Equals(xSearch))
            {
                xSearch.Foreground = new SolidColorBrush(Color.FromArgb(255, 119, 126, 144));
                xSearch.FontSize = 20;


            }

        }
        /// <summary>
        /// Hover enlarges the target: the icon becomes the filled image at 26 pixels, and xSearch
        /// turns blue at font size 22.
        /// </summary>
        private void HoverElement_MouseEnter(object sender, MouseEventArgs e)
        {
            if (sender.Equals(SearchIcon))
            {
                SearchIcon.Source = new BitmapImage(new Uri("/Resources/searchIconFilled.png", UriKind.Relative));
                SearchIcon.Height = 26;
                SearchIcon.Width = 26;

            }
            else if (sender.Equals(xSearch))
            {
                xSearch.Foreground = AXbrush.dratarelBlue;
                xSearch.FontSize = 22;

            }
        }

        /// <summary>
        /// Only the placeholder is cleared, so real text survives refocusing, while the icon swap
        /// happens on every focus.
        /// </summary>
        private void SearchBar_GotFocus(object sender, RoutedEventArgs e)
        {
            if (SearchText.Text == "Search for a location")
            {
                SearchText.Text = "";
                SearchText.Foreground = (this._darkMode)? AXbrush.White : AXbrush.Black;
            }
            SearchIcon.Visibility = Visibility.Hidden;
            xSearch.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Only null or empty text brings back the placeholder. Whitespace-only text is kept and
        /// leaves xSearch showing.
        /// </summary>
        private void SearchBar_LostFocus(object sender, RoutedEventArgs e)
        {
            if (String.IsNullOrEmpty(SearchText.Text))
            {
                SearchText.Text = "Search for a location";
                SearchText.Foreground = AXbrush.dratarelGreyMid;

                SearchIcon.Visibility = Visibility.Visible;
                xSearch.Visibility = Visibility.Hidden;
            }
            else
            {
                SearchIcon.Visibility = Visibility.Hidden;
                xSearch.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// Focusing the box raises SearchBar_GotFocus, which clears the placeholder and swaps the
        /// icon for xSearch.
        /// </summary>
        private void SearchIcon_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                SearchText.Focus();
            }
        }
        private void XSearch_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                // With the box already empty, focus moves to the zero-size FocusButton so the box
                // loses focus and LostFocus restores the placeholder. Otherwise the text is
                // cleared and focus stays put; a box that has already lost focus gets the
                // placeholder back at once.
                if (SearchText.Text == "")
                {
                    this.FocusButton.Focus();
                }
                else
                {
                    SearchText.Text = "";
                    if (!SearchText.IsFocused)
                    {
                        SearchBar_LostFocus(sender, e);
                    }
                }

            }
        }
    }
}
