using System.Windows.Media;

namespace DorreTra
{
    /// <summary>
    /// WPF brushes of the controls. Those whose names stand in Colors.cs are made from those
    /// colours, so one value serves both.
    /// </summary>
    class AXbrush
    {
        public static SolidColorBrush dratarelGreen = FromColor(Colors.dratarelGreen);
        public static SolidColorBrush dratarelGreyMid = FromColor(Colors.dratarelGreyMid);
        public static SolidColorBrush dratarelBlue = FromColor(Colors.dratarelBlue);
        public static SolidColorBrush dratarelBGHover = FromColor(Colors.dratarelBGHover);
        /// <summary>
        /// Connecting and Disconnecting text.
        /// </summary>
        public static SolidColorBrush dratarelYellow = new SolidColorBrush(Color.FromRgb(240, 185, 30));
        /// <summary>
        /// "Not Connected" in light mode; opaque, unlike Colors.dratarelRed.
        /// </summary>
        public static SolidColorBrush dratarelBrightRed = new SolidColorBrush(Color.FromRgb(225, 23, 23));
        /// <summary>
        /// "Not Connected" in dark mode, lighter so it reads on the dark background.
        /// </summary>
        public static SolidColorBrush dratarelRed2 = new SolidColorBrush(Color.FromRgb(255, 95, 95));
        public static SolidColorBrush dratarelTextDark = new SolidColorBrush(Color.FromRgb(30, 33, 40));
        public static SolidColorBrush White = Brushes.White;
        public static SolidColorBrush Black = Brushes.Black;
        public static SolidColorBrush Transparent = Brushes.Transparent;

        private static SolidColorBrush FromColor(System.Drawing.Color color)
        {
            return new SolidColorBrush(Color.FromArgb(color.A, color.R, color.G, color.B));
        }
    }
}
