/*
 * Wraps a 16-byte native block of breaker flags: bytes 0–11 back the twelve Aerator entries, 12–13
 * back BuoyTestPump and 14–15 back BuoyCalPump. Each _BRTP view reads and writes four flag bits of
 * its own byte in place. FillFromArray and ArrayFromStruct copy the whole block to and from
 * managed arrays, and IsEqualTo compares two blocks byte by byte. The views hold raw pointers into
 * the block, so they must not be used once Dispose or the finalizer has freed it.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;

namespace ZALNENO{
public unsafe class Breaker : IDisposable
{
	/// <summary>
	/// Views one byte of the block: Low, Mid, High and Sensor are bits 0 to 3, and every setter
	/// leaves bits 4 to 7 as they were.
	/// </summary>
	public class _BRTP
	{
		private unsafe BRTP* MyPtr;

		public unsafe _BRTP(BRTP* ptr)
		{
	    	MyPtr = ptr;
		}

		public _BRTP()
		{
		}

		public unsafe bool Low
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return (*(sbyte *)MyPtr & 1) != 0;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				// Replaces only bit 0 by XOR with the old byte, masking to the bit, then XOR back;
				// e.g. old 0b1010 with value true gives (1 ^ 1010) & 1 = 1, then 1 ^ 1010 =
				// 0b1011.
				BRTP* bits = MyPtr;
				*(sbyte*)bits = (sbyte)(((value ? 1 : 0) ^ *(sbyte*)bits) & 1 ^ *(sbyte*)bits);
			}
		}

		public unsafe bool Mid
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return (byte)((*(sbyte *)MyPtr >> 1) & 1) != 0;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				BRTP* bits = MyPtr;
				*(sbyte*)bits = (sbyte)(((value ? 1 : 0) << 1 ^ *(sbyte*)bits) & 2 ^ *(sbyte*)bits);
			}
		}

		public unsafe bool High
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return (byte)((*(sbyte *)MyPtr >> 2) & 1) != 0;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				BRTP* bits = MyPtr;
				*(sbyte*)bits = (sbyte)(((value ? 1 : 0) << 2 ^ *(sbyte*)bits) & 4 ^ *(sbyte*)bits);
			}
		}

		public unsafe bool Sensor
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return (byte)((*(sbyte *)MyPtr >> 3) & 1) != 0;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				BRTP* bits = MyPtr;
				*(sbyte*)bits = (sbyte)(((value ? 1 : 0) << 3 ^ *(sbyte*)bits) & 8 ^ *(sbyte*)bits);
			}
		}
	}

	public _BRTP[] Aerator;

	public _BRTP[] BuoyTestPump;

	public _BRTP[] BuoyCalPump;

	public unsafe BREAKER *BR;

	public unsafe Breaker(byte[] ByteArray, int offset)
	{
		this.BR = (BREAKER *)Module1.@new(16u);
		this.Aerator = new _BRTP[12];
		this.BuoyTestPump = new _BRTP[2];
		this.BuoyCalPump = new _BRTP[2];
		// Aerator entry b points at byte b of the block, so Aerator[5] edits byte 5.
		byte b = 0;
		do
		{
			this.Aerator[(int)b] = new _BRTP((BRTP*)((byte *)this.BR + b));
			b += 1;
		}
		while (b < 12);
		uint num = 0u;
		do
		{
			// Pump indexes 0 and 1 map to bytes 12–13 for the test pumps and 14–15 for the cal
			// pumps.
			this.BuoyTestPump[(int)num] = new _BRTP((BRTP*)((byte *)this.BR + 12 + num));
			this.BuoyCalPump[(int)num] = new _BRTP((BRTP*)((byte *)this.BR + 14 + num));
			num += 1u;
		}
		while (num < 2u);
		this.FillFromArray(ByteArray, offset);
		// Keeps this object reachable until construction ends, so the finalizer cannot free the
		// block while the pointers above are still being set up.
		GC.KeepAlive(this);
	}

	public unsafe Breaker()
	{
		this.BR = (BREAKER *)Module1.@new(16u);
		this.Aerator = new _BRTP[12];
		this.BuoyTestPump = new _BRTP[2];
		this.BuoyCalPump = new _BRTP[2];
		byte b = 0;
		do
		{
			this.Aerator[(int)b] = new _BRTP((BRTP*)((byte *)this.BR + b));
			b += 1;
		}
		while (b < 12);
		uint num = 0u;
		do
		{
			this.BuoyTestPump[(int)num] = new _BRTP((BRTP*)((byte *)this.BR + 12 + num));
			this.BuoyCalPump[(int)num] = new _BRTP((BRTP*)((byte *)this.BR + 14 + num));
			num += 1u;
		}
		while (num < 2u);
		GC.KeepAlive(this);
	}

	private unsafe void ReleaseOnDispose()
	{
		Module1.delete(this.BR);
		GC.KeepAlive(this);
	}

	private unsafe void ReleaseOnFinalize()
	{
		Module1.delete(this.BR);
		GC.KeepAlive(this);
	}

	public static int SizeOf()
	{
		return 16;
	}

	public unsafe void FillFromArray(byte[] ByteArray, int offset)
	{
		// The array must end exactly where the 16 bytes end: offset 4 needs a length of 20, and a
		// longer array throws too.
		if (ByteArray.Length != offset + 16)
		{
			throw new Exception("Length must be " + 16u.ToString());
		}
		IntPtr destination = new IntPtr((void *)this.BR);
		Marshal.Copy(ByteArray, offset, destination, 16);
	}

	public unsafe byte[] ArrayFromStruct()
	{
		byte[] array = new byte[16];
		IntPtr source = new IntPtr((void *)this.BR);
		Marshal.Copy(source, array, 0, 16);
		return array;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe bool IsEqualTo(Breaker breakers)
	{
		byte *other = (byte *)breakers.BR;
		byte *mine = (byte *)this.BR;
		for (int i = 0; i < 16; i++)
		{
			if (mine[i] != other[i])
			{
				return false;
			}
		}
		return true;
	}

	[HandleProcessCorruptedStateExceptions]
	protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		// Explicit disposal frees the block and nulls BR; Dispose() then suppresses the finalizer,
		// so the finalizer path does not free the block a second time.
		if (disposing)
		{
			Module1.delete(this.BR);
			this.BR = null;
			GC.KeepAlive(this);
		}
		else
		{
			this.ReleaseOnFinalize();
		}
	}

	public void Dispose()
	{
		this.Dispose(true);
		GC.SuppressFinalize(this);
	}

	~Breaker()
	{
		this.Dispose(false);
	}
}
}
