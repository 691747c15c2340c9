/*
 * Holds a 32-byte native block read as two 16-byte records, DO[0] at byte 0 and DO[1] at byte 16,
 * each exposing eight read-only 16-bit fields. FillFromArray replaces the whole block from a
 * managed array and ArrayFromStruct copies it back out. The _DO views point into the block and are
 * only valid until it is freed.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;

namespace ZALNENO{
public unsafe class DOInfo : IDisposable
{
	/// <summary>
	/// Fields sit at even offsets 0 to 14 of the record; BuoyState casts the value at offset 14 to
	/// Status.BuoyStates, so any 16-bit value passes through the cast.
	/// </summary>
	public class _DO
	{
		private unsafe DOStruct* MyPtr;

		public unsafe _DO(DOStruct* ptr)
		{
	    	MyPtr = ptr;
		}

		public _DO()
		{
		}

		public unsafe ushort DiO
		{
			get
			{
				return *(ushort *)MyPtr;
			}
		}

		public unsafe ushort WT
		{
			get
			{
				return (ushort)(*(short*)((byte *)MyPtr + 2));
			}
		}

		public unsafe ushort CAMV
		{
			get
			{
				return *(ushort *)((byte *)MyPtr + 4);
			}
		}

		public unsafe ushort LastMV
		{
			get
			{
				return *(ushort *)((byte *)MyPtr + 6);
			}
		}

		public unsafe ushort CalcSolu
		{
			get
			{
				return *(ushort *)((byte *)MyPtr + 8);
			}
		}

		public unsafe ushort CAWT
		{
			get
			{
				return *(ushort *)((byte *)MyPtr + 10);
			}
		}

		public unsafe ushort CO2
		{
			get
			{
				return *(ushort *)((byte *)MyPtr + 12);
			}
		}

		public unsafe Status.BuoyStates BuoyState
		{
			get
			{
				return (Status.BuoyStates)(*(ushort *)((byte *)MyPtr + 14));
			}
		}
	}

	public unsafe DOStruct* DOS;

	public _DO[] DO;

	public unsafe DOInfo()
	{
		void* value = Module1.@new(32u);
		this.DOS = (DOStruct*)value;
		this.DO = new _DO[2];
		_DO first = new _DO((DOStruct*)value);
		this.DO[0] = first;
		this.DO[1] = new _DO((DOStruct*)((byte *)this.DOS + 16));
		GC.KeepAlive(this);
	}

	private unsafe void ReleaseOnDispose()
	{
		Module1.delete(this.DOS);
		GC.KeepAlive(this);
	}

	private unsafe void ReleaseOnFinalize()
	{
		Module1.delete(this.DOS);
		GC.KeepAlive(this);
	}

	public unsafe void FillFromArray(byte[] ByteArray)
	{
		// Takes no offset: the array must be exactly 32 bytes, and it is copied from its first
		// element.
		if (ByteArray.Length != 32)
		{
			throw new Exception("Length must be " + 32u.ToString());
		}
		IntPtr destination = new IntPtr((void *)this.DOS);
		Marshal.Copy(ByteArray, 0, destination, ByteArray.Length);
	}

	public unsafe byte[] ArrayFromStruct()
	{
		byte[] array = new byte[32];
		IntPtr source = new IntPtr((void *)this.DOS);
		Marshal.Copy(source, array, 0, 32);
		return array;
	}

	[HandleProcessCorruptedStateExceptions]
	protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		// Both paths free the block and then null DOS, so a second Dispose, or a finalizer running
		// after disposal, returns here without freeing again.
		if (this.DOS == null)
		{
			return;
		}
		if (disposing)
		{
			Module1.delete(this.DOS);
			GC.KeepAlive(this);
		}
		else
		{
			this.ReleaseOnFinalize();
		}
		this.DOS = null;
	}

	public void Dispose()
	{
		this.Dispose(true);
		GC.SuppressFinalize(this);
	}

	~DOInfo()
	{
		this.Dispose(false);
	}
}
}
