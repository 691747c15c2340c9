/*
 * Wraps a 54-byte status block from Module1.@new and decodes fields from it by byte offset,
 * alongside four per-index indicator colors kept in managed memory that start as Gray.
 * FillFromArray copies whatever follows offset into the block, ArrayFromStruct copies all 54 bytes
 * back out, and the properties read the block directly, so they reflect the most recent fill.
 * Dispose(true) passes the pointer to Module1.delete and nulls it, after which the readers must
 * not be called.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace ZALNENO
{
	public class R93Status : IDisposable
	{
		private Enum[] buttonColor;

		public unsafe _NorvizoStatus* Status;

		public unsafe R93Status(byte[] ByteArray, int offset)
		{
			this.buttonColor = new Enum[4];
			int num = 0;
			do
			{
				this.buttonColor[num] = UTLS.IndicatorColors.Gray;
				num++;
			}
			while (num < 4);
			this.Status = (_NorvizoStatus*)Module1.@new(54u);
			this.FillFromArray(ByteArray, offset);
			GC.KeepAlive(this);
		}

		public unsafe R93Status()
		{
			this.buttonColor = new Enum[4];
			int num = 0;
			do
			{
				this.buttonColor[num] = UTLS.IndicatorColors.Gray;
				num++;
			}
			while (num < 4);
			this.Status = (_NorvizoStatus*)Module1.@new(54u);
			GC.KeepAlive(this);
		}

		private unsafe void ReleaseOnDispose()
		{
			Module1.delete(this.Status);
			GC.KeepAlive(this);
		}

		private unsafe void ReleaseOnFinalize()
		{
			Module1.delete(this.Status);
			GC.KeepAlive(this);
		}

		public static int SizeOf()
		{
			return 54;
		}

		public unsafe void FillFromArray(byte[] ByteArray, int offset)
		{
			// Accepts at most 54 bytes after offset and copies ByteArray.Length - offset bytes;
			// with a 60-byte array and offset 10 it copies 50 bytes, leaving the last 4 bytes of
			// the block unchanged.
			if (ByteArray.Length > offset + 54)
			{
				throw new Exception("Length must be <= " + 54U.ToString());
			}
			IntPtr destination = new IntPtr((void*)this.Status);
			Marshal.Copy(ByteArray, offset, destination, ByteArray.Length - offset);
		}

		public unsafe byte[] ArrayFromStruct()
		{
			byte[] array = new byte[54];
			IntPtr source = new IntPtr((void*)this.Status);
			Marshal.Copy(source, array, 0, 54);
			return array;
		}

		public void ButtonColor(int Aerator, UTLS.IndicatorColors color)
		{
			this.buttonColor[Aerator] = color;
		}

		public Enum ButtonColor(int Aerator)
		{
			return this.buttonColor[Aerator];
		}

		public unsafe R93Status.ESTATE ErrorStatus
		{
			get
			{
				// The upper four bits of byte 0 give the state; a byte of 0x35 yields 3, which is
				// E3.
				return (R93Status.ESTATE)(*(byte*)this.Status >> 4);
			}
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool get_Relay(int value)
		{
			bool result;
			// Indexes 0 to 2 map to bits 0 to 2 of byte 1, index 3 maps to bit 5, and any other
			// index reads false.
			switch (value)
			{
			case 0:
				result = ((byte)(*((byte*)this.Status + 1) & 1) != 0);
				break;
			case 1:
				result = ((byte)(*((byte*)this.Status + 1) >> 1 & 1) != 0);
				break;
			case 2:
				result = ((byte)(*((byte*)this.Status + 1) >> 2 & 1) != 0);
				break;
			case 3:
				result = ((byte)(*((byte*)this.Status + 1) >> 5 & 1) != 0);
				break;
			default:
				result = false;
				break;
			}
			return result;
		}

		public unsafe int DO
		{
			get
			{
				byte* value = (byte*)this.Status + 2;
				// Bytes 2 and 3 are read high byte first; 0x01 then 0x2C gives 300.
				return (int)((ushort)((ushort)(*value << 8) + *(value + 1)));
			}
		}

		public unsafe int Temp
		{
			get
			{
				byte* value = (byte*)this.Status + 4;
				return (int)((ushort)((ushort)(*value << 8) + *(value + 1)));
			}
		}

		public unsafe int TestPump
		{
			get
			{
				return (int)(*((byte*)this.Status + 6));
			}
		}

		public unsafe int CalPump
		{
			get
			{
				return (int)(*((byte*)this.Status + 7));
			}
		}

		private unsafe int EndianSwap(byte* Value)
		{
			return (int)(ushort)((ushort)(*Value << 8) + *(Value + 1));
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				Module1.delete(this.Status);
				this.Status = null;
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

		public enum ESTATE
		{
			None,
			E1,
			E2,
			E3,
			E4,
			UOV,
			C1,
			C2,
			C3,
			ERSP,
			ERCP,
			DigitalInputError,
			CABL
		}
	}
}
