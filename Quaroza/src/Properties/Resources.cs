using System.Drawing;

namespace Quaroza.Properties
{
    /// <summary>
    /// The program's own images, as blank placeholders of the size each place shows them at.
    /// </summary>
    internal static class Resources
    {
        /// <summary>Every form's icon.</summary>
        internal static Bitmap favicon { get { return new Bitmap(16, 16); } }

        /// <summary>The help buttons of the menu bars.</summary>
        internal static Bitmap Question { get { return new Bitmap(16, 16); } }

        /// <summary>The help menu's items.</summary>
        internal static Bitmap QuickStart { get { return new Bitmap(16, 16); } }
        internal static Bitmap EmptyExplorer { get { return new Bitmap(16, 16); } }
        internal static Bitmap MenuIcon { get { return new Bitmap(16, 16); } }

        /// <summary>The splash screen's background, drawn zoomed over its 765 x 307 client area.</summary>
        internal static Bitmap LorraTix_logo16_fancy_dark { get { return new Bitmap(765, 307); } }
    }
}
