/*
 * Keeps a 34-byte settings block in unmanaged memory and exposes its fields through small wrapper
 * objects whose Limit properties read and write that memory directly. The block can be loaded from
 * a byte array, checked against the checksum stored in its last two bytes, and copied back out.
 * Dispose, or the finalizer, releases the block.
 */
using System;
using System.Runtime.InteropServices;
using static ZALNENO.UTLS;
using System.Runtime.ExceptionServices;

namespace ZALNENO
{
	public class Limits : IDisposable
	{
		/// <summary>
		/// Layout of the block: seven pairs of ushort fields at offsets 0 to 27, two pairs of byte
		/// fields at 28 to 31, and the checksum word at 32.
		/// </summary>
		public unsafe LimitSettings* LS;

		/// <summary>
		/// Only FillFromArray sets this. LimitsReady needs it as well as a matching checksum.
		/// </summary>
		public bool IsFilled;


		public _Item[] BuoyService;

		public _Item[] CableTemp;

		public _Item[] CableProbe;

		public _Item[] ProbeUnstable;

		public _Item[] ProbeMVlower;

		public _Item[] ProbeMVupper;

		public _Item[] Temp;

		public _ByteItem[] TestDropAllowance;

		public _ByteItem[] CalChangeAllowance;
		public object ThreadLock;

		unsafe public Limits(byte[] ByteArray, int offset)
		{
			IsFilled = false;
			//Initialize
			LS = (LimitSettings*)Marshal.AllocHGlobal(34);

			//Arrays
			BuoyService = new _Item[2];
			CableTemp = new _Item[2];
			CableProbe = new _Item[2];
			ProbeUnstable = new _Item[2];
			ProbeMVupper = new _Item[2];
			ProbeMVlower = new _Item[2];
			Temp = new _Item[2];
			TestDropAllowance = new _ByteItem[2];
			CalChangeAllowance = new _ByteItem[2];
			int i, ptr;
			ptr = 8;
			// Trace: ptr starts at 8, so for i=0 BuoyService is at offset 0, CableTemp at 4 and
			// Temp at 24. For i=1, ptr is 10 and every offset moves up by 2. Each pair therefore
			// sits in adjacent words, for example Temp at 24 and 26, and the byte pairs sit at
			// 28/29 and 30/31.
			for (i = 0; i <= 1; i++)
			{
				BuoyService[i] = new _Item((ushort*)((long)LS + ptr -8));
				CableTemp[i] = new _Item((ushort*)((long)LS + ptr -4));
				CableProbe[i] = new _Item((ushort*)((long)LS + ptr));
				ProbeUnstable[i] = new _Item((ushort*)((long)LS + ptr + 4));
				ProbeMVlower[i] = new _Item((ushort*)((long)LS + ptr + 8));
				ProbeMVupper[i] = new _Item((ushort*)((long)LS + ptr + 12));
				Temp[i] = new _Item((ushort*)((long)LS + ptr + 16));
				TestDropAllowance[i] = new _ByteItem((byte*)((long)LS + i + 28));
				CalChangeAllowance[i] = new _ByteItem((byte*)((long)LS + i + 30));
				ptr += 2;
			}
			ThreadLock = new object();
			// The wrappers read the block live, so values copied in here are visible through them
			// at once.
			FillFromArray(ByteArray, offset);
			GC.KeepAlive(this);
		}

