using System;
using System.Runtime.InteropServices;

namespace ZALNENO
{
    /// <summary>
    /// The native memory helpers the library calls (C++ operator new and delete in the native
    /// module), as managed code that runs under Mono: every block comes from the process heap.
    /// </summary>
    internal static unsafe class Module1
    {
        public static void* @new(uint size)
        {
            // Zeroed, so records never written (log slots, unset fields) read as zero, not heap leftovers.
            byte* block = (byte*)Marshal.AllocHGlobal((int)size).ToPointer();
            for (uint i = 0; i < size; i++) block[i] = 0;
            return block;
        }
        public static void delete(void* block) { Marshal.FreeHGlobal((IntPtr)block); }
    }
}
