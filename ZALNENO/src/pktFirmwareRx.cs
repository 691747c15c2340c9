/*
 * Holds an 8-byte firmware reply in native memory: a 32-bit state at byte 0, read as ACK, NAK or
 * Error, and a 32-bit crc at byte 4. It is filled from a received byte array and read through the
 * properties; Dispose frees the block.
 */
namespace ZALNENO
{
	using System;
	using System.Runtime.ExceptionServices;
	using System.Runtime.InteropServices;

	public class pktFirmwareRx : IDisposable
	{
		/// <summary>
		/// The short names are aliases of 0, 1 and 2, so both name sets compare equal.
		/// </summary>
		public enum FIRMWARE_STATE
		{
			FIRMWARE_STATE_ACK,
			FIRMWARE_STATE_NAK,
			FIRMWARE_STATE_ERR,
			ACK = FIRMWARE_STATE_ACK, NAK = FIRMWARE_STATE_NAK, Error = FIRMWARE_STATE_ERR
		}

		public unsafe firmware_reply_t* rxPacket;

		public unsafe pktFirmwareRx.FIRMWARE_STATE state
		{
			get
			{
				// The int is cast without a range check, so a received 7 yields an enum value with
				// no name.
				return (pktFirmwareRx.FIRMWARE_STATE)(*(int*)this.rxPacket);
			}
			set
			{
				*(int*)this.rxPacket = (int)value;
			}
		}

		public unsafe uint crc
		{
			get
			{
				return (uint)(*(int*)((byte*)this.rxPacket + 4));
			}
			set
			{
				*(int*)((byte*)this.rxPacket + 4) = (int)value;
			}
		}

		public unsafe pktFirmwareRx(byte[] ByteArray, int offset)
		{
			firmware_reply_t* firmware_reply_tPtr = (firmware_reply_t*)Module1.@new(8u);
			this.rxPacket = firmware_reply_tPtr;
			this.FillFromArray(ByteArray, offset);
			GC.KeepAlive(this);
		}

		public unsafe pktFirmwareRx()
		{
			firmware_reply_t* firmware_reply_tPtr = (firmware_reply_t*)Module1.@new(8u);
			this.rxPacket = firmware_reply_tPtr;
			GC.KeepAlive(this);
		}

		private unsafe void ReleaseNative()
		{
			Module1.delete(this.rxPacket);
			this.rxPacket = null;
			GC.KeepAlive(this);
		}

		public static int SizeOf()
		{
			return 8;
		}

		public unsafe void FillFromArray(byte[] ByteArray, int offset)
		{
			// Requires exactly offset + 8 bytes in the array.
			if (ByteArray.Length != checked(offset + 8))
			{
				throw new Exception("Length must be " + 8u);
			}
			firmware_reply_t* firmware_reply_tPtr = this.rxPacket;
			IntPtr intPtr = new IntPtr((void*)firmware_reply_tPtr);
			Marshal.Copy(ByteArray, offset, intPtr, 8);
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// A second Dispose finds the pointer null and returns without freeing again.
			if (this.rxPacket == null)
			{
				return;
			}
			if (disposing)
			{
				Module1.delete(this.rxPacket);
				this.rxPacket = null;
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
