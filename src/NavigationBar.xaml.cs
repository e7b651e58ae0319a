/*
 * Drives a navigation bar made of a main panel, a side bar and three clickable sections:
 * locations, settings and notifications. The constructor preloads dark and light images, and
 * ChangeMode puts them on the panel and the side bar. MouseEvents and MouseLeaveEvent handle hover
 * highlights. ClickEvents marks the selected section by showing a filled icon in place of an
 * outline one, and ChangeState flips the notification icon between on and off while keeping
 * whether it is filled. Sections are named by lowercase strings compared exactly, and the caller
 * passes the notification flag in, since the control keeps no state of its own beyond its images.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Screen = System.Windows.Forms.Screen;
using Application = System.Windows.Forms.Application;
using Cursors = System.Windows.Input.Cursors;

namespace DorreTra
{
    /// <summary>
    /// Interaction logic for NavigationBar.xaml
    /// </summary>
    public partial class NavigationBar : UserControl
    {
        /// <summary>
        /// The ...DM images are used when ChangeMode gets true and the ...LM images otherwise.
        /// </summary>
        private ImageSource mainSourceDM;
        private ImageSource mainSourceLM;

        private ImageSource navSourceDM;
        private ImageSource navSourceLM;


        public NavigationBar()
        {
                InitializeComponent();
                // These bitmaps reach the screen only through ChangeMode.
                var source = new BitmapImage();
                source.BeginInit();
                source.UriSource = new Uri("pack://application:,,,/Resources/mainpaneldm.png");
                source.EndInit();
                mainSourceDM = source;

                source = new BitmapImage();
                source.BeginInit();
                source.UriSource = new Uri("pack://application:,,,/Resources/mainpanel.png");
                source.EndInit();
                mainSourceLM = source;

                source = new BitmapImage();
                source.BeginInit();
                source.UriSource = new Uri("pack://application:,,,/Resources/navBardm.png");
                source.EndInit();
                navSourceDM = source;

                source = new BitmapImage();
                source.BeginInit();
                source.UriSource = new Uri("pack://application:,,,/Resources/navBar.png");
                source.EndInit();
                navSourceLM = source;
        }

        /// <summary>
        /// Only the image sources change here; the hover fills and icon visibility set by the other
        /// methods stay as they are.
        /// </summary>
        public void ChangeMode(bool darkMode)
        {
            if (darkMode)
            {
                mainPanel.Source = mainSourceDM;
                sideBar.Source = navSourceDM;

            }
            else
            {
                mainPanel.Source = mainSourceLM;
                sideBar.Source = navSourceLM;
            }
        }

        /// <summary>
        /// Clears all three hover areas first so that at most one is highlighted, then fills the
        /// matching one. The comparison is case-sensitive, so an unknown or differently cased name
        /// leaves all three transparent, the same result as MouseLeaveEvent.
        /// </summary>
        public void MouseEvents(String section)
        {
            locationsArea.Fill = AXbrush.Transparent;
            settingsArea.Fill = AXbrush.Transparent;
            notificationArea.Fill = AXbrush.Transparent;

            if (section == "locations")
            {
                locationsArea.Fill = AXbrush.dratarelBGHover;
            }
            else if (section == "settings")
            {
                settingsArea.Fill = AXbrush.dratarelBGHover;
            }
            else if (section == "notifications")
            {
                notificationArea.Fill = AXbrush.dratarelBGHover;
            }
        }

        public void MouseLeaveEvent()
        {
            locationsArea.Fill = AXbrush.Transparent;
            settingsArea.Fill = AXbrush.Transparent;
            notificationArea.Fill = AXbrush.Transparent;
        }

        /// <summary>
        /// Leaves exactly one of the two locations images, one of the two settings images and one
        /// of the four notification images visible. The clicked section gets its filled icon and
        /// the others get outlines. The notification icon is picked by the flag (on or off) and by
        /// whether notifications was clicked (filled or outline). Example: "settings" with
        /// notification false shows locations, settingsFilled and notificationOff. An unrecognised
        /// section changes nothing.
        /// </summary>
        public void ClickEvents(String section, bool notification)
        {
            if (section == "locations")
            {
                locations.Visibility = Visibility.Hidden;
                locationsFilled.Visibility = Visibility.Visible;
                settings.Visibility = Visibility.Visible;
                settingsFilled.Visibility = Visibility.Hidden;
                if (notification)
                {
                    notificationOff.Visibility = Visibility.Hidden;
                    notificationOffFilled.Visibility = Visibility.Hidden;
                    notificationOn.Visibility = Visibility.Visible;
                    notificationOnFilled.Visibility = Visibility.Hidden;
                } else
                {
                    notificationOn.Visibility = Visibility.Hidden;
                    notificationOnFilled.Visibility = Visibility.Hidden;
                    notificationOff.Visibility = Visibility.Visible;
                    notificationOffFilled.Visibility = Visibility.Hidden;
                }
            }
            else if (section == "settings")
            {
                locations.Visibility = Visibility.Visible;
                locationsFilled.Visibility = Visibility.Hidden;
                settings.Visibility = Visibility.Hidden;
                settingsFilled.Visibility = Visibility.Visible;
                if (notification)
                {
                    notificationOff.Visibility = Visibility.Hidden;
                    notificationOffFilled.Visibility = Visibility.Hidden;
                    notificationOn.Visibility = Visibility.Visible;
                    notificationOnFilled.Visibility = Visibility.Hidden;
                }
                else
                {
                    notificationOn.Visibility = Visibility.Hidden;
                    notificationOnFilled.Visibility = Visibility.Hidden;
                    notificationOff.Visibility = Visibility.Visible;
                    notificationOffFilled.Visibility = Visibility.Hidden;
                }
            }
            else if (section == "notifications")
            {
                settings.Visibility = Visibility.Visible;
                locations.Visibility = Visibility.Visible;
                settingsFilled.Visibility = Visibility.Hidden;
                locationsFilled.Visibility = Visibility.Hidden;

                // The filled variants mark notifications as the selected section.
                if (notification)
                {
                    notificationOff.Visibility = Visibility.Hidden;
                    notificationOffFilled.Visibility = Visibility.Hidden;
                    notificationOnFilled.Visibility = Visibility.Visible;
                    notificationOn.Visibility = Visibility.Hidden;
                }
                else
                {
                    notificationOn.Visibility = Visibility.Hidden;
                    notificationOnFilled.Visibility = Visibility.Hidden;
                    notificationOffFilled.Visibility = Visibility.Visible;
                    notificationOff.Visibility = Visibility.Hidden;
                }
            }
        }

        /// <summary>
        /// Works out whether the notification section is selected from which of the four icons is
        /// visible, checked in the order OffFilled, Off, OnFilled, On, then shows the on or off
        /// variant with the same fill. Example: with notificationOn visible and notification false,
        /// notificationOff becomes the only visible icon. Each branch hides the other three icons.
        /// If none of the four is visible, nothing changes.
        /// </summary>
        public void ChangeState(bool notification)
        {
            if (notificationOffFilled.Visibility == Visibility.Visible)
            {
                // When the flag already matches, the same icon stays visible and the other three
                // are still hidden.
                if (!notification)
                {
                    notificationOffFilled.Visibility = Visibility.Visible;
                    notificationOff.Visibility = Visibility.Hidden;
                    notificationOnFilled.Visibility = Visibility.Hidden;
                    notificationOn.Visibility = Visibility.Hidden;

                }
                else
                {
                    notificationOnFilled.Visibility = Visibility.Visible;
                    notificationOff.Visibility = Visibility.Hidden;
                    notificationOffFilled.Visibility = Visibility.Hidden;
                    notificationOn.Visibility = Visibility.Hidden;
                }
            }
            else if (notificationOff.Visibility == Visibility.Visible)
            {
                if (!notification)
                {
                    notificationOff.Visibility = Visibility.Visible;
                    notificationOffFilled.Visibility = Visibility.Hidden;
                    notificationOnFilled.Visibility = Visibility.Hidden;
                    notificationOn.Visibility = Visibility.Hidden;
                }
                else
                {
                    notificationOn.Visibility = Visibility.Visible;
                    notificationOff.Visibility = Visibility.Hidden;
                    notificationOffFilled.Visibility = Visibility.Hidden;
                    notificationOnFilled.Visibility = Visibility.Hidden;
                }
            }
            else if (notificationOnFilled.Visibility == Visibility.Visible)
            {
                if (notification)
                {
                    notificationOnFilled.Visibility = Visibility.Visible;
                    notificationOff.Visibility = Visibility.Hidden;
                    notificationOffFilled.Visibility = Visibility.Hidden;
                    notificationOn.Visibility = Visibility.Hidden;
                }
                else
                {
                    notificationOffFilled.Visibility = Visibility.Visible;
                    notificationOff.Visibility = Visibility.Hidden;
                    notificationOnFilled.Visibility = Visibility.Hidden;
                    notificationOn.Visibility = Visibility.Hidden;
                }
            }
            else if (notificationOn.Visibility == Visibility.Visible)
            {
                if (notification)
                {
                    notificationOn.Visibility = Visibility.Visible;
                    notificationOff.Visibility = Visibility.Hidden;
                    notificationOffFilled.Visibility = Visibility.Hidden;
                    notificationOnFilled.Visibility = Visibility.Hidden;
                }
                else
                {
                    notificationOff.Visibility = Visibility.Visible;
                    notificationOffFilled.Visibility = Visibility.Hidden;
                    notificationOnFilled.Visibility = Visibility.Hidden;
                    notificationOn.Visibility = Visibility.Hidden;
                }
            }
        }

        /// <summary>
        /// Sizes the control to the given height and width. The side bar keeps a fixed width of 42,
        /// and the main panel takes the full width less 45, so a width of 400 gives the panel 355.
        /// WPF rejects a negative Width, so width must be at least 45.
        /// </summary>
        public void AdjustHeight(int height, int width)
        {
            this.Height = height;
            this.Width = width;
            sideBar.Width = 42;
            sideBar.Height = height;
            
            mainPanel.Height = height;
            mainPanel.Width = width - 45;
        }
    }
}
