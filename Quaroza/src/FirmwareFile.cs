using System;
using System.IO;
using System.Windows.Forms;

namespace UpgradeManager
{
    /// <summary>
    /// Choosing and checking a firmware image for the two firmware screens (Quaroza.UpgradeManager
    /// for 2620 controllers, Quaroza.UpgradeManage2630 for 2630 controllers).
    /// </summary>
    public static class FirmwareFile
    {
        /// <summary>
        /// Asks for a file and returns its bytes, or null when cancelled, unreadable or, if
        /// requiredLength is not 0, of the wrong size.
        /// </summary>
        public static byte[] Choose(IWin32Window owner, string filter, int requiredLength, out string fileName)
        {
            fileName = null;
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = filter;
                if (dialog.ShowDialog(owner) != DialogResult.OK)
                    return null;
                byte[] data;
                try
                {
                    data = File.ReadAllBytes(dialog.FileName);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                    return null;
                }
                if (data.Length == 0 || (requiredLength != 0 && data.Length != requiredLength))
                {
                    MessageBox.Show("Not a firmware file: " + data.Length + " bytes" + (requiredLength != 0 ? ", expected " + requiredLength + "." : "."));
                    return null;
                }
                fileName = Path.GetFileName(dialog.FileName);
                return data;
            }
        }

        /// <summary>The common CRC-32 (reflected polynomial 0xEDB88320, start and final xor all ones).</summary>
        public static uint Crc32(byte[] data)
        {
            uint crc = 0xFFFFFFFF;
            foreach (byte b in data)
            {
                crc ^= b;
                for (int bit = 0; bit < 8; bit++)
                    crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320 : crc >> 1;
            }
            return ~crc;
        }
    }
}
