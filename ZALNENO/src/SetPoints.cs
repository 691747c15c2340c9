/*
 * Wraps one 176-byte settings block held in native memory and gives typed access to its bytes and
 * bit fields through small wrapper objects, each of which keeps a pointer into that block. The
 * constructors allocate the block and build the wrappers at fixed offsets: timer periods at 4,
 * twelve 12-byte aerator records from 12 to 155, backup bytes at 156, set-down bytes at 159,
 * tractor set points at 162, dampening bytes at 168 and the checksum at 172. A constructor given
 * an array then copies it in. Callers change fields, call SetCRC, then read All or ArrayFromStruct
 * to get the bytes back.
 */
namespace ZALNENO
{
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.ExceptionServices;
	using System.Runtime.InteropServices;

	public class SetPoints : IDisposable
	{
		/// <summary>
		/// Views one 16-bit word: bits 0–14 are Time (0 to 32767) and bit 15 is Enabled, and each
		/// setter rewrites only its own bits. Word 0x8005 reads Time 5 and Enabled true; setting
		/// Time to 40000 stores 40000 &amp; 32767 = 7232 and keeps bit 15.
		/// </summary>
		public class _TP
		{
			private unsafe TP* TmPr;

			public unsafe int Time
			{
				get
				{
					return *(ushort*)this.TmPr & 32767;
				}
				set
				{
					TP* tmPr = this.TmPr;
					*(short*)tmPr = unchecked((short)((*(ushort*)tmPr ^ value) & 32767 ^ *(ushort*)tmPr));
				}
			}

			public unsafe bool Enabled
			{
				[return: MarshalAs(UnmanagedType.U1)]
				get
				{
					return ((byte)(*(ushort*)this.TmPr >> 15) & 1) != 0;
				}
				[param: MarshalAs(UnmanagedType.U1)]
				set
				{
					TP* tmPr = this.TmPr;
					*(short*)tmPr = unchecked((short)(*(ushort*)tmPr & 32767 | (value ? 1 : 0) << 15));
				}
			}

			public unsafe _TP(TP* ptr)
			{
				this.TmPr = ptr;
			}

			public _TP()
			{
			}
		}

		/// <summary>
		/// Views one byte: bits 0–6 are MaxRise (0 to 127) and bit 7 is Enabled; setting MaxRise to
		/// 130 keeps only 130 &amp; 127 = 2.
		/// </summary>
		public class _DAMPEN
		{
			private unsafe DAMPEN* DaPr;

			public unsafe int MaxRise
			{
				get
				{
					return *(byte*)this.DaPr & 127;
				}
				set
				{
					DAMPEN* daPr = this.DaPr;
					*(sbyte*)daPr = unchecked((sbyte)((*(byte*)daPr ^ value) & 127 ^ *(byte*)daPr));
				}
			}

			public unsafe bool Enabled
			{
				[return: MarshalAs(UnmanagedType.U1)]
				get
				{
					return *(byte*)this.DaPr >> 7 != 0;
				}
				[param: MarshalAs(UnmanagedType.U1)]
				set
				{
					DAMPEN* daPr = this.DaPr;
					*(sbyte*)daPr = unchecked((sbyte)(*(byte*)daPr & 127 | (value ? 1 : 0) << 7));
				}
			}

			public unsafe _DAMPEN(DAMPEN* ptr)
			{
				this.DaPr = ptr;
			}

			public _DAMPEN()
			{
			}
		}

		/// <summary>
		/// Views two consecutive bytes, ON at the pointer and OFF one byte after. Getters read them
		/// unsigned (0 to 255) and setters keep the low 8 bits, so setting 300 reads back 44 and
		/// setting -1 reads back 255.
		/// </summary>
		public class _SetPoint
		{
			private unsafe SETPOINT* SP;

			public unsafe int ON
			{
				get
				{
					return *(byte*)this.SP;
				}
				set
				{
					*(sbyte*)this.SP = unchecked((sbyte)value);
				}
			}

			public unsafe int OFF
			{
				get
				{
					return *((byte*)this.SP + 1);
				}
				set
				{
					*(sbyte*)((byte*)this.SP + 1) = unchecked((sbyte)value);
				}
			}

			public unsafe _SetPoint(SETPOINT* ptr)
			{
				this.SP = ptr;
			}

			public _SetPoint()
			{
			}
		}

		/// <summary>
		/// Views one 12-byte aerator record: four ON/OFF pairs in bytes 0–7 and a 32-bit flags word
		/// at byte 8 that the other properties edit in place. AeratorName lives only in managed
		/// memory, so it is not part of the bytes that All returns.
		/// </summary>
		public class _Aerator
		{
			private unsafe PERIOD* AR;

			private string name;

