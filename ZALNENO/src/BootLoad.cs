/*
 * Holds a fixed 467732-byte file in unmanaged memory and slices it into command buffers.
 * Set_IV_Command takes the first 20 bytes, StartPageBuild and StartChainedPageBuild take a page's
 * 80-byte header, and BuildFlash takes one 256-byte frame of that page. The offsets imply 20
 * leading bytes followed by 112 pages of 4176 bytes, each made of an 80-byte header plus 16 frames
 * of 256.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;

namespace ZALNENO
{
    public class BootLoad : IDisposable
    {
        private unsafe _File* EncryptedFile;
        /// <summary>
        /// Set true only after the byte-array constructor's fill succeeds; calling FillFromArray
        /// directly does not change it.
        /// </summary>
        bool IsReady;
        public unsafe BootLoad(byte[] ByteArray)
        {
            IsReady = false;
            EncryptedFile = (_File*)Module1.@new((uint)BootLoad.Size_Of_File());
            FillFromArray(ByteArray);
            IsReady = true;
        }

        public unsafe BootLoad()
        {
            EncryptedFile = (_File*)Module1.@new((uint)BootLoad.Size_Of_File());
            IsReady = false;
        }

        ~BootLoad()
        {
            Dispose(false);
        }

        private unsafe void Dead()
        {
            Module1.delete(EncryptedFile);
        }

        public static int Size_Of_File()
        {
            return 467732;
        }

        public bool FileIsLoaded()
        {
            return IsReady;
        }

        public unsafe void FillFromArray(byte[] ByteArray)
        {
            if (ByteArray.Length != BootLoad.Size_Of_File())
            {
                throw (new System.Exception("Length must be " + BootLoad.Size_Of_File()));
            }
            IntPtr ptr = (IntPtr)EncryptedFile;
            Marshal.Copy(ByteArray, 0, ptr, BootLoad.Size_Of_File());
        }

        /// <summary>
        /// Puts the 8-byte tag first, then 80 bytes from offset Page*4176+20, so Page 1 reads bytes
        /// 4196–4275. Page must be 0–111 for the read to stay inside the buffer.
        /// </summary>
        public unsafe byte[] StartPageBuild(int Page)
        {
           byte[] ByteArray = new byte[88];
           Encoding.UTF8.GetBytes("BootF--\r").CopyTo(ByteArray, 0);

           IntPtr dataPtr = (IntPtr)(Page * 4176 + (nint)EncryptedFile + 20);
           Marshal.Copy(dataPtr, ByteArray, 8, 80);

            return ByteArray;
        }

        /// <summary>
        /// Same layout and range as StartPageBuild, differing only in the tag.
        /// </summary>
        public unsafe byte[] StartChainedPageBuild(int Page)
        {
            byte[] ByteArray = new byte[88];
            Encoding.UTF8.GetBytes("BootFL-\r").CopyTo(ByteArray, 0);

            IntPtr dataPtr = (IntPtr)(Page * 4176 + (nint)EncryptedFile + 20);
            Marshal.Copy(dataPtr, ByteArray, 8, 80);

            return ByteArray;
        }

        /// <summary>
        /// Reads from Page*4176+100+Frame*256, which is past the page's 80-byte header; Page 2,
        /// Frame 3 starts at 8352+100+768 = 9220. Frame must be 0–15 to stay within the page.
        /// </summary>
        public unsafe byte[] BuildFlash(int Page, int Frame)
        {
            byte[] ByteArray = new byte[256];
            IntPtr dataPtr = (IntPtr)(Frame * 256 + ((nint)EncryptedFile + Page * 4176) + 100);
            Marshal.Copy(dataPtr, ByteArray, 0, 256);

            return ByteArray;
        }

        /// <summary>
        /// The 28-byte result is the tag plus the 20 bytes that precede page 0.
        /// </summary>
        public unsafe byte[] Set_IV_Command()
        {
            byte[] ByteArray = new byte[28];
            Encoding.UTF8.GetBytes("BootI--\r").CopyTo(ByteArray, 0);

            IntPtr dataPtr = (IntPtr)EncryptedFile;
            Marshal.Copy(dataPtr, ByteArray, 8, 20);
            return ByteArray;
        }

        protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                Module1.delete(EncryptedFile);
                EncryptedFile = null;
            }
            else
            {
                // finalizer
                Dead();
            }
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }


    }
}
