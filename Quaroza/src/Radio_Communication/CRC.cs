using System;

namespace Quaroza.Radio_Communication
{
    /// <summary>
    /// Table-driven CRC-16 (polynomial 0x1021, high bit first), started from the seed given to the
    /// constructor: the same checksum as the controller records (ZALNENO.UTLS.ComputeChecksum).
    /// crctable checks a whole buffer; NewStream, WriteStream and CRCstream check bytes as they
    /// arrive.
    /// </summary>
    public class CRC
    {
        private static readonly ushort[] Table = MakeTable();
        private readonly ushort Seed;
        private ushort Stream;

        public CRC(ulong seed)
        {
            Seed = (ushort)seed;
            Stream = Seed;
        }

        private static ushort[] MakeTable()
        {
            ushort[] table = new ushort[256];
            for (int i = 0; i < 256; i++)
            {
                ushort crc = (ushort)(i << 8);
                for (int b = 0; b < 8; b++)
                    crc = (crc & 0x8000) != 0 ? (ushort)((crc << 1) ^ 0x1021) : (ushort)(crc << 1);
                table[i] = crc;
            }
            return table;
        }

        private static ushort Next(ushort crc, byte value)
        {
            return (ushort)((crc << 8) ^ Table[(crc >> 8) ^ value]);
        }

        /// <summary>The CRC of length bytes of data from offset, started from the seed.</summary>
        public ulong crctable(byte[] data, int offset, int length)
        {
            ushort crc = Seed;
            for (int i = offset; i < offset + length; i++)
                crc = Next(crc, data[i]);
            return crc;
        }

        public void NewStream()
        {
            Stream = Seed;
        }

        public void WriteStream(byte value)
        {
            Stream = Next(Stream, value);
        }

        public ulong CRCstream()
        {
            return Stream;
        }
    }
}
