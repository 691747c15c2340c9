using System.Drawing;
using System.Drawing.Drawing2D;

namespace Quaroza
{
    /// <summary>
    /// Corners of a rounded rectangle that get a curve. Flags, so corners can be combined.
    /// </summary>
    [System.Flags]
    public enum CornerCurveMode
    {
        None = 0,
        TopLeft = 1,
        TopRight = 2,
        BottomLeft = 4,
        BottomRight = 8,
        All = TopLeft | TopRight | BottomLeft | BottomRight
    }

    /// <summary>
    /// Builds rounded-rectangle outlines for the charts' legends and tool tips and for
    /// CustomPondPanel.
    /// </summary>
    public static class RoundRect
    {
        /// <summary>
        /// Returns a closed path around rect whose corners are arcs of the given radius. A corner
        /// not in corners gets a 1 px arc, so the outline still joins as a near-square corner. A
        /// radius of 0 or less gives a plain rectangle.
        /// </summary>
        public static GraphicsPath Create(Rectangle rect, int radius, CornerCurveMode corners = CornerCurveMode.All)
        {
            GraphicsPath path = new GraphicsPath();
            if (radius <= 0 || corners == CornerCurveMode.None)
            {
                path.AddRectangle(rect);
                return path;
            }
            int d = radius * 2;
            int size;
            // Arcs are added clockwise from the top-right so that CloseFigure joins them into one
            // outline.
            size = (corners & CornerCurveMode.TopRight) != 0 ? d : 1;
            path.AddArc(rect.Right - size, rect.Top, size, size, 270f, 90f);
            size = (corners & CornerCurveMode.BottomRight) != 0 ? d : 1;
            path.AddArc(rect.Right - size, rect.Bottom - size, size, size, 0f, 90f);
            size = (corners & CornerCurveMode.BottomLeft) != 0 ? d : 1;
            path.AddArc(rect.Left, rect.Bottom - size, size, size, 90f, 90f);
            size = (corners & CornerCurveMode.TopLeft) != 0 ? d : 1;
            path.AddArc(rect.Left, rect.Top, size, size, 180f, 90f);
            path.CloseFigure();
            return path;
        }
    }
}
