using System;
namespace PopupControl
{
    /// <summary>
    /// Defines the animations available for use with the PopupWindow.
    /// </summary>
    [FlagsAttribute]
    public enum PopupAnimations
    {
        /// <summary>
        /// No animation will be used.
        /// </summary>
        None = 0x00000000,

        /// <summary>
        /// Animates the window from left to right.
        /// </summary>
        LeftToRight = 0x00000001,

        /// <summary>
        /// Animates the window from right to left.
        /// </summary>
        RightToLeft = 0x00000002,

        /// <summary>
        /// Animates the window from top to bottom.
        /// </summary>
        TopToBottom = 0x00000004,

        /// <summary>
        /// Animates the window from bottom to top.
        /// </summary>
        BottomToTop = 0x00000008,

        /// <summary>
        /// Makes the window appear to collapse inward if <paramref name="Roll"/> is also enabled, 
        /// otherwise the window appears to expand outward.
        /// </summary>
        Center = 0x00000010,

        /// <summary>
        /// Uses slide animation. Will override <paramref name="Blend"/> or <paramref name="Roll"/> if they are
        /// also set.
        /// </summary>
        /// <remarks>Note: The <paramref name="Slide"/> animation is supported on Windows 98, 
        /// Windows 2000 and Windows Me.</remarks>
        Slide = 0x00040000,

        /// <summary>
        /// Uses fade-in animation.
        /// </summary>
        Blend = 0x00080000,

        /// <summary>
        /// Uses a 3D roll animation.
        /// </summary>
        Roll = 0x00100000,

        /// <summary>
        /// Uses the animation as set in the system Display settings.
        /// </summary>
        SystemDefault = 0x00200000,
    }
}
