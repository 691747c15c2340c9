using System;
using System.Runtime.InteropServices;

#pragma warning disable 1591

namespace ZALNENO
{
	/// This is a native structure
	/// The private variable inside this
	/// class contains all of the fields
	/// from that native structure 
	/// appropriately marked for memory access.
	/// The user should not attempt to
	/// manipulate this directly.
	/// 
	public class ALARMS : IDisposable
	{
	
	#region Fields
		/// <summary>
		/// Points to 8 native bytes read as two 32-bit words on a little-endian host. Word 0 holds
		/// AeratorLow in bits 0-11, AeratorHigh in 12-23, TestLow in 24-25, TestHigh in 26-27,
		/// CalLow in 28-29 and CalHigh in 30-31. Word 1 holds AmpSensor in bits 0-11, LowDo in
		/// 12-13, ProbeRange in 14-15, PowerIsOff in 16, Battery in 17, Clock in 18, PowerSupply in
		/// 19, ProbeTestSanity in 20-21, ProbeCalSanity in 22-23, UnlinkedRemote in 24,
		/// LastAeratorDown in 25, Bromine in 26-27 and SystemError in 31. Bits 28-30 of word 1 have
		/// no accessor here.
		/// </summary>
		private unsafe _Alarms* Alarms;
	#endregion
	
		/// Constructors and Destructors

		/// Assigns a byte array
		public unsafe ALARMS(byte[] ByteArray, int offset)
		{
			Alarms = (_Alarms*)ZALNENO.Module1.@new(8u);
			FillFromArray(ByteArray, offset);
			// KeepAlive keeps this instance reachable until the native work is done, so the
			// finalizer cannot free Alarms part way through.
			GC.KeepAlive(this);
		}

		/// Assigns All Bits
		public unsafe ALARMS(ulong Fill)
		{
			// Fill overwrites all 8 bytes, so bit n of Fill becomes bit n of Allbits.
			void* memalloc = ZALNENO.Module1.@new(8u);
			Alarms = (_Alarms*)memalloc;
			_Alarms* structptr = (_Alarms*)memalloc;
			   *((ulong*)structptr) = Fill;
			GC.KeepAlive(this);
		}

		/// Plain vanilla constructor
		public unsafe ALARMS()
		{
			// Only the block is allocated here; its contents are whatever @new returns until
			// Allbits or FillFromArray sets them.
			Alarms = (_Alarms*)ZALNENO.Module1.@new(8u);
			GC.KeepAlive(this);
		}
	
		/// Finalizer if caller forgets to call Dispose()
		#pragma warning disable 0465
		~ALARMS()
		{
			Dispose(false);
		}

		/// Releases the native structure
		private unsafe void ReleaseAlarms()
		{
			ZALNENO.Module1.delete(Alarms);
			GC.KeepAlive(this);
		}

		/// Heap based object, can't use 
		/// (sizeof) operator in VisualBasic.Net
		/// or C#.Net on structs like this.
        /// The (sizeof) in C++ returns 8
        /// Use this static function instead 
        /// in C#.Net and VisualBasic.Net.
		public static int SizeOf() {
			// This must stay equal to the 8 passed to @new and to the copy lengths used below.
			return 8;
        }

		/// Fill structure from byte array
		public void FillFromArray(byte[] ByteArray, int offset)
		{
			// The length must equal offset + 8 exactly, so a longer buffer is rejected too. For
			// example, offset 4 needs a 12-byte array.
			if ( ByteArray.Length != offset + 8 ) throw ( new System.Exception("Length must be " + 8) );
			unsafe {
				System.IntPtr p = (System.IntPtr)Alarms;
				// Copies the 8 bytes in array order straight into the native block.
				System.Runtime.InteropServices.Marshal.Copy(ByteArray, offset, p, 8);
			}
		}

