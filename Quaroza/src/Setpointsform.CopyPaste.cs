/*
 * Declares a nested data holder in the form that groups fixed-size flag and integer arrays and has
 * no behaviour of its own.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace Quaroza
{
    public partial class Setpointsform : DevExpress.XtraEditors.XtraForm
    {
        class CopyPaste
        {
            /// <summary>
            /// Each instance allocates its own arrays. Their lengths are fixed, so an index outside
            /// 0 to 1 here throws IndexOutOfRangeException.
            /// </summary>
            public bool[] PE = new bool[2];
            public int[] Time = new int[4];
            public setpoint SetPoint = new setpoint();
            public class setpoint
            {
                /// <summary>
                /// ON and OFF each hold four entries, the same length as Time.
                /// </summary>
                public int[] ON = new int[4];
                public int[] OFF = new int[4];
            }
        }
    }
}