			public SetPoints._SetPoint[] Period;

			public string AeratorName
			{
				get
				{
					return this.name;
				}
				set
				{
					this.name = value;
				}
			}

			public unsafe bool Buoy1
			{
				[return: MarshalAs(UnmanagedType.U1)]
				get
				{
					return (byte)(*(int*)((byte*)this.AR + 8) & 1) != 0;
				}
				[param: MarshalAs(UnmanagedType.U1)]
				set
				{
					// Bits 0–3 act as one choice: setting true clears the other three and sets bit
					// 0, while setting false clears all four, not just this one.
					int* flags = (int*)((byte*)this.AR + 8);
					if (value)
					{
						*flags = *flags & -15 | 1;
					}
					else
					{
						*flags = *flags & -16;
					}
				}
			}

			public unsafe bool Buoy2
			{
				[return: MarshalAs(UnmanagedType.U1)]
				get
				{
					return (byte)((uint)(*(int*)((byte*)this.AR + 8)) >> 1 & 1) != 0;
				}
				[param: MarshalAs(UnmanagedType.U1)]
				set
				{
					// Same rule as Buoy1: true leaves only bit 1 of bits 0–3 set, and false clears
					// all four.
					int* flags = (int*)((byte*)this.AR + 8);
					if (value)
					{
						*flags = *flags & -14 | 2;
					}
					else
					{
						*flags = *flags & -16;
					}
				}
			}

			public unsafe bool Buoy2Circulate
			{
				[return: MarshalAs(UnmanagedType.U1)]
				get
				{
					return (byte)((uint)(*(int*)((byte*)this.AR + 8)) >> 2 & 1) != 0;
				}
				[param: MarshalAs(UnmanagedType.U1)]
				set
				{
					int* flags = (int*)((byte*)this.AR + 8);
					if (value)
					{
						*flags = *flags & -12 | 4;
					}
					else
					{
						*flags = *flags & -16;
					}
				}
			}

			public unsafe bool Remote
			{
				[return: MarshalAs(UnmanagedType.U1)]
				get
				{
					return (byte)((uint)(*(int*)((byte*)this.AR + 8)) >> 3 & 1) != 0;
				}
				[param: MarshalAs(UnmanagedType.U1)]
				set
				{
					int* flags = (int*)((byte*)this.AR + 8);
					if (value)
					{
						*flags = *flags & -8 | 8;
					}
					else
					{
						*flags = *flags & -16;
					}
				}
			}

			public unsafe bool NoneAttached
			{
				[return: MarshalAs(UnmanagedType.U1)]
				get
				{
					// True when none of bits 0–3 (both buoys, circulate, remote) is set.
					return (*(int*)((byte*)this.AR + 8) & 15) == 0;
				}
			}

			public unsafe bool CheckAttached
			{
				[return: MarshalAs(UnmanagedType.U1)]
				get
				{
					// Looks only at bits 0–2, so a record with just Remote set reads false here
					// but also false in NoneAttached.
					return (*(int*)((byte*)this.AR + 8) & 7) != 0;
				}
			}

			public unsafe bool Emergency
			{
				[return: MarshalAs(UnmanagedType.U1)]
				get
				{
					return (byte)((uint)(*(int*)((byte*)this.AR + 8)) >> 31) != 0;
				}
				[param: MarshalAs(UnmanagedType.U1)]
				set
				{
					int* flags = (int*)((byte*)this.AR + 8);
					if (value)
					{
						*flags = *flags | int.MinValue;
					}
					else
					{
						*flags = *flags & int.MaxValue;
					}
				}
			}

			public unsafe bool Generator
			{
				[return: MarshalAs(UnmanagedType.U1)]
				get
				{
					return (byte)((uint)(*(int*)((byte*)this.AR + 8)) >> 30 & 1) != 0;
				}
				[param: MarshalAs(UnmanagedType.U1)]
				set
				{
					int* flags = (int*)((byte*)this.AR + 8);
					if (value)
					{
						*flags = *flags | 1073741824;
					}
					else
					{
						*flags = *flags & -1073741825;
					}
				}
			}

			/// <summary>
			/// Held as a count of 15-unit steps in bits 16–19 of the flags word; the getter reads
			/// those bits as the low nibble of the ushort at byte 10, which matches on a
			/// little-endian host. Setting 50 stores 3 and reads back 45, and 240 wraps to 0 in the
			/// 4 bits.
			/// </summary>
			public unsafe int MinRunTime
			{
				get
				{
					return (*(ushort*)((byte*)this.AR + 10) & 15) * 15;
				}
				set
				{
					int* flags = (int*)((byte*)this.AR + 8);
					*flags = *flags ^ (value / 15 << 16 ^ *flags) & 983040;
				}
			}

