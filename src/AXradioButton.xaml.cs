/*
 * A toggle switch control. A left-button press on the clickable area flips the inner toggle, and
 * both its Checked and Unchecked events run one handler. That handler recolors the background,
 * slides the thumb by animating its Margin, and copies the new state into a public field. The two
 * animations are built once in the constructor. A Kill Switch label blocks presses while the
 * shared profile is in the KSDisconnecting state.
 */
using DorreTra.Utils;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media.Animation;

namespace DorreTra
{
    /// <summary>
    /// Interaction logic for AXradioButton.xaml
    /// </summary>
    public partial class AXradioButton : UserControl
    {
        /// <summary>
        /// Mirrors toggle.IsChecked.Value and is written only by Toggle_Check, so it changes only
        /// when the toggle's checked state changes.
        /// </summary>
        public bool isChecked;
        public AXradioButton()
        {
            this.InitializeComponent();

            //Events
            this.clickableToggle.MouseDown += AXradioButton_MouseDown;
            this.toggle.Checked += Toggle_Check;
            this.toggle.Unchecked += Toggle_Check;

            //Animation int
            right.From = new Thickness(0, 0, 20, 0);
            right.To = new Thickness(0, 0, 2, 0);
            right.Duration = TimeSpan.FromMilliseconds(200);
            left.From = new Thickness(0, 0, 2, 0);
            left.To = new Thickness(0, 0, 20, 0);
            left.Duration = TimeSpan.FromMilliseconds(200);
            // Each storyboard holds one animation, and both animations target the thumb: "right"
            // moves its margin from (0,0,20,0) to (0,0,2,0) over 200 ms, and "left" makes the
            // reverse move.
            move.Children.Add(right);
            moveLeft.Children.Add(left);
            Storyboard.SetTarget(right, this.toggleThumb);
            Storyboard.SetTarget(left, this.toggleThumb);

            //Tooltip

            //Script toolTip about killswitch
            this.toolTip.Content = "Disables internet access when VPN connection drops or is turned off.\n" +
                                   "To re-enable please turn off Kill Switch, or connect to VPN tunnel.";

            this.toolTip2.Content = "Disables internet access when VPN connection drops or is turned off.\n" +
                                    "To re-enable please turn off Kill Switch, or connect to VPN tunnel.";

            // IsChecked is a nullable bool, and Toggle_Check reads .Value, which throws on null.
            // Because the handlers are already attached, moving from null to false raises
            // Unchecked, so the grey state and the left slide run once here.
            if (this.toggle.IsChecked == null)
                this.toggle.IsChecked = false;

        }




        /// <summary>
        /// The label text set here also drives the Kill Switch check in the mouse handler, which
        /// compares it exactly with "Kill Switch".
        /// </summary>
        public void AddLabel(string labelText)
        {
            this.Label.Text = labelText;
            this.Width = 148;
        }

        private void Toggle_Check(object sender, RoutedEventArgs e)
        {

            if (this.toggle.IsChecked.Value == true)
            {
                this.toggleBackground.Fill = AXbrush.dratarelGreen;
                // The target property is assigned right before each Begin, and only the animation
                // being started gets it.
                Storyboard.SetTargetProperty(right, new PropertyPath("Margin"));
                move.Begin();

            }
            else
            {
                this.toggleBackground.Fill = AXbrush.dratarelGreyMid;
                Storyboard.SetTargetProperty(left, new PropertyPath("Margin"));
                moveLeft.Begin();
            }

            this.isChecked = this.toggle.IsChecked.Value;

        }
        Storyboard move = new Storyboard();
        Storyboard moveLeft = new Storyboard();
        ThicknessAnimation right = new ThicknessAnimation();
        ThicknessAnimation left = new ThicknessAnimation();

        /// <summary>
        /// Assigned to the clickable area only, so presses elsewhere on the control do not toggle
        /// it.
        /// </summary>
        private void AXradioButton_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                if (this.Label.Text == "Kill Switch" && MainWindow.profile.connectionState == Utils.Enums.ConnectionState.KSDisconnecting)
                    return;

                // The new value raises Checked or Unchecked, which runs Toggle_Check. Since null
                // was cleared in the constructor, the negation stays true or false.
                this.toggle.IsChecked = !this.toggle.IsChecked;
            }
        }
    }
}
