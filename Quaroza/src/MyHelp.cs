using System.IO;
using System.Windows.Forms;

namespace Quaroza
{
    /// <summary>
    /// Where the program's help file lives, for Help.ShowHelp.
    /// </summary>
    public static class MyHelp
    {
        /// <summary>
        /// The compiled help file next to the executable.
        /// </summary>
        public static string Location()
        {
            return Path.Combine(Application.StartupPath, "Quaroza.chm");
        }
    }
}
