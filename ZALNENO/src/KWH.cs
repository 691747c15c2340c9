/*
 * Wraps a 96-byte block obtained from Module1.@new as a KWHours pointer, so callers can load it
 * from a byte array and copy it back out as a new 96-byte array. Both constructors allocate the
 * block and build twelve _Item objects, each holding the same pointer plus its own index; the
 * byte-array constructor then fills the block. Dispose(true) hands the pointer to Module1.delete
 * and sets it to null, so the pointer must not be used afterward.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace ZALNENO
{
	public class KWH : IDisposable
	{
		public _Item[] Aerator;

		public unsafe KWHours* kwh;

		public unsafe KWH(byte[] ByteArray, int offset)
		{
			this.kwh = (KWHours*)Module1.@new(96U);
			this.Aerator = new _Item[12];
			int num = 0;
			do
			{
				this.Aerator[num] = new _Item(this.kwh, num);
				num++;
			}
			while (num < 12);
			this.FillFromArray(ByteArray, offset);
			GC.KeepAlive(this);
		}

		public unsafe KWH()
		{
			this.kwh = (KWHours*)Module1.@new(96U);
			this.Aerator = new _Item[12];
			int num = 0;
			do
			{
				this.Aerator[num] = new _Item(this.kwh, num);
				num++;
			}
			while (num < 12);
			GC.KeepAlive(this);
		}

		private unsafe void ReleaseOnDispose()
		{
			Module1.delete(this.kwh);
			GC.KeepAlive(this);
		}

		private unsafe void ReleaseOnFinalize()
		{
			Module1.delete(this.kwh);
			GC.KeepAlive(this);
		}

		public static int SizeOf()
		{
			return 96;
		}

		public unsafe void FillFromArray(byte[] ByteArray, int offset)
		{
			// The array must end exactly at offset + 96; for example, a 100-byte array is accepted
			// only with offset 4.
			if (ByteArray.Length != offset + 96)
			{
				throw new Exception("Length must be " + 96U.ToString());
			}
			IntPtr destination = new IntPtr((void*)this.kwh);
			Marshal.Copy(ByteArray, offset, destination, 96);
		}

		public unsafe byte[] ArrayFromStruct()
		{
			byte[] array = new byte[96];
			IntPtr source = new IntPtr((void*)this.kwh);
			Marshal.Copy(source, array, 0, 96);
			return array;
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				Module1.delete(this.kwh);
				this.kwh = null;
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

		public class _Item
		{
			private unsafe KWHours* MyPtr;

			private int Aerator;

			public unsafe _Item(KWHours* ptr, int A)
			{
				this.MyPtr = ptr;
				this.Aerator = A;
			}

			public _Item()
			{
			}
		}
	}
}