		/// Create byte array from structure 
        /// (could also use memcpy)
		public byte[] ArrayFromStruct()
		{
			// Copies in native byte order, so feeding the result to FillFromArray with offset 0
			// restores the same 64 bits.
			byte[] ByteArray = new byte[8];
			unsafe {
				IntPtr p = (IntPtr)Alarms;
				System.Runtime.InteropServices.Marshal.Copy(p, ByteArray, 0, 8);
			}
			return ByteArray;
		}

		/// Sets bit type Alarms.AeratorLow
		public void AeratorLow(int Aerator, [MarshalAs(UnmanagedType.U1)] bool value) {
			// Each public pair maps to one fixed Type code, which matches the field layout listed
			// above the pointer.
			if (value) 
				AlarmSet(0, Aerator, 1);
			else
				AlarmSet(0, Aerator, 0);
		}
		/// Returns bit type Alarms.AeratorLow
		[return: MarshalAs(UnmanagedType.U1)]
		public bool AeratorLow(int Aerator) {
			return (AlarmGet(0, Aerator) != 0) ? true : false;
		}

		/// Sets bit type Alarms.AeratorHigh
		public void AeratorHigh(int Aerator, [MarshalAs(UnmanagedType.U1)] bool value) {
			if (value) 
				AlarmSet(1, Aerator, 1);
			else
				AlarmSet(1, Aerator, 0);
		}
		/// Returns bit type Alarms.AeratorHigh
		[return: MarshalAs(UnmanagedType.U1)]
		public bool AeratorHigh(int Aerator) {
			return (AlarmGet(1, Aerator) != 0) ? true : false;
		}

		/// Sets bit type Alarms.AmpSensor
		public void AmpSensor(int Aerator, [MarshalAs(UnmanagedType.U1)] bool value) {
			if (value) 
				AlarmSet(6, Aerator, 1);
			else
				AlarmSet(6, Aerator, 0);
		}
		/// Returns bit type Alarms.AmpSensor
		[return: MarshalAs(UnmanagedType.U1)]
		public bool AmpSensor(int Aerator) {
			return (AlarmGet(6, Aerator) != 0) ? true : false;
		}

		/// Sets bit type Alarms.TestLow
		public void TestLow(int buoy, [MarshalAs(UnmanagedType.U1)] bool value) {
			if (value) 
				AlarmSet(2, buoy, 1);
			else
				AlarmSet(2, buoy, 0);
		}
		/// Returns bit type Alarms.TestLow
		[return: MarshalAs(UnmanagedType.U1)]
		public bool TestLow(int buoy) {
			return (AlarmGet(2, buoy) != 0) ? true : false;
		}

		/// Sets bit type Alarms.TestHigh
		public void TestHigh(int buoy, [MarshalAs(UnmanagedType.U1)] bool value) {
			if (value) 
				AlarmSet(3, buoy, 1);
			else
				AlarmSet(3, buoy, 0);
		}
		/// Returns bit type Alarms.TestHigh
		[return: MarshalAs(UnmanagedType.U1)]
		public bool TestHigh(int buoy) {
			return (AlarmGet(3, buoy) != 0) ? true : false;
		}

		/// Sets bit type Alarms.CalLow
		public void CalLow(int buoy, [MarshalAs(UnmanagedType.U1)] bool value) {
			if (value) 
				AlarmSet(4, buoy, 1);
			else
				AlarmSet(4, buoy, 0);
		}
		/// Returns bit type Alarms.CalLow
		[return: MarshalAs(UnmanagedType.U1)]
		public bool CalLow(int buoy) {
			return (AlarmGet(4, buoy) != 0) ? true : false;
		}

		/// Sets bit type Alarms.CalHigh
		public void CalHigh(int buoy, [MarshalAs(UnmanagedType.U1)] bool value) {
			if (value) 
				AlarmSet(5, buoy, 1);
			else
				AlarmSet(5, buoy, 0);
		}
		/// Returns bit type Alarms.CalHigh
		[return: MarshalAs(UnmanagedType.U1)]
		public bool CalHigh(int buoy) {
			return (AlarmGet(5, buoy) != 0) ? true : false;
		}