			public unsafe int Remote_Link
			{
				get
				{
					return (int)((uint)(*(int*)((byte*)this.AR + 8)) >> 25 & 15);
				}
				set
				{
					int* flags = (int*)((byte*)this.AR + 8);
					// Bits 25–28, clamped: above 6 clears bits 25 and 28 and sets 26 and 27,
					// storing 0110 = 6; negative stores 0; 0 to 6 go in as given.
					if (value > 6)
					{
						*flags = *flags & -301989889 | 201326592;
					}
					else if (value < 0)
					{
						*flags = *flags & -503316481;
					}
					else
					{
						*flags = *flags ^ (value << 25 ^ *flags) & 503316480;
					}
				}
			}

			public unsafe int AlternateLink
			{
				get
				{
					return (int)((uint)(*(int*)((byte*)this.AR + 8)) >> 20 & 15);
				}
				set
				{
					int* flags = (int*)((byte*)this.AR + 8);
					// Bits 20–23, clamped the same way to 0..12: above 12 clears bits 20–21 and
					// sets 22–23 (1100 = 12), and negative clears all four.
					if (value > 12)
					{
						*flags = *flags & -3145729 | 12582912;
					}
					else if (value < 0)
					{
						*flags = *flags & -15728641;
					}
					else
					{
						*flags = *flags ^ (value << 20 ^ *flags) & 15728640;
					}
				}
			}

			/// <summary>
			/// The four period set points sit at bytes 0, 2, 4 and 6 of the record, so writes
			/// through Period land directly in the settings block.
			/// </summary>
			public unsafe _Aerator(PERIOD* ptr)
			{
				this.AR = ptr;
				this.Period = new SetPoints._SetPoint[4];
				for (int i = 0; i < 4; i++)
				{
					this.Period[i] = new SetPoints._SetPoint((SETPOINT*)((byte*)this.AR + i * 2));
				}
				this.name = "";
			}

			public _Aerator()
			{
			}
		}

		/// <summary>
		/// Owned by this object; every wrapper points into it, so none may be used after Dispose.
		/// </summary>
		public unsafe SETPOINTSETTINGS* MySetPoints;

		public SetPoints._Aerator[] Aerator;

		public SetPoints._SetPoint[] Tractor;

		public SetPoints._TP[] Period;

		public SetPoints._DAMPEN[] Dampen;

		public object ThreadLock;

		/// <summary>
		/// Pos is added straight to the offset, so callers keep it in 0..2 to stay within the
		/// backup bytes 156–158.
		/// </summary>
		public unsafe int get_TractorAeratorBackup(int Pos)
		{
			return *((byte*)this.MySetPoints + Pos + 156);
		}

		public int get_TractorSetDownMain(int Pos) { return this[Pos]; }
		public void set_TractorSetDownMain(int Pos, int value) { this[Pos] = value; }
		/// <summary>
		/// Set-down bytes 159–161, read unsigned and written as the low 8 bits; Pos 3 would reach
		/// the first tractor set point at 162.
		/// </summary>
		public unsafe int this[int Pos]
		{
			get
			{
				return *((byte*)this.MySetPoints + Pos + 159);
			}
			set
			{
				*(sbyte*)((byte*)this.MySetPoints + Pos + 159) = unchecked((sbyte)value);
			}
		}

		/// <summary>
		/// The same stored checksum that crc() returns and SetCRC writes; a value assigned here is
		/// stored as its low 16 bits without being checked.
		/// </summary>
		public unsafe int CRC
		{
			get
			{
				return *(ushort*)((byte*)this.MySetPoints + 172);
			}
			set
			{
				*(short*)((byte*)this.MySetPoints + 172) = unchecked((short)value);
			}
		}

		/// <summary>
		/// Each read returns a new copy, so editing the returned array leaves the block unchanged.
		/// </summary>
		public byte[] All
		{
			get
			{
				return this.ArrayFromStruct();
			}
		}

		public unsafe void set_TractorAeratorBackup(int Pos, int value)
		{
			*(sbyte*)((byte*)this.MySetPoints + Pos + 156) = unchecked((sbyte)value);
		}

		public SetPoints(byte[] ByteArray) : this(ByteArray, 0) { }

