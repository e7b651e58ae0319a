/*
 * Animates a connection button built from layered images. A press shrinks and regrows a shared
 * scale, swaps the still outer ring for a rotating one, and cross-fades between the disconnected
 * images (inner1, start) and the connected ones (shield, inner2). ButtonPress or KillSwitchPress
 * starts the sequence and clears finishedConnecting; Shrink_Completed starts the grow storyboards,
 * and Grow2_Completed enables a DispatcherTimer whose ticks restart the rotation. ChangeState
 * fades in the images of a final state and sets finishedConnecting, so the next tick stops the
 * rotation and disables the timer. ChangeMode swaps light and dark bitmaps independently of the
 * animation state.
 */
using DorreTra.Utils.Enums;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace DorreTra
{
    /// <summary>
    /// A control that includes the images and animations for the connection button.
    /// </summary>
    public partial class ConnectionButton : UserControl
    {
        /// <summary>
        /// State passed to the latest ButtonPress or KillSwitchPress; Grow2_Completed reads it to
        /// decide whether to start the rotation timer.
        /// </summary>
        private ConnectionState _state;
        private ImageSource shieldSourceDM;
        private ImageSource shieldSourceLM;
        private ImageSource connectSourceDM;
        private ImageSource connectSourceLM;
        private ImageSource disconnectSourceDM;
        private ImageSource disconnectSourceLM;
        private DoubleAnimation fadeOut = new DoubleAnimation();
        private DoubleAnimation fadeIn = new DoubleAnimation();
        private DoubleAnimation shrink = new DoubleAnimation();
        private DoubleAnimation grow = new DoubleAnimation();
        private DoubleAnimation grow2 = new DoubleAnimation();
        private DoubleAnimation rotate = new DoubleAnimation();
        private Storyboard storyboardh = new Storyboard();
        private Storyboard storyboardv = new Storyboard();
        private Storyboard storyboardhgrow = new Storyboard();
        private Storyboard storyboardvgrow = new Storyboard();
        private Storyboard storyboardrotate = new Storyboard();
        /// <summary>
        /// One ScaleTransform shared by every image in AnimationPrep, so animating its ScaleX or
        /// ScaleY through any one of them resizes all images that hold it.
        /// </summary>
        private ScaleTransform scale = new ScaleTransform(1, 1);
        /// <summary>
        /// Drives the rotation: Grow2_Completed enables it, it ticks first at interval 0 and then
        /// every 2500 ms until finishedConnecting is true.
        /// </summary>
        private System.Windows.Threading.DispatcherTimer timer = new(); 
        /// <summary>
        /// True until the first tick after the timer is enabled, which makes that tick start the
        /// rotation even if finishedConnecting is already true; set back to true when the rotation
        /// stops.
        /// </summary>
        public bool firstRotate = true;     
        /// <summary>
        /// False from a press until ChangeState reports Connected, Disconnected or KSDisconnected;
        /// while false, each tick restarts the rotation.
        /// </summary>
        public bool finishedConnecting = true;
        
        /// <summary>
        /// Constructor for the ConnectionButton UserControl.
        /// </summary>
        public ConnectionButton()
        {
            InitializeComponent();
            // Initialize images with default mode set.
            shieldSourceDM = new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/Resources/connectedShielddm.png"));
            shieldSourceLM = new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/Resources/connectedShield.png"));
            connectSourceDM = new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/Resources/innerConnectdm.png"));
            connectSourceLM = new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/Resources/innerConnect.png"));
            disconnectSourceDM = new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/Resources/innerCircledm.png"));
            disconnectSourceLM = new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/Resources/innerCircle.png"));
            // With Forever, the 0 to 180 degree turn keeps looping until storyboardrotate is
            // stopped.
            rotate.RepeatBehavior = RepeatBehavior.Forever;
            // The connected images start transparent, so the control first shows the disconnected
            // look.
            shield.Opacity = 0;
            inner2.Opacity = 0;           
            // AnimationPrep sets transforms and targets on the named images, so it has to run
            // after InitializeComponent has created them.
            AnimationPrep();

            timer.Tick += new EventHandler(Timer_Tick);                  
        }

        /// <summary>
        /// Timer tick event for handling the intervals of rotation during a connection.
        /// </summary>
        private void Timer_Tick(object sender, EventArgs e)
        {
            // The first tick starts the rotation; later ticks restart it only while an attempt is
            // still running. After the first tick the interval rises from 0 to 2500 ms, the length
            // of one rotation loop.
            if (firstRotate || (!finishedConnecting)) { // in case someone spam clicks the connect button.
                storyboardrotate.Begin();
                timer.Interval = TimeSpan.FromMilliseconds(2500);
                firstRotate = false;
            }

            // Checked after the start block, so if ChangeState already finished before the first
            // tick, the rotation begun above is stopped in the same tick. Resetting the interval
            // to 0 and firstRotate to true makes the next enabling of the timer start the rotation
            // at once.
            if (finishedConnecting) {
                storyboardrotate.Stop();
                timer.IsEnabled = false;
                timer.Interval = TimeSpan.FromMilliseconds(0);
                finishedConnecting = true;
                firstRotate = true;
            }
        }

        /// <summary>
        /// Animations for the first transition.
        /// </summary>
        private void Shrink_Completed(object sender, EventArgs e)
        {
            // Stops any earlier grow first so a quick second press restarts it from 0.85.
            storyboardvgrow.Stop();
            storyboardhgrow.Stop();
            // The storyboards take each animation's target property when Begin is called, so
            // retargeting grow and grow2 to ScaleX before the first Begin and to ScaleY before the
            // second lets the two storyboards drive different axes with the same animation
            // objects. Both axes return from 0.85 to 1 over 300 ms.
            Storyboard.SetTargetProperty(grow2, new PropertyPath("RenderTransform.ScaleX"));
            Storyboard.SetTargetProperty(grow, new PropertyPath("RenderTransform.ScaleX"));
            storyboardhgrow.Begin();
            Storyboard.SetTargetProperty(grow2, new PropertyPath("RenderTransform.ScaleY"));
            Storyboard.SetTargetProperty(grow, new PropertyPath("RenderTransform.ScaleY"));
            storyboardvgrow.Begin();
        }

        /// <summary>
        /// Animations for the second transtition. / starts the timer to rotate the button.
        /// </summary>
        private void Grow2_Completed(object sender, EventArgs e)
        {
            // Runs when grow2 ends, about 600 ms after a press (300 ms shrink plus 300 ms grow):
            // the still ring outer1 gives way to outer2, which the rotation animates.
            outer1.Opacity = 0;
            outer2.Opacity = 1;
            // A timer already running from an earlier press is left as is, so its tick schedule is
            // not restarted.
            if (timer.IsEnabled) {
                return;
            }
            // Only a plain Disconnecting state skips the rotation; every other stored state,
            // including KSDisconnecting and ReConnect, starts the timer.
            if (_state != ConnectionState.Disconnecting) {
                timer.IsEnabled = true;
            } 
        }

        /// <summary>
        /// When the button is pressed this method begins the button animation and requests the state change.
        /// </summary>
        ///<param name="state">The state of the app when the button was pressed.</param>
        public void ButtonPress(ConnectionState state)
        {
            _state = state; 
            // Stops any rotation from a previous press so outer2 is not turning while outer1
            // shrinks.
            storyboardrotate.Stop();
            outer1.Opacity = 1;
            outer2.Opacity = 0;
            // Keeps the timer ticks rotating until ChangeState reports a final state.
            finishedConnecting = false;
            // AnimationPrep leaves outer1 on the shared RotateTransform; giving it the shared
            // scale lets the RenderTransform.ScaleX and ScaleY paths resolve on it during shrink
            // and grow.
            outer1.RenderTransform = scale;           
            storyboardh.Stop();
            storyboardv.Stop();           
            // Same retargeting as in Shrink_Completed: storyboardh shrinks X and storyboardv
            // shrinks Y, each from 1 to 0.85 over 300 ms; when shrink completes, Shrink_Completed
            // starts the grow.
            Storyboard.SetTargetProperty(shrink, new PropertyPath("RenderTransform.ScaleX"));
            storyboardh.Begin();
            Storyboard.SetTargetProperty(shrink, new PropertyPath("RenderTransform.ScaleY"));
            storyboardv.Begin();
            // Connecting fades the disconnected images (inner1, start) from 1 to 0 over 500 ms and
            // hides the connected ones at once; ChangeState fades the connected ones in later.
            if (state == ConnectionState.Connecting) {
                inner1.Visibility = System.Windows.Visibility.Visible;
                start.Visibility = System.Windows.Visibility.Visible;
                inner1.BeginAnimation(UIElement.OpacityProperty, fadeOut);
                start.BeginAnimation(UIElement.OpacityProperty, fadeOut);
                shield.Opacity = 0;                
                inner2.Opacity = 0;                
                shield.Visibility = System.Windows.Visibility.Hidden;               
                inner2.Visibility = System.Windows.Visibility.Hidden;               
            } else if (state == ConnectionState.Disconnecting || state == ConnectionState.KSDisconnecting || state == ConnectionState.ReConnect) {                
                shield.Visibility = System.Windows.Visibility.Visible;                
                inner2.Visibility = System.Windows.Visibility.Visible;                
                shield.BeginAnimation(UIElement.OpacityProperty, fadeOut);                
                inner2.BeginAnimation(UIElement.OpacityProperty, fadeOut);                
                inner1.Opacity = 0;                         
                start.Opacity = 0;              
                inner1.Visibility = System.Windows.Visibility.Hidden;              
                start.Visibility = System.Windows.Visibility.Hidden;              
            }
        }

        /// <summary>
        /// When the killswitch is active and user presses the button this method begins the button animation and requests the state change.
        /// </summary>
        ///<param name="state">The state of the app when the button was pressed.</param>
        public void KillSwitchPress(ConnectionState state)
        {
            _state = state;
            // Connecting and the enum's default value change nothing but _state: no animation
            // starts and finishedConnecting keeps its value.
            if (state == ConnectionState.Connecting || state == default) {
                return;
            }
            outer1.Opacity = 1;
            outer2.Opacity = 0;
            finishedConnecting = false;
            outer1.RenderTransform = scale;
            storyboardh.Stop();
            storyboardv.Stop();
            Storyboard.SetTargetProperty(shrink, new PropertyPath("RenderTransform.ScaleX"));
            storyboardh.Begin();
            Storyboard.SetTargetProperty(shrink, new PropertyPath("RenderTransform.ScaleY"));
            storyboardv.Begin();
            // With the kill switch active, Connected fades out the connected images and
            // KSDisconnected fades out the disconnected ones; unlike ButtonPress, this method does
            // not stop a running rotation.
            if (state == ConnectionState.Connected) {
                
                shield.Visibility = System.Windows.Visibility.Visible;               
                inner2.Visibility = System.Windows.Visibility.Visible;               
                shield.BeginAnimation(UIElement.OpacityProperty, fadeOut);               
                inner2.BeginAnimation(UIElement.OpacityProperty, fadeOut);               
                inner1.Opacity = 0;                
                start.Opacity = 0;               
                inner1.Visibility = System.Windows.Visibility.Hidden;               
                start.Visibility = System.Windows.Visibility.Hidden;
            } else if (state == ConnectionState.KSDisconnected) {                
                inner1.Visibility = System.Windows.Visibility.Visible;                
                start.Visibility = System.Windows.Visibility.Visible;                
                inner1.BeginAnimation(UIElement.OpacityProperty, fadeOut);                
                start.BeginAnimation(UIElement.OpacityProperty, fadeOut);               
                shield.Opacity = 0;               
                inner2.Opacity = 0;               
                shield.Visibility = System.Windows.Visibility.Hidden;               
                inner2.Visibility = System.Windows.Visibility.Hidden;
            }
        }

        /// <summary>
        /// Fades the button to show the current state.
        /// </summary>
        ///<param name="state">The current state of the app.</param>
        public void ChangeState(ConnectionState state)
        {
            // Connected, Disconnected and KSDisconnected are final states: each sets
            // finishedConnecting so the next timer tick stops the rotation, and fades its images
            // in from 0 to 1 over 500 ms. Connecting and unlisted states change nothing.
            switch(state) {                
                case ConnectionState.Connecting:                    
                    break;                
                case ConnectionState.Connected:                    
                    shield.Visibility = System.Windows.Visibility.Visible;                    
                    inner2.Visibility = System.Windows.Visibility.Visible;                    
                    inner1.Visibility = System.Windows.Visibility.Hidden;                    
                    start.Visibility = System.Windows.Visibility.Hidden;                    
                    finishedConnecting = true;
                    shield.BeginAnimation(UIElement.OpacityProperty, fadeIn);                    
                    inner2.BeginAnimation(UIElement.OpacityProperty, fadeIn);                    
                    break;                
                case ConnectionState.Disconnected:                   
                    inner1.Visibility = System.Windows.Visibility.Visible;                   
                    start.Visibility = System.Windows.Visibility.Visible;                   
                    shield.Visibility = System.Windows.Visibility.Hidden;                    
                    inner2.Visibility = System.Windows.Visibility.Hidden;                    
                    finishedConnecting = true;
                    inner1.BeginAnimation(UIElement.OpacityProperty, fadeIn);                    
                    start.BeginAnimation(UIElement.OpacityProperty, fadeIn);                    
                    break;                
                // Disconnecting only fades out the connected images; finishedConnecting keeps its
                // value, so the rotation is not affected.
                case ConnectionState.Disconnecting:                    
                    shield.BeginAnimation(UIElement.OpacityProperty, fadeOut);                    
                    inner2.BeginAnimation(UIElement.OpacityProperty, fadeOut);                    
                    break;                
                case ConnectionState.KSDisconnected:                    
                    inner1.Visibility = System.Windows.Visibility.Visible;                    
                    start.Visibility = System.Windows.Visibility.Visible;                    
                    shield.Visibility = System.Windows.Visibility.Hidden;                    
                    inner2.Visibility = System.Windows.Visibility.Hidden;                
                    finishedConnecting = true;
                    inner1.BeginAnimation(UIElement.OpacityProperty, fadeIn);                    
                    start.BeginAnimation(UIElement.OpacityProperty, fadeIn);                    
                    break;                
                default:                    
                    break;
            }
        }

        /// <summary>
        /// Changes the button image depending on the user's color mode.
        /// </summary>
        ///<param name="darkMode">True if using dark mode, false otherwise.</param>
        public void ChangeMode(bool darkMode)
        {
            // In both modes inner1 holds the disconnected image and inner2 the connected one;
            // outer1, outer2 and start keep their sources.
            if (darkMode) {
                shield.Source = shieldSourceDM;
                inner1.Source = disconnectSourceDM;
                inner2.Source = connectSourceDM;
            } else {
                shield.Source = shieldSourceLM;
                inner1.Source = disconnectSourceLM;
                inner2.Source = connectSourceLM;
            }
        }
        
        /// <summary>
        /// Provides animations for the button.
        /// </summary>
        private void AnimationPrep()
        {
            // Durations: fades 500 ms, shrink and each grow 300 ms, one rotation 2500 ms. The
            // scale runs from 1 down to 0.85 and back, so a press briefly shows the button at 85%
            // size.
            fadeOut.From = 1;
            fadeOut.To = 0;
            fadeOut.Duration = TimeSpan.FromMilliseconds(500);

            fadeIn.From = 0;
            fadeIn.To = 1;
            fadeIn.Duration = TimeSpan.FromMilliseconds(500);

            shrink.Duration = TimeSpan.FromMilliseconds(300);
            shrink.From = 1;
            shrink.To = 0.85;

            grow.Duration = TimeSpan.FromMilliseconds(300);
            grow.From = 0.85;
            grow.To = 1;           

            grow2.Duration = TimeSpan.FromMilliseconds(300);
            grow2.From = 0.85;
            grow2.To = 1;            

            // Interval 0 makes the first tick come as soon as Grow2_Completed enables the timer;
            // Timer_Tick then raises it to 2500 ms.
            timer.Interval = TimeSpan.FromMilliseconds(0);
            timer.IsEnabled = false;

            rotate.Duration = TimeSpan.FromMilliseconds(2500);
            rotate.From = 0;
            rotate.To = 180;
            // Centering each origin makes scaling and rotation pivot on the middle of the image
            // rather than its top-left corner.
            inner1.RenderTransformOrigin = new System.Windows.Point(0.5, 0.5);
            inner1.RenderTransform = scale;
            inner2.RenderTransformOrigin = new System.Windows.Point(0.5, 0.5);
            inner2.RenderTransform = scale;
            outer1.RenderTransformOrigin = new System.Windows.Point(0.5, 0.5);
            outer1.RenderTransform = scale;
            outer2.RenderTransformOrigin = new System.Windows.Point(0.5, 0.5);
            outer2.RenderTransform = scale;
            start.RenderTransformOrigin = new System.Windows.Point(0.5, 0.5);
            start.RenderTransform = scale;
            shield.RenderTransformOrigin = new System.Windows.Point(0.5, 0.5);
            shield.RenderTransform = scale;
            // Each storyboard gets its animations here; the axis each one drives is set just
            // before each Begin, not here.
            storyboardh.Children.Add(shrink);
            storyboardv.Children.Add(shrink);
            storyboardhgrow.Children.Add(grow2);
            storyboardhgrow.Children.Add(grow);
            storyboardvgrow.Children.Add(grow);
            storyboardvgrow.Children.Add(grow2);
            storyboardrotate.Children.Add(rotate);
            Storyboard.SetTarget(shrink, inner1);
            Storyboard.SetTarget(shrink, outer1);
            Storyboard.SetTarget(shrink, start);
            Storyboard.SetTarget(shrink, inner2);
            Storyboard.SetTarget(shrink, shield);
            Storyboard.SetTarget(grow2, outer1);
            Storyboard.SetTarget(grow, outer1);
            Storyboard.SetTarget(grow, inner1);
            Storyboard.SetTarget(grow, start);
            Storyboard.SetTarget(grow, inner2);
            Storyboard.SetTarget(grow, shield);
            // The rotation drives outer2's RenderTransform, which is the RotateTransform assigned
            // below.
            Storyboard.SetTarget(rotate, outer2);
            // outer1 and outer2 share this transform, starting at 180 degrees; ButtonPress and
            // KillSwitchPress later give outer1 the scale instead, leaving outer2 to rotate.
            RotateTransform rtAngle2 = new RotateTransform(180);
            outer2.RenderTransform = rtAngle2;
            outer1.RenderTransform = rtAngle2;
            // This path needs outer2's RenderTransform to be a RotateTransform, so outer2 must
            // keep rtAngle2 rather than the shared scale.
            Storyboard.SetTargetProperty(rotate, new PropertyPath("(UIElement.RenderTransform).(RotateTransform.Angle)"));
            // These handlers chain the press sequence: the end of shrink starts the grow, and the
            // end of grow2 swaps the rings and enables the timer.
            shrink.Completed += Shrink_Completed;
            grow2.Completed += Grow2_Completed;
        }
    }
}
