/*
 * Shared color palette as public static System.Drawing colors. The fields are not readonly, so any
 * code can reassign them for every user of the class.
 */
namespace DorreTra
{
    class Colors
    {
        public static System.Drawing.Color dratarelBlue = System.Drawing.Color.FromArgb(23, 143, 225);
        /// <summary>
        /// With four arguments FromArgb takes alpha first, so this is dratarelBlue's RGB at alpha
        /// 155 of 255, a partly transparent variant; dratarelBGHover does the same for dratarelBG.
        /// </summary>
        public static System.Drawing.Color dratarelBlueHover = System.Drawing.Color.FromArgb(155, 23, 143, 225);
        public static System.Drawing.Color dratarelBG = System.Drawing.Color.FromArgb(223, 246, 255);
        public static System.Drawing.Color dratarelBGHover = System.Drawing.Color.FromArgb(155, 223, 246, 255);
        public static System.Drawing.Color dratarelDivider = System.Drawing.Color.FromArgb(205, 230, 246);
        /// <summary>
        /// Alpha 150 makes this red partly transparent, unlike the opaque entries around it.
        /// </summary>
        public static System.Drawing.Color dratarelRed = System.Drawing.Color.FromArgb(150, 225, 23, 23);
        public static System.Drawing.Color dratarelGreySoft = System.Drawing.Color.FromArgb(230, 232, 236);
        public static System.Drawing.Color dratarelGreyMid = System.Drawing.Color.FromArgb(177, 181, 195);
        public static System.Drawing.Color dratarelGreen = System.Drawing.Color.FromArgb(53, 185, 148);
        public static System.Drawing.Color dratarelOffGray = System.Drawing.Color.FromArgb(150, 152, 156);
        public static System.Drawing.Color dratarelWhite = System.Drawing.Color.FromArgb(255, 255, 255);
    }
}
