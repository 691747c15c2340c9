/*
 * Builds a 208-byte firmware command in native memory for sending, and can also load one from
 * bytes. The first 32-bit word packs cmd (bits 0–3), index (bits 4–30) and last (bit 31); byte 4
 * holds crc32 or length, bytes 8–199 carry up to 192 data bytes, sessionID sits at 200 and a
 * checksum of bytes 0–203 sits at 204. A sender sets fields and data, calls SetCRC last, then
 * takes the bytes from ArrayFromStruct.
 */
namespace ZALNENO
{
	using System;
	using System.Runtime.ExceptionServices;
	using System.Runtime.InteropServices;

	public class pktFirmwareTx : IDisposable
	{
		/// <summary>
		/// Program is an alias of FIRMWARE_WRITE (1), while FIRMWARE_PROGRAM (4) is aliased by
		/// UpgradeFirmware.
		/// </summary>
		public enum FIRMWARE_CMD
		{
			FIRMWARE_OPEN,
			FIRMWARE_WRITE,
			FIRMWARE_VALIDATE,
			FIRMWARE_CRC,
			FIRMWARE_PROGRAM,
			Open = FIRMWARE_OPEN, Program = FIRMWARE_WRITE, Validate = FIRMWARE_VALIDATE, CheckCRC = FIRMWARE_CRC,
			UpgradeFirmware = FIRMWARE_PROGRAM
		}

		public unsafe firmware_cmd_t* txPacket;

		public unsafe pktFirmwareTx.FIRMWARE_CMD cmd
		{
			get
			{
				return (pktFirmwareTx.FIRMWARE_CMD)(unchecked(*(int*)this.txPacket) & 15);
			}
			set
			{
				// Keeps bits 4–31 and replaces bits 0–3 with the low 4 bits of value, so 17 stores
				// 1.
				int num = unchecked(*(int*)this.txPacket);
				*(int*)this.txPacket = num ^ (num ^ (int)value) & 15;
			}
		}

		public unsafe uint index
		{
			get
			{
				// A 27-bit field; the setter drops higher bits, and index 5 puts 5 << 4 = 80 into
				// the word.
				return (uint)(unchecked((uint)(*(int*)this.txPacket) >> 4) & 134217727u);
			}
			set
			{
				int num = unchecked(*(int*)this.txPacket);
				*(int*)this.txPacket = unchecked(num ^ ((int)value << 4 ^ num) & 2147483632);
			}
		}

		public unsafe uint last
		{
			get
			{
				return unchecked((uint)(*(int*)this.txPacket) >> 31);
			}
			set
			{
				// Only bit 0 of value is meaningful, as shifting by 31 discards the rest.
				int num = unchecked(*(int*)this.txPacket);
				*(int*)this.txPacket = unchecked(num & 2147483647 | (int)value << 31);
			}
		}

		public unsafe uint crc32
		{
			get
			{
				return unchecked((uint)(*(int*)((byte*)this.txPacket + 4)));
			}
			set
			{
				*(int*)((byte*)this.txPacket + 4) = unchecked((int)value);
			}
		}

		public unsafe uint length
		{
			get
			{
				// Shares its four bytes with crc32, so setting one overwrites the other.
				return unchecked((uint)(*(int*)((byte*)this.txPacket + 4)));
			}
			set
			{
				*(int*)((byte*)this.txPacket + 4) = unchecked((int)value);
			}
		}

		public unsafe uint openFileCRC
		{
			get
			{
				// Byte 8 is also the first data byte, so SetData overwrites openFileCRC and the
				// reverse.
				return unchecked((uint)(*(int*)((byte*)this.txPacket + 8)));
			}
			set
			{
				*(int*)((byte*)this.txPacket + 8) = unchecked((int)value);
			}
		}

		public unsafe uint sessionID
		{
			get
			{
				return unchecked((uint)(*(int*)((byte*)this.txPacket + 200)));
			}
			set
			{
				*(int*)((byte*)this.txPacket + 200) = unchecked((int)value);
			}
		}

		/// <summary>
		/// A zeroed command, to be filled field by field and sealed with SetCRC.
		/// </summary>
		public pktFirmwareTx() : this(new byte[208], 0) { }
		public unsafe pktFirmwareTx(byte[] ByteArray, int offset)
		{
			firmware_cmd_t* firmwareCmdPtr = (firmware_cmd_t*)Module1.@new(208u);
			this.txPacket = firmwareCmdPtr;
			this.FillFromArray(ByteArray, offset);
			GC.KeepAlive(this);
		}

		private unsafe void ReleaseNative()
		{
			Module1.delete(this.txPacket);
			this.txPacket = null;
			GC.KeepAlive(this);
		}

		public static int SizeOf()
		{
			return 208;
		}

		public unsafe void FillFromArray(byte[] ByteArray, int offset)
		{
			if (ByteArray.Length != checked(offset + 208))
			{
				throw new Exception("Length must be " + 208u);
			}
			firmware_cmd_t* firmwareCmdPtr = this.txPacket;
			IntPtr intPtr = new IntPtr((void*)firmwareCmdPtr);
			Marshal.Copy(ByteArray, offset, intPtr, 208);
		}

		public unsafe void SetData(byte[] ByteArray)
		{
			// Up to 192 bytes fit between byte 8 and sessionID at 200; a shorter array leaves the
			// rest of the data area as it was, and an empty one copies nothing.
			if (ByteArray.Length > 192)
			{
				throw new Exception("Length must be <= 192");
			}
			firmware_cmd_t* firmwareCmdPtr = this.txPacket;
			IntPtr intPtr = new IntPtr((void*)((byte*)firmwareCmdPtr + 8));
			Marshal.Copy(ByteArray, 0, intPtr, ByteArray.Length);
		}

		public unsafe byte[] ArrayFromStruct()
		{
            byte[] array = new byte[208];

			firmware_cmd_t* firmwareCmdPtr = this.txPacket;
			IntPtr intPtr = new IntPtr((void*)firmwareCmdPtr);
			Marshal.Copy(intPtr, array, 0, 208);
			return array;
		}

		/// <summary>
		/// Stores the checksum of bytes 0 to 203 at 204, the value CrcValid checks.
		/// </summary>
		public unsafe void SetCRC()
		{
			*(int*)((byte*)this.txPacket + 204) = UTLS.ComputeChecksum((sbyte*)this.txPacket, 204);
		}
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool CrcValid()
		{
			// Any change to fields or data after SetCRC makes this false until SetCRC runs again.
			return UTLS.ComputeChecksum((sbyte*)this.txPacket, 204) == *(int*)((byte*)this.txPacket + 204);
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// Already disposed: returning here keeps repeated calls from freeing twice.
			if (this.txPacket == null)
			{
				return;
			}
			if (disposing)
			{
				Module1.delete(this.txPacket);
				this.txPacket = null;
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