		/// Sets bit type Alarms.LowDo
		public void LowDo(int buoy, [MarshalAs(UnmanagedType.U1)] bool value) {
			if (value) 
				AlarmSet(7, buoy, 1);
			else
				AlarmSet(7, buoy, 0);
		}
		/// Returns bit type Alarms.LowDo
		[return: MarshalAs(UnmanagedType.U1)]
		public bool LowDo(int buoy) {
			return (AlarmGet(7, buoy) != 0) ? true : false;
		}

		/// Sets bit type Alarms.ProbeRange
		public void ProbeRange(int buoy, [MarshalAs(UnmanagedType.U1)] bool value) {
			if (value) 
				AlarmSet(8, buoy, 1);
			else
				AlarmSet(8, buoy, 0);
		}
		/// Returns bit type Alarms.ProbeRange
		[return: MarshalAs(UnmanagedType.U1)]
		public bool ProbeRange(int buoy) {
			return (AlarmGet(8, buoy) != 0) ? true : false;
		}

		/// Sets bit type Alarms.Bromine
		public void Bromine(int Buoy, [MarshalAs(UnmanagedType.U1)] bool value) {
			if (value) 
				AlarmSet(11, Buoy, 1);
			else
				AlarmSet(11, Buoy, 0);
		}
		/// Returns bit type Alarms.Bromine
		[return: MarshalAs(UnmanagedType.U1)]
		public bool Bromine(int Buoy) {
			return (AlarmGet(11, Buoy) != 0) ? true : false;
		}

		/// Returns bit type Alarms.PowerIsOff
		[return: MarshalAs(UnmanagedType.U1)]
		public bool PowerIsOff() {
			unsafe {
				// The fourth ushort is bits 16-31 of word 1 on a little-endian host, so this reads
				// bit 16.
				return (*((ushort*)Alarms + 3) & 0x00000001) != 0;
			}
		}

		/// Sets bit type Alarms.Battery
		public void Battery([MarshalAs(UnmanagedType.U1)] bool value) {
			unsafe {
				if (value) {
					*((uint*)Alarms + 1) |= 0x00020000;
				} else {
					*((uint*)Alarms + 1) &= ~0x00020000u;
				}
			}
		}
		/// Returns bit type Alarms.Battery
		[return: MarshalAs(UnmanagedType.U1)]
		public bool Battery() {
			unsafe {
				return (*((uint*)Alarms + 1) >> 17 & 0x00000001) != 0;
			}
		}

		/// Returns bit type Alarms.Clock
		[return: MarshalAs(UnmanagedType.U1)]
		public bool Clock() {
			unsafe {
				return (*((uint*)Alarms + 1) >> 18 & 0x00000001) != 0;
			}
		}

		/// Sets bit type Alarms.PowerSupply
		public void PowerSupply([MarshalAs(UnmanagedType.U1)] bool value) {
			unsafe {
				if (value) {
					*((uint*)Alarms + 1) |= 0x00080000;
				} else {
					*((uint*)Alarms + 1) &= ~0x00080000u;
				}
			}
		}
		/// Returns bit type Alarms.PowerSupply
		[return: MarshalAs(UnmanagedType.U1)]
		public bool PowerSupply() {
			unsafe {
				return (*((uint*)Alarms + 1) >> 19 & 0x00000001) != 0;
			}
		}

		/// Sets bit type Alarms.UnlinkedRemote
		public void UnlinkedRemote([MarshalAs(UnmanagedType.U1)] bool value) {
			unsafe {
				if (value) {
					*((uint*)Alarms + 1) |= 0x01000000;
				} else {
					*((uint*)Alarms + 1) &= ~0x01000000u;
				}
			}
		}
		/// Returns bit type Alarms.UnlinkedRemote
		[return: MarshalAs(UnmanagedType.U1)]
		public bool UnlinkedRemote() {
			unsafe {
				// Byte 7 is bits 24-31 of word 1 on a little-endian host, so this reads the same
				// bit 24 that the setter writes with 0x01000000.
				return (*((byte*)Alarms + 7) & 0x00000001) != 0;
			}
		}

