/*
 * Wraps a 192-byte native block of twelve 16-byte maintenance records, one per Aerator entry; each
 * record holds two 32-bit counters followed by six month/year byte pairs. The _Item views read and
 * write fields in place through pointers into the block. FillFromArray and ArrayFromStruct copy
 * the whole block from and to managed arrays, and IsEqualTo compares two blocks byte by byte.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;

namespace ZALNENO{
public unsafe class Maintenance : IDisposable
{
	/// <summary>
	/// Record layout: Life at bytes 0–3, Hours at 4–7, then oil, motor, belt and install month and
	/// year at 8–15, with the month first in each pair.
	/// </summary>
	public class _Item
	{
		private unsafe MAINTENANCE* MyPtr;

		public unsafe _Item(MAINTENANCE* ptr)
		{
	    	MyPtr = ptr;
		}

		public _Item()
		{
		}

		/// <summary>
		/// Stored as a signed int and cast, so the bits are kept unchanged: a stored -1 reads as
		/// 4294967295.
		/// </summary>
		public unsafe uint Life
		{
			get
			{
				return (uint)(*(int*)MyPtr);
			}
			set
			{
				*(int*)MyPtr = (int)value;
			}
		}

		public unsafe uint Hours
		{
			get
			{
				return (uint)(*(int*)((byte *)MyPtr + 4));
			}
			set
			{
				*(int*)((byte *)MyPtr + 4) = (int)value;
			}
		}

		public unsafe byte Oil_month
		{
			get
			{
				return *((byte *)MyPtr + 8);
			}
			set
			{
				*((byte *)MyPtr + 8) = value;
			}
		}

		public unsafe byte Oil_year
		{
			get
			{
				return *((byte *)MyPtr + 9);
			}
			set
			{
				*((byte *)MyPtr + 9) = value;
			}
		}

		public unsafe byte Motor_month
		{
			get
			{
				return *((byte *)MyPtr + 10);
			}
			set
			{
				*((byte *)MyPtr + 10) = value;
			}
		}

		public unsafe byte Motor_year
		{
			get
			{
				return *((byte *)MyPtr + 11);
			}
			set
			{
				*((byte *)MyPtr + 11) = value;
			}
		}

		public unsafe byte Belt_month
		{
			get
			{
				return *((byte *)MyPtr + 12);
			}
			set
			{
				*((byte *)MyPtr + 12) = value;
			}
		}

		public unsafe byte Belt_year
		{
			get
			{
				return *((byte *)MyPtr + 13);
			}
			set
			{
				*((byte *)MyPtr + 13) = value;
			}
		}

		public unsafe byte Install_month
		{
			get
			{
				return *((byte *)MyPtr + 14);
			}
			set
			{
				*((byte *)MyPtr + 14) = value;
			}
		}

		public unsafe byte Install_year
		{
			get
			{
				return *((byte *)MyPtr + 15);
			}
			set
			{
				*((byte *)MyPtr + 15) = value;
			}
		}
	}

	public unsafe MAINTENANCE *MT;

	public _Item[] Aerator;

	public unsafe Maintenance(byte[] ByteArray, int offset)
	{
		this.MT = (MAINTENANCE *)Module1.@new(192u);
		this.Aerator = new _Item[12];
		// num steps by the 16-byte record size while b counts entries, so Aerator[3] points at
		// byte 48 and its Hours field at byte 52; the loop ends after offset 176, giving twelve
		// entries.
		uint num = 0u;
		byte b = 0;
		do
		{
			_Item item = new _Item((MAINTENANCE *)((byte *)this.MT + num));
			this.Aerator[(int)b] = item;
			this.FillFromArray(ByteArray, offset);
			b += 1;
			num += 16u;
		}
		while (num < 192u);
		GC.KeepAlive(this);
	}

	public unsafe Maintenance()
	{
		this.MT = (MAINTENANCE *)Module1.@new(192u);
		this.Aerator = new _Item[12];
		uint num = 0u;
		byte b = 0;
		do
		{
			_Item item = new _Item((MAINTENANCE *)((byte *)this.MT + num));
			this.Aerator[(int)b] = item;
			b += 1;
			num += 16u;
		}
		while (num < 192u);
		GC.KeepAlive(this);
	}

	private unsafe void ReleaseOnDispose()
	{
		Module1.delete(this.MT);
		GC.KeepAlive(this);
	}

	private unsafe void ReleaseOnFinalize()
	{
		Module1.delete(this.MT);
		GC.KeepAlive(this);
	}

	public static int SizeOf()
	{
		return 192;
	}

	public unsafe void FillFromArray(byte[] ByteArray, int offset)
	{
		// Offset plus 192 must equal the array length exactly, so the record data has to be the
		// tail of the array.
		if (ByteArray.Length != offset + 192)
		{
			throw new Exception("Length must be " + 192u.ToString());
		}
		IntPtr destination = new IntPtr((void *)this.MT);
		Marshal.Copy(ByteArray, offset, destination, 192);
	}

	public unsafe byte[] ArrayFromStruct()
	{
		byte[] array = new byte[192];
		IntPtr source = new IntPtr((void *)this.MT);
		Marshal.Copy(source, array, 0, 192);
		return array;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe bool IsEqualTo(Maintenance maintenance)
	{
		byte *other = (byte *)maintenance.MT;
		byte *mine = (byte *)this.MT;
		for (int i = 0; i < 192; i++)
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
		// Disposal checks MT for null before freeing it and then nulls it, so calling Dispose
		// twice frees the block only once.
		if (disposing)
		{
			if (this.MT != null)
			{
				Module1.delete(this.MT);
				this.MT = null;
			}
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

	~Maintenance()
	{
		this.Dispose(false);
	}
}
}
