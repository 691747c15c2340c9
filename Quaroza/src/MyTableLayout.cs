using System.Windows.Forms;

namespace Quaroza
{
    /// <summary>
    /// The pond screen's layout table: a TableLayoutPanel that paints double-buffered so the
    /// indicator tiles do not flicker while the window is resized.
    /// </summary>
    public class MyTableLayout : TableLayoutPanel
    {
        public MyTableLayout()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
        }
    }
}