		/// Sets bit type Alarms.LastAeratorDown
		public void LastAeratorDown([MarshalAs(UnmanagedType.U1)] bool value) {
			uint tmpval;
			if ( value == false ) tmpval = 0;
			else tmpval = 1;
			unsafe {
				*((uint*)Alarms + 1) ^= ( tmpval << 25 ^ *((uint*)Alarms + 1) ) & 0x02000000;
			}
		}
		/// Returns bit type Alarms.LastAeratorDown
		[return: MarshalAs(UnmanagedType.U1)]
		public bool LastAeratorDown() {
			unsafe {
				return (*((uint*)Alarms + 1) >> 25 & 0x00000001) != 0;
			}
		}

		/// Sets bit type Alarms.SystemError
		public void SystemError([MarshalAs(UnmanagedType.U1)] bool value) {
			uint tmpval;
			if ( value == false ) tmpval = 0;
			else tmpval = 1;
			unsafe {
				*((uint*)Alarms + 1) = tmpval << 31 | *((uint*)Alarms + 1) & 0x7FFFFFFF;
			}
		}
		/// Returns bit type Alarms.SystemError
		[return: MarshalAs(UnmanagedType.U1)]
		public bool SystemError() {
			unsafe {
				return (*((uint*)Alarms + 1) >> 31 & 0x00000001) != 0;
			}
		}

		/// Sets bit type Alarms.ProbeTestSanity
		public void ProbeTestSanity(int buoy, [MarshalAs(UnmanagedType.U1)] bool value) {
			if (value) 
				AlarmSet(9, buoy, 1);
			else
				AlarmSet(9, buoy, 0);
		}
		/// Returns bit type Alarms.ProbeTestSanity
		[return: MarshalAs(UnmanagedType.U1)]
		public bool ProbeTestSanity(int buoy) {
			return (AlarmGet(9, buoy) != 0) ? true : false;
		}

		/// Sets bit type Alarms.ProbeCalSanity
		public void ProbeCalSanity(int buoy, [MarshalAs(UnmanagedType.U1)] bool value) {
			if (value) 
				AlarmSet(10, buoy, 1);
			else
				AlarmSet(10, buoy, 0);
		}
		/// Returns bit type Alarms.ProbeCalSanity
		[return: MarshalAs(UnmanagedType.U1)]
		public bool ProbeCalSanity(int buoy) {
			return (AlarmGet(10, buoy) != 0) ? true : false;
		}

		/// Returns all bits as a ulonglong
		public ulong Allbits {
			get {
				unsafe {
					return *((ulong*)Alarms);
				}
			}
			
			set {
				unsafe {
					*((ulong*)Alarms) = value;
				}
			}
		}

		/// Compares all bits with another instance
		[return: MarshalAs(UnmanagedType.U1)]
		public bool IsEqualTo(ALARMS alarms) {
			unsafe {
				// Compares all 64 bits, including the bits that have no accessor.
				return (*((ulong*)Alarms) == *((ulong*)alarms.Alarms)) ? true : false;
			}
		}