		unsafe public Limits()
		{
			IsFilled = false;
			//Initialize
			LS = (LimitSettings*)Marshal.AllocHGlobal(34);
			//Arrays
			BuoyService = new _Item[2];
			CableTemp = new _Item[2];
			CableProbe = new _Item[2];
			ProbeUnstable = new _Item[2];
			ProbeMVupper = new _Item[2];
			ProbeMVlower = new _Item[2];
			Temp = new _Item[2];
			TestDropAllowance = new _ByteItem[2];
			CalChangeAllowance = new _ByteItem[2];
			int i, ptr;
			ptr = 8;
			// Same layout as the other constructor. AllocHGlobal does not zero memory, so the
			// fields hold no defined values until they are filled or set.
			for (i = 0; i <= 1; i++)
			{
				BuoyService[i] = new _Item((ushort*)((long)LS + ptr - 8));
				CableTemp[i] = new _Item((ushort*)((long)LS + ptr - 4));
				CableProbe[i] = new _Item((ushort*)((long)LS + ptr));
				ProbeUnstable[i] = new _Item((ushort*)((long)LS + ptr + 4));
				ProbeMVlower[i] = new _Item((ushort*)((long)LS + ptr + 8));
				ProbeMVupper[i] = new _Item((ushort*)((long)LS + ptr + 12));
				Temp[i] = new _Item((ushort*)((long)LS + ptr + 16));
				TestDropAllowance[i] = new _ByteItem((byte*)((long)LS + i + 28));
				CalChangeAllowance[i] = new _ByteItem((byte*)((long)LS + i + 30));
				ptr += 2;
			}
			ThreadLock = new object();
			GC.KeepAlive(this);
		}


		unsafe ~Limits() 
		{
			Dispose(false);
		}

		public static int SizeOf()
		{
			return 34;

		}

		unsafe public void FillFromArray(byte[] ByteArray, int offset)
		{

			// The block must end exactly at the end of the array. With offset 10, the length must
			// be 44, and a longer buffer is rejected.
			if (ByteArray.Length != offset + 34)
			{
				throw new Exception("Length must be " + 34u);
			}
			IntPtr p = new IntPtr(LS);
			Marshal.Copy(ByteArray, offset, p, 34);
			IsFilled = true;
		}

		unsafe	public byte[] ArrayFromStruct()
		{
			byte[] Results = new byte[34];
			IntPtr pnt = new IntPtr(LS);
			Marshal.Copy(pnt, Results, 0, 34);
			return Results;
		}

		[return: MarshalAs(UnmanagedType.U1)]

		unsafe public bool CrcValid()
		{
			// The checksum covers bytes 0 to 31, the fields only. It is compared with the word at
			// offset 32, read in native byte order.
			ushort crc = ComputeChecksum((sbyte*)LS, 32);
			return crc == ((ushort*)((long)(this.LS) + 32))[0];
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool LimitsReady()
		{
			if (CrcValid() && IsFilled)
				return true;
			return false;
		}

		/// <summary>
		/// Call this after changing any Limit, so that CrcValid and IsEqualTo reflect the new
		/// contents.
		/// </summary>
		unsafe public void SetCRC()
		{
			((ushort*)((long)(this.LS) + 32))[0] = ComputeChecksum((sbyte*)LS, 32);
		}

		[return: MarshalAs(UnmanagedType.U1)]

		unsafe public bool IsEqualTo(Limits limits)
		{
			// Only the stored checksum words are compared, not the fields themselves.
			return ((ushort*) ((long) LS + 32))[0] == ((ushort*) ((long) limits.LS + 32))[0];
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual unsafe void Dispose(bool disposing)
		{
			Marshal.FreeHGlobal((IntPtr)LS);
			LS = null;
			GC.KeepAlive(this);
		}
		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
		/// <summary>
		/// Holds no value of its own. Limit dereferences a pointer into the block that the owning
		/// Limits object allocated.
		/// </summary>
		public unsafe class _Item
		{
			unsafe ushort* MyPtr;
			unsafe public _Item(ushort* ptr) { MyPtr = ptr; }
			public _Item() { }
			public ushort Limit
			{
				get { return *MyPtr; }
				set { *MyPtr = value; }
			}
		}
		unsafe public class _ByteItem
		{
			byte* MyPtr;
			public _ByteItem(byte* ptr) { MyPtr = ptr; }
			public _ByteItem() { }
			public byte Limit
			{
				get { return *MyPtr; }
				set { *MyPtr = value; }

			}
		}
	}




}
