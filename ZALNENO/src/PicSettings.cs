/*
 * Keeps a 220-byte settings block in unmanaged memory, filled from and copied back to byte arrays.
 * A ushort checksum over its first 216 bytes is stored at offset 216. The byte-array constructors
 * allocate and then fill, and Dispose or the finalizer frees the block.
 */
using System;
using System.Runtime.InteropServices;

namespace ZALNENO
{
    public class PicSettings : IDisposable 
    {
        private unsafe LocalSettings* LS;

        public PicSettings(byte[] ByteArray) : this(ByteArray, 0) { }

        public unsafe PicSettings(byte[] ByteArray, int offset)
        {
            LS = (LocalSettings*)Module1.@new(220);
            FillFromArray(ByteArray, offset);
        }

        public unsafe PicSettings()
        {
            LS = (LocalSettings*)Module1.@new(220);
        }

        ~PicSettings()
        {
            Dispose(false);
        }

        private unsafe void dead()
        {
            Module1.delete(LS);
        }
        
        public static int SizeOf()
        {
            return 220;
        }

        /// <summary>
        /// ByteArray.Length must equal offset+220 exactly, so the block must end the array; a
        /// 300-byte array passes only with offset 80.
        /// </summary>
        public unsafe void FillFromArray(byte[] ByteArray, int offset)
        {
            if (ByteArray.Length != ((int)offset + 220))
            {
                throw (new System.Exception("Length must be " + 220));
            }
            IntPtr ptr = (IntPtr)LS;
            Marshal.Copy(ByteArray, offset, ptr, 220);
        }

        public unsafe byte[] ArrayFromStruct()
        {
            byte[] Out = new byte[220];

            IntPtr ptr = (IntPtr)LS;
            Marshal.Copy(ptr, Out, 0, 220);

            return Out;
        }

        /// <summary>
        /// Bytes 218–219 lie outside both the checksummed range and the stored checksum, so changes
        /// there never affect this result.
        /// </summary>
        public unsafe bool CrcValid()
        {
            return (UTLS.ComputeChecksum((sbyte*)LS, 216) == *(ushort*)((nint)LS + 216));
        }

        public unsafe void SetCRC()
        {
            *(ushort*)((nint)LS + 216) = UTLS.ComputeChecksum((sbyte*)LS, 216);
        }

        public unsafe ushort crc()
        {
            return *(ushort*)((nint)LS + 216);
        }

        public unsafe ushort crc_rev()
        {
            return UTLS.crc16_rev((void*)LS, 216);

        }
        /// <summary>
        /// Explicit disposal frees LS and nulls it, and the finalizer frees it through dead();
        /// Dispose() suppresses finalization afterwards so the block is not freed twice.
        /// </summary>
        protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                Module1.delete(LS);
                LS = null;
            }
            else
            {
                // finalizer
                dead();
            }
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