		/// Set generic floating alarm bit: mask on, set value in mask
		private unsafe void AlarmSet(int Type, int BIT, int Set) { 
			// Type picks the field and BIT picks the aerator or buoy inside it. Setting works out
			// old | (flag & ~old & mask), so an index past the field's width changes nothing. For
			// example, Type 1 with BIT 3 gives 0x8 << 12 = 0x8000 in word 0. Clearing ORs the
			// complement with every bit outside the field, so the other fields keep their values.
			switch (Type) {
			case 0: {
				if (Set != 0) {
					uint _setTemp5 = *((uint*)Alarms);
					*((uint*)Alarms) = ((1u << BIT | _setTemp5) ^ _setTemp5) & 0x00000FFF ^ _setTemp5;
				} else {
					*((uint*)Alarms) &= ~(1u << BIT) | 0xFFFFF000;
				}
				return; }
			case 1: {
				if (Set != 0) {
					uint _setTemp4 = *((uint*)Alarms);
					*((uint*)Alarms) = ((1u << BIT << 12 | _setTemp4) ^ _setTemp4) & 0x00FFF000 ^ _setTemp4;
				} else {
					*((uint*)Alarms) &= ~(1u << BIT) << 12 | 0xFF000FFF;
				}
				return; }
			case 2: {
				if (Set != 0) {
					uint _setTemp3 = *((uint*)Alarms);
					*((uint*)Alarms) = ((1u << BIT << 24 | _setTemp3) ^ _setTemp3) & 0x03000000 ^ _setTemp3;
				} else {
					*((uint*)Alarms) &= ~(1u << BIT) << 24 | 0xFCFFFFFF;
				}
				return; }
			case 3: {
				if (Set != 0) {
					uint _setTemp2 = *((uint*)Alarms);
					*((uint*)Alarms) = ((1u << BIT << 26 | _setTemp2) ^ _setTemp2) & 0x0C000000 ^ _setTemp2;
				} else {
					*((uint*)Alarms) &= ~(1u << BIT) << 26 | 0xF3FFFFFF;
				}
				return; }
			case 4: {
				if (Set != 0) {
					uint _setTemp1 = *((uint*)Alarms);
					*((uint*)Alarms) = ((1u << BIT << 28 | _setTemp1) ^ _setTemp1) & 0x30000000 ^ _setTemp1;
				} else {
					*((uint*)Alarms) &= ~(1u << BIT) << 28 | 0xCFFFFFFF;
				}
				return; }
			case 5: {
				if (Set != 0) {
					// This field is the top two bits, so a shift past bit 31 drops any index above
					// 1. That is why this case needs no mask.
					uint _setTemp0 = *((uint*)Alarms);
					*((uint*)Alarms) = 1u << BIT << 30 | _setTemp0;
				} else {
					*((uint*)Alarms) &= ~(1u << BIT) << 30 | 0x3FFFFFFF;
				}
				return; }
			case 6: {
				if (Set != 0) {
					uint _setTemp5 = *((uint*)Alarms + 1);
					*((uint*)Alarms + 1) = ((1u << BIT | _setTemp5) ^ _setTemp5) & 0x00000FFF ^ _setTemp5;
				} else {
					*((uint*)Alarms + 1) &= ~(1u << BIT) | 0xFFFFF000;
				}
				return; }
			case 7: {
				if (Set != 0) {
					uint _setTemp4 = *((uint*)Alarms + 1);
					*((uint*)Alarms + 1) = ((1u << BIT << 12 | _setTemp4) ^ _setTemp4) & 0x00003000 ^ _setTemp4;
				} else {
					*((uint*)Alarms + 1) &= ~(1u << BIT) << 12 | 0xFFFFCFFF;
				}
				return; }
			case 8: {
				if (Set != 0) {
					uint _setTemp3 = *((uint*)Alarms + 1);
					*((uint*)Alarms + 1) = ((1u << BIT << 14 | _setTemp3) ^ _setTemp3) & 0x0000C000 ^ _setTemp3;
				} else {
					*((uint*)Alarms + 1) &= ~(1u << BIT) << 14 | 0xFFFF3FFF;
				}
				return; }
			case 9: {
				if (Set != 0) {
					uint _setTemp2 = *((uint*)Alarms + 1);
					*((uint*)Alarms + 1) = ((1u << BIT << 20 | _setTemp2) ^ _setTemp2) & 0x00300000 ^ _setTemp2;
				} else {
					*((uint*)Alarms + 1) &= ~(1u << BIT) << 20 | 0xFFCFFFFF;
				}
				return; }
			case 10: {
				if (Set != 0) {
					uint _setTemp1 = *((uint*)Alarms + 1);
					*((uint*)Alarms + 1) = ((1u << BIT << 22 | _setTemp1) ^ _setTemp1) & 0x00C00000 ^ _setTemp1;
				} else {
					*((uint*)Alarms + 1) &= ~(1u << BIT) << 22 | 0xFF3FFFFF;
				}
				return; }
			case 11: {
				if (Set != 0) {
					uint _setTemp0 = *((uint*)Alarms + 1);
					*((uint*)Alarms + 1) = ((1u << BIT << 26 | _setTemp0) ^ _setTemp0) & 0x0C000000 ^ _setTemp0;
				} else {
					*((uint*)Alarms + 1) &= ~(1u << BIT) << 26 | 0xF3FFFFFF;
				}
				return; }
			}
		}
	
