/*
 * Wraps a 50-byte native configuration block: three 12-byte mixer timer records at bytes 0, 12 and
 * 24, per-aerator attach flags from byte 36, and a 16-bit checksum at bytes 48–49 computed over
 * the first 48 bytes. _OOPTimer and _TimerPeriod read and write fields in place through pointers
 * into the block, so the stored checksum may no longer match after a change until SetCRC runs.
 * CrcValid checks that checksum. When the raw bytes differ, IsEqualTo falls back to comparing
 * field by field.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;

namespace ZALNENO{
public unsafe class SolarMixers : IDisposable
{
	/// <summary>
	/// Record layout: the start/end period at bytes 0–3, SetPoint at 4–5, RunTime at 6–7, Enabled
	/// at 8 and RunToPeriod at 9; bytes 10–11 have no accessor.
	/// </summary>
	public class _OOPTimer
	{
		private unsafe mixer_single_t* MyPtr;
		
		public SolarMixers._TimerPeriod Time;

		public unsafe _OOPTimer(mixer_single_t* ptr)
		{
		    MyPtr = ptr;
			// Time views the record's first four bytes, which is the same memory as this timer.
			Time = new SolarMixers._TimerPeriod((mixer_period_t *)ptr);
		}

		public _OOPTimer()
		{
			throw new Exception("Must be initialized properly");
		}

		public unsafe bool Enabled
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return *((byte *)MyPtr + 8) != 0;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				*((byte *)MyPtr + 8) = (byte)(value ? 1 : 0);
			}
		}

		public unsafe bool RunToPeriod
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return *((byte *)MyPtr + 9) != 0;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				*((byte *)MyPtr + 9) = (byte)(value ? 1 : 0);
			}
		}

		public unsafe uint SetPoint
		{
			get
			{
				return *(ushort *)((byte *)MyPtr + 4);
			}
			// Only the low 16 bits are kept: setting 70000 stores 4464, and the getter returns
			// that value zero-extended.
			set
			{
				*(short*)((byte *)MyPtr + 4) = (short)value;
			}
		}

		public unsafe uint RunTime
		{
			get
			{
				return *(ushort *)((byte *)MyPtr + 6);
			}
			set
			{
				*(short*)((byte *)MyPtr + 6) = (short)value;
			}
		}
	}

	public class _TimerPeriod
	{
		private unsafe mixer_period_t* MyPtr;

		public unsafe _TimerPeriod(mixer_period_t* ptr)
		{
		    MyPtr = ptr;
		}

		public _TimerPeriod()
		{
		}

		public unsafe short StartMinute
		{
			get
			{
				// Reads the first four bytes as an int and keeps the low half; on a little-endian
				// machine those are the two bytes the setter writes, and EndMinute's shift takes
				// the upper half at bytes 2–3.
				return (short)(*(int*)MyPtr & 65535);
			}
			set
			{
				*(short*)MyPtr = (short)value;
			}
		}

		public unsafe short EndMinute
		{
			get
			{
				return (short)(*(int*)MyPtr >> 16);
			}
			set
			{
				*(short*)((byte *)MyPtr + 2) = (short)value;
			}
		}

	}

	public unsafe config_SolarMixer_t *TMR;

	public _OOPTimer[] Mixer;

	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe bool Mixer1_attached(int Aerator)
	{
		// Byte 36 + Aerator holds that aerator's flags: bit 0 for mixer 1, bit 1 for mixer 2 and
		// bit 2 for mixer 3. Indexes 0 to 11 stay within bytes 36–47, below the checksum.
		return (*((byte *)this.TMR + Aerator + 36) & 1) != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe bool Mixer2_attached(int Aerator)
	{
		return ((*((byte *)this.TMR + Aerator + 36) >> 1) & 1) != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe bool Mixer3_attached(int Aerator)
	{
		return ((*((byte *)this.TMR + Aerator + 36) >> 2) & 1) != 0;
	}

	// Setters for the three attach bits read above.
	public void Mixer1_attached(int Aerator, bool value) { SetAttached(Aerator, 1, value); }
	public void Mixer2_attached(int Aerator, bool value) { SetAttached(Aerator, 2, value); }
	public void Mixer3_attached(int Aerator, bool value) { SetAttached(Aerator, 4, value); }

	private unsafe void SetAttached(int Aerator, int mask, bool value)
	{
		// Sets or clears only the mask bit and leaves the other flag bits in that byte as they
		// were.
		byte* flags = (byte *)this.TMR + Aerator + 36;
		*flags = (byte)(value ? *flags | mask : *flags & ~mask);
	}

	public SolarMixers(byte[] ByteArray) : this(ByteArray, 0) { }

	public unsafe SolarMixers(byte[] ByteArray, int offset)
	{
		this.TMR = (config_SolarMixer_t *)Module1.@new(50u);
		this.Mixer = new SolarMixers._OOPTimer[3];
		byte i = 0;
		uint num = 0u;
		do
		{
			SolarMixers._OOPTimer timer = new SolarMixers._OOPTimer((mixer_single_t*)((byte *)this.TMR + num));
			this.Mixer[(int)i] = timer;
			i += 1;
			// Timer records are 12 bytes apart, so the loop places Mixer[0..2] at 0, 12 and 24 and
			// stops at 36, where the attach flags start.
			num += 12u;
		}
		while (num < 36u);
		this.FillFromArray(ByteArray, offset);
		GC.KeepAlive(this);
	}

	public unsafe SolarMixers()
	{
		this.TMR = (config_SolarMixer_t *)Module1.@new(50u);
		this.Mixer = new SolarMixers._OOPTimer[3];
		byte i = 0;
		uint num = 0u;
		do
		{
			SolarMixers._OOPTimer timer = new SolarMixers._OOPTimer((mixer_single_t*)((byte *)this.TMR + num));
			this.Mixer[(int)i] = timer;
			i += 1;
			num += 12u;
		}
		while (num < 36u);
		GC.KeepAlive(this);
	}

	private unsafe void ReleaseOnDispose()
	{
		Module1.delete(this.TMR);
		GC.KeepAlive(this);
	}

	private unsafe void ReleaseOnFinalize()
	{
		Module1.delete(this.TMR);
		GC.KeepAlive(this);
	}

	public static int SizeOf()
	{
		return 50;
	}

	public unsafe void FillFromArray(byte[] ByteArray, int offset)
	{
		if (ByteArray.Length != offset + 50)
		{
			throw new Exception("Length must be " + 50u.ToString());
		}
		IntPtr destination = new IntPtr((void *)this.TMR);
		Marshal.Copy(ByteArray, offset, destination, 50);
	}

	public unsafe byte[] ArrayFromStruct()
	{
		byte[] array = new byte[50];
		IntPtr source = new IntPtr((void *)this.TMR);
		Marshal.Copy(source, array, 0, 50);
		return array;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe bool CrcValid()
	{
		return UTLS.ComputeChecksum((sbyte *)this.TMR, 48) == *(ushort *)((byte *)this.TMR + 48);
	}

	public unsafe void SetCRC()
	{
		*(ushort *)((byte *)this.TMR + 48) = UTLS.ComputeChecksum((sbyte *)this.TMR, 48);
	}

	public unsafe ushort crc()
	{
		return *(ushort *)((byte *)this.TMR + 48);
	}

	/// <summary>
	/// Returns UTLS.crc16_rev over the same 48 bytes without storing it; crc() returns the stored
	/// value instead.
	/// </summary>
	public unsafe ushort crc_rev()
	{
		return UTLS.crc16_rev((void *)this.TMR, 48u);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe bool IsEqualTo(SolarMixers timers)
	{
		byte *other = (byte *)timers.TMR;
		byte *mine = (byte *)this.TMR;
		bool same = true;
		for (int i = 0; i < 50; i++)
		{
			if (mine[i] != other[i])
			{
				same = false;
				break;
			}
		}
		if (same)
		{
			return true;
		}
		// Even when the raw bytes differ, the attach flags at 36–47 must match exactly.
		for (int i = 36; i < 48; i++)
		{
			if (mine[i] != other[i])
			{
				return false;
			}
		}
		for (int m = 0; m < 3; m++)
		{
			// p starts 2 bytes into timer m, so p[6] is Enabled and p[7] is RunToPeriod, while p,
			// p+2 and p+4 are EndMinute, SetPoint and RunTime. StartMinute, bytes 10–11 and the
			// checksum are not compared, so blocks that differ only there count as equal.
			byte *p = mine + 2 + m * 12;
			byte *q = other + 2 + m * 12;
			if (p[6] != q[6])
			{
				return false;
			}
			if (*(ushort *)p != *(ushort *)q)
			{
				return false;
			}
			if (*(ushort *)(p + 4) != *(ushort *)(q + 4))
			{
				return false;
			}
			if (p[7] != q[7])
			{
				return false;
			}
			if (*(ushort *)(p + 2) != *(ushort *)(q + 2))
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
			Module1.delete(this.TMR);
			this.TMR = null;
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

	~SolarMixers()
	{
		this.Dispose(false);
	}
}
}
