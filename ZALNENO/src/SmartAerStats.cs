/*
 * Holds a 16-byte statistics record copied from a byte array into native memory and exposes it
 * read-only through accessor methods. The first 32-bit word is a set of flags read bit by bit, and
 * signed or unsigned 16-bit values follow at bytes 4, 6, 8, 10 and 14. Construct with an array, or
 * construct empty and call FillFromArray, then read; Dispose frees the block.
 */
namespace ZALNENO
{
	using System;
	using System.Runtime.ExceptionServices;
	using System.Runtime.InteropServices;

	public class SmartAerStats : IDisposable
	{
		public unsafe smart_meta_t* smartStats;

		public unsafe SmartAerStats(byte[] ByteArray, int offset)
		{
			smart_meta_t* smartMetaPtr = (smart_meta_t*)Module1.@new(16u);
			this.smartStats = smartMetaPtr;
			this.FillFromArray(ByteArray, offset);
			GC.KeepAlive(this);
		}

		public unsafe SmartAerStats()
		{
			smart_meta_t* smartMetaPtr = (smart_meta_t*)Module1.@new(16u);
			this.smartStats = smartMetaPtr;
			GC.KeepAlive(this);
		}

		private unsafe void ReleaseNative()
		{
			Module1.delete(this.smartStats);
			GC.KeepAlive(this);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool stat_doFall()
		{
			return (byte)(*(int*)this.smartStats & 1) != 0;
		}

		/// <summary>
		/// Bits follow doFall 0, pressure 1, tempFall 2, radBoost 3, radReduce 4, lowPot 5, not the
		/// order of these methods.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool stat_tempFall()
		{
			return (byte)((uint)(*(int*)this.smartStats) >> 2 & 1) != 0;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool stat_pressure()
		{
			return (byte)((uint)(*(int*)this.smartStats) >> 1 & 1) != 0;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool stat_radBoost()
		{
			return (byte)((uint)(*(int*)this.smartStats) >> 3 & 1) != 0;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool stat_radReduce()
		{
			return (byte)((uint)(*(int*)this.smartStats) >> 4 & 1) != 0;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool stat_lowPot()
		{
			return (byte)((uint)(*(int*)this.smartStats) >> 5 & 1) != 0;
		}

		/// <summary>
		/// The three change values are signed, so stored 0xFFFF reads -1, while data_AerPotential
		/// at byte 10 is unsigned and reads 65535.
		/// </summary>
		public unsafe short data_doChange()
		{
			return *(short*)((byte*)this.smartStats + 4);
		}

		public unsafe short data_tempChange()
		{
			return *(short*)((byte*)this.smartStats + 6);
		}

		public unsafe short data_PressureChange()
		{
			return *(short*)((byte*)this.smartStats + 8);
		}

		public unsafe ushort data_AerPotential()
		{
			return *(ushort*)((byte*)this.smartStats + 10);
		}

		/// <summary>
		/// Reads bytes 14–15; no accessor reads bytes 12–13.
		/// </summary>
		public unsafe short totalOffset()
		{
			return *(short*)((byte*)this.smartStats + 14);
		}

		public static int SizeOf()
		{
			return 16;
		}

		public unsafe void FillFromArray(byte[] ByteArray, int offset)
		{
			// Needs exactly offset + 16 bytes, so offset 4 requires a 20-byte array.
			if (ByteArray.Length != checked(offset + 16))
			{
				throw new Exception("Length must be " + 16u);
			}
			smart_meta_t* smartMetaPtr = this.smartStats;
			IntPtr intPtr = new IntPtr((void*)smartMetaPtr);
			Marshal.Copy(ByteArray, offset, intPtr, 16);
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				Module1.delete(this.smartStats);
				this.smartStats = null;
				GC.KeepAlive(this);
				return;
			}
			this.ReleaseNative();
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