		/// <summary>
		/// Wrappers are built before the copy; since they hold pointers, the bytes FillFromArray
		/// writes show through them at once.
		/// </summary>
		public unsafe SetPoints(byte[] ByteArray, int offset)
		{
			this.ThreadLock = new object();
			this.MySetPoints = (SETPOINTSETTINGS*)Module1.@new(176u);
			this.Aerator = new SetPoints._Aerator[12];
			this.Tractor = new SetPoints._SetPoint[3];
			this.Period = new SetPoints._TP[4];
			this.Dampen = new SetPoints._DAMPEN[4];
			byte* basePtr = (byte*)this.MySetPoints;
			for (int i = 0; i < 3; i++)
			{
				this.Tractor[i] = new SetPoints._SetPoint((SETPOINT*)(basePtr + 162 + i * 2));
			}
			for (int i = 0; i < 4; i++)
			{
				this.Dampen[i] = new SetPoints._DAMPEN((DAMPEN*)(basePtr + 168 + i));
				this.Period[i] = new SetPoints._TP((TP*)(basePtr + 4 + i * 2));
			}
			for (int i = 0; i < 12; i++)
			{
				// Aerator i starts at 12 + 12·i, so aerator 11 covers bytes 144–155.
				this.Aerator[i] = new SetPoints._Aerator((PERIOD*)(basePtr + 12 + i * 12));
			}
			this.FillFromArray(ByteArray, offset);
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Same layout without a copy; the bytes stay as allocated until they are written or
		/// FillFromArray runs.
		/// </summary>
		public unsafe SetPoints()
		{
			this.ThreadLock = new object();
			this.MySetPoints = (SETPOINTSETTINGS*)Module1.@new(176u);
			this.Aerator = new SetPoints._Aerator[12];
			this.Tractor = new SetPoints._SetPoint[3];
			this.Period = new SetPoints._TP[4];
			this.Dampen = new SetPoints._DAMPEN[4];
			byte* basePtr = (byte*)this.MySetPoints;
			for (int i = 0; i < 3; i++)
			{
				this.Tractor[i] = new SetPoints._SetPoint((SETPOINT*)(basePtr + 162 + i * 2));
			}
			for (int i = 0; i < 4; i++)
			{
				this.Dampen[i] = new SetPoints._DAMPEN((DAMPEN*)(basePtr + 168 + i));
				this.Period[i] = new SetPoints._TP((TP*)(basePtr + 4 + i * 2));
			}
			for (int i = 0; i < 12; i++)
			{
				this.Aerator[i] = new SetPoints._Aerator((PERIOD*)(basePtr + 12 + i * 12));
			}
			GC.KeepAlive(this);
		}

		private unsafe void ReleaseNative()
		{
			// Frees the block but, unlike Dispose(true), leaves MySetPoints holding its address.
			Module1.delete(this.MySetPoints);
			GC.KeepAlive(this);
		}

		public static int SizeOf()
		{
			return 176;
		}

		public unsafe void FillFromArray(byte[] ByteArray, int offset)
		{
			// The array must end exactly at offset + 176, so offset 10 needs 186 bytes; checked
			// addition throws OverflowException if the sum overflows.
			if (ByteArray.Length != checked(offset + 176))
			{
				throw new Exception("Length must be " + 176u);
			}
			SETPOINTSETTINGS* mySetPoints = this.MySetPoints;
			IntPtr intPtr = new IntPtr((void*)mySetPoints);
			Marshal.Copy(ByteArray, offset, intPtr, 176);
		}

		public unsafe byte[] ArrayFromStruct()
		{
			byte[] array = new byte[176];
			SETPOINTSETTINGS* mySetPoints = this.MySetPoints;
			IntPtr intPtr = new IntPtr((void*)mySetPoints);
			Marshal.Copy(intPtr, array, 0, 176);
			return array;
		}

		/// <summary>
		/// Returns the stored value, not a freshly computed one.
		/// </summary>
		public unsafe ushort crc()
		{
			return *(ushort*)((byte*)this.MySetPoints + 172);
		}

		public unsafe ushort crc_rev()
		{
			// Runs UTLS.crc16_rev over bytes 0–171 and returns the result without storing it.
			return UTLS.crc16_rev((void*)this.MySetPoints, 172u);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool CrcValid()
		{
			// Any field write after SetCRC makes this false until SetCRC runs again, since the
			// checksum covers every byte before 172.
			return UTLS.ComputeChecksum((sbyte*)this.MySetPoints, 172) == *(ushort*)((byte*)this.MySetPoints + 172);
		}

		public unsafe void SetCRC()
		{
			*(ushort*)((byte*)this.MySetPoints + 172) = UTLS.ComputeChecksum((sbyte*)this.MySetPoints, 172);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool IsEqualTo(SetPoints setPoints)
		{
			// Compares all 176 bytes, including the checksum and bytes 174–175, stopping at the
			// first difference; AeratorName plays no part.
			byte* other = (byte*)setPoints.MySetPoints;
			byte* mine = (byte*)this.MySetPoints;
			for (int i = 0; i < 176; i++)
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
			if (disposing)
			{
				Module1.delete(this.MySetPoints);
				this.MySetPoints = null;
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