		/// Get generic floating alarm bit: mask down the required bits, return them as int 1 or 0
		private unsafe int AlarmGet(int Type, int BIT) { 
			// Returns 1 when the flag is set and 0 when it is not. An index past the field's
			// width, or an unknown Type, also gives 0.
			switch (Type) {
			case 0: {
				return (*((uint*)Alarms) & 1 << BIT & 0xFFF) == 0 ? 0 : 1; }
			case 1: {
				return (*((uint*)Alarms) >> 12 & 1 << BIT & 0xFFF) == 0 ? 0 : 1; }
			case 2: {
				// On a little-endian host byte 3 is bits 24-31 of word 0, so bit 0 here is
				// TestLow's bit 24.
				return (*((byte*)Alarms + 3) & 1 << BIT & 0x3) == 0 ? 0 : 1; }
			case 3: {
				return (*((uint*)Alarms) >> 26 & 1 << BIT & 0x3) == 0 ? 0 : 1; }
			case 4: {
				return (*((uint*)Alarms) >> 28 & 1 << BIT & 0x3) == 0 ? 0 : 1; }
			case 5: {
				return (*((uint*)Alarms) >> 30 & 1 << BIT) == 0 ? 0 : 1; }
			case 6: {
				return (*((uint*)Alarms + 1) & 1 << BIT & 0xFFF) == 0 ? 0 : 1; }
			case 7: {
				return (*((uint*)Alarms + 1) >> 12 & 1 << BIT & 0x3) == 0 ? 0 : 1; }
			case 8: {
				return (*((uint*)Alarms + 1) >> 14 & 1 << BIT & 0x3) == 0 ? 0 : 1; }
			case 9: {
				return (*((uint*)Alarms + 1) >> 20 & 1 << BIT & 0x3) == 0 ? 0 : 1; }
			case 10: {
				return (*((uint*)Alarms + 1) >> 22 & 1 << BIT & 0x3) == 0 ? 0 : 1; }
			case 11: {
				return (*((uint*)Alarms + 1) >> 26 & 1 << BIT & 0x3) == 0 ? 0 : 1; }
			default: {
				return 0; }
			}
		}

        #region DisposeCode_DoNotModify
        /// <summary>
        /// Ensures resources are released in a deterministic 
        /// manner when Dispose is called. Also calls GC.KeepAlive()
        /// so the instance is not collected before the native
        /// memory has been released.
        /// </summary>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
        protected virtual void Dispose(
            [MarshalAs(UnmanagedType.U1)]
            bool disposing)
        {
            // Both branches free Alarms through Module1.delete. True comes from Dispose() and
            // false from the finalizer.
            if(disposing)
            {            
                unsafe {
                    if (Alarms != null) ZALNENO.Module1.delete(Alarms);
                    Alarms = null;
                    // This will tell the garbage collector that
                    // the instance should not be collected yet.
                    System.GC.KeepAlive(this);
                }

            }
            else
            {
                ReleaseAlarms();
            }
        }

        /// Releases the native structure and
        /// suppresses finalization.
        public void Dispose() {
            Dispose(true);
            // Once the block is freed, this stops the finalizer from running Dispose(false) on it.
            GC.SuppressFinalize(this);
        }
        #endregion

    }
}
