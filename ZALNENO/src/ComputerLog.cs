/*
 * Wraps a 147,456-byte unmanaged block as a ring of 3072 log entries of 48 bytes each, and decodes
 * their packed fields through pointer views. The constructor allocates the block and builds one
 * _LogView per slot in Log. The Set…ReadLog methods rebuild LogOrd as a newest-first walk back
 * from the slot that UTLS computes for the current time, or for one minute earlier, and
 * ArrayFromLogOrd serializes that order. Each _LogView passes its entry address to _View, _ViewInt
 * and the four interface classes, which read and write bit fields in place, so every view sees
 * changes at once. FillFromArray and ArrayFromStruct copy the whole block in and out, and Dispose
 * or the finalizer frees it.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace ZALNENO
{
	///<summary> 
	///The cpp class stores all the information relative to the log entries. 
	///This class has member variables (properties) that correspond to each response field. 
	///This interface makes decoding the response easier, therefore it has smaller code size in managed code. 
	///Storage size used by a structure: Log := 3*1024 Entries * 48. byte Per Entry = 147,456 bytes. 
	///</summary> 
	public class ComputerLog : IDisposable
	{
		/// <summary>
		/// The block allocated in the constructor; every view in Log and LogOrd holds an address
		/// inside it, so those views only read valid memory while this object is not disposed.
		/// </summary>
		private 
		unsafe 
		COMP_AMP_LOG* Ptr;
		
		/// <summary> 
		/// Remember each log entry is 48 bytes. There is just bit masking and adding of offset at 
		/// lookup instead of strict char casts etc, however there is still a need to differentiate 
		/// bit field types and contain members accordingly. 
		/// </summary> 
		public _LogView[] Log;
		/// <summary>
		/// Holds fresh views in newest-first order once one of the Set…ReadLog methods has run, and
		/// stays all null before that; ArrayFromLogOrd reads entries from here.
		/// </summary>
		public _LogView[] LogOrd;
		
		/// <summary>
		/// Entry count used for sizes and clamps by FillFromArray, ArrayFromStruct and
		/// ArrayFromLogOrd, while the constructor and the ordering walks use the literal 3*1024.
		/// </summary>
		public int ThisLength = 3*1024;
		
		unsafe public ComputerLog()
		:base()
		{
			
			Ptr =  (COMP_AMP_LOG*)Module1.@new(147456);
			Log = new _LogView[3*1024];
			LogOrd = new _LogView[ 3*1024 ];
			
			{
				// p counts entries while j steps through bytes, so slot p starts at byte p*48;
				// 147456/48 gives exactly 3072 views, one for each element of Log.
				int p = 0;
				int j;
				for( j = 0; j < 147456; j += 48){
					var t = new _LogView( (COMP_AMP_LOG*)((nint)Ptr + j), p ); //Log entry Pos should indirectly give the date. 
					Log[p] = t;
					p++;
				}
			}
			// Keeps this object reachable until construction ends, so the finalizer cannot free
			// Ptr while views into it are still being built.
			GC.KeepAlive(this);
		}

		unsafe 
		private void _dispose()
		{
			Module1.delete(Ptr);
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Frees the block when Dispose was never called; Dispose suppresses finalization, so this
		/// does not run after an explicit dispose.
		/// </summary>
		unsafe 
		~ComputerLog()
		{
			_ldispose();
		}

		unsafe 
		private void _ldispose()
		{
			Module1.delete(Ptr);
			GC.KeepAlive(this);
		}

		/// <summary>
		/// 48 bytes, the stride every method here uses to step from one entry to the next.
		/// </summary>
		public static int SizeOfSingle()
		{
			return 3*16;
		}

		//Setting the Log timestamp parameter to UTC instead of localtime.
		unsafe 
		public void SetLogUtc()
		{
			int i;
			for(i = 0; i < 147456; i += 48)
			{
				// i is the entry's starting byte, and +44 reaches its 32-bit flag word; OR-ing 2
				// sets bit 1, which Date, Time and TimeDate test to choose UtcTimeConversion, and
				// leaves bit 0 and the packed fields above it as they were.
				var t = (int*)((nint)i + (nint)Ptr + 44);
				*t |= 2;
			}
		}

		unsafe 
		public void SetQuarozaReadLog()
		{
			int i;
			int ix;
			int ax;
			var dt = System.DateTime.UtcNow;
			// Starts from the slot of one minute ago, while SetQuarozaReadLogIm starts from the
			// current slot.
			var aconslot = UTLS.GetQuarozaSlotFromDate( dt.AddMinutes(-1) );
			// ix counts output positions 0..3071 while i counts down from the start slot, and a
			// negative i wraps by adding 3072. Example: start slot 5 gives LogOrd[0]=slot 5,
			// LogOrd[5]=slot 0, LogOrd[6]=slot 3071. The start slot must lie in 0..3071 for ax to
			// stay in range.
			ix = 0;
			for( i = aconslot; ix < 3*1024; i--){
				ax = i;
				if( i < 0 ) ax = i + (3*1024);
				
				// Builds new views over the same memory as the Log entries, with Pos set to the
				// ring slot ax, so QuarozaValid checks each entry against its own slot's date.
				var t = new _LogView((COMP_AMP_LOG*)((nint)Ptr + (ax*3*16)), ax);
				LogOrd[ix] = t;
				ix++;
			}
		}

		unsafe 
		public void SetQuarozaReadLogIm()
		{
			int i;
			int ix;
			int ax;
			// Same backward walk as SetQuarozaReadLog, but it starts from the slot for the current
			// time.
			var aconslot = UTLS.GetQuarozaSlotFromDate( System.DateTime.UtcNow );
			ix = 0;
			for( i = aconslot; ix < 3*1024; i--){
				ax = i;
				if( i < 0 ) ax = i + (3*1024);
				var t = new _LogView((COMP_AMP_LOG*)((nint)Ptr + (ax*3*16)), ax);
				LogOrd[ix] = t;
				ix++;
			}
		}

		unsafe 
		public void SetNorvizoReadLog()
		{
			int i;
			int ix;
			int ax;
			var dt = System.DateTime.UtcNow;
			// Norvizo ordering covers only the first 2,304 (3*768) entries.
			var aconslot = UTLS.GetNorvizoSlotFromDate( dt.AddMinutes(-1) );

			ix = 0;
			// Visits only 2304 positions and wraps by adding 2304, so only entries 0..2303 are
			// used; LogOrd from index 2304 on keeps whatever an earlier call left there.
			for( i = aconslot; ix < 3*768; i--){
				ax = i;
				if( i < 0 ) ax = i + (3*768);
				var t = new _LogView((COMP_AMP_LOG*)((nint)Ptr + (ax*3*16)), ax);
				LogOrd[ix] = t;
				ix++;
			}
		}

		unsafe 
		public void SetNorvizoReadLogIm()
		{
			int i;
			int ix;
			int ax;
			// Same walk as SetNorvizoReadLog, starting from the slot for the current time.
			var aconslot = UTLS.GetNorvizoSlotFromDate(System.DateTime.UtcNow);

			ix = 0;
			for( i = aconslot; ix < 3*768; i--){
				ax = i;
				if( i < 0 ) ax = i+(3*768);
				var t = new _LogView((COMP_AMP_LOG*)((nint)Ptr + (ax*3*16)), ax);
				LogOrd[ix] = t;
				ix++;
			}
		}

		unsafe 
		public void FillFromArray(byte[] ByteArray)
		{
			// With the default ThisLength this is 3072*48 = 147456; only an exact match is
			// accepted, so a short array never partly overwrites the block.
			uint i = (uint)(ThisLength * (3*16));
			if (ByteArray.Length != (int)i) {
				throw new Exception("Length must be " + i);
			}
			nint p = new IntPtr(Ptr);
			System.Runtime.InteropServices.Marshal.Copy(ByteArray, 0, p, ThisLength * (3*16));
		}

		unsafe 
		public byte[] ArrayFromStruct()
		{
			byte[] t = new byte[ThisLength * 3 * 16];
			nint p = new IntPtr(Ptr);
			System.Runtime.InteropServices.Marshal.Copy(p, t, 0, ThisLength * (3*16));
			return t;
		}

		unsafe 
		public byte[] ArrayFromLogOrd(int LogCount)
		{
			int i;
			int t;
			byte[] l;
			// The count is clamped to ThisLength, and a count of zero returns an empty array. Each
			// LogOrd[i] adds its 48 bytes in turn: a count of 10 gives 480 bytes, with LogOrd[0]
			// at bytes 0..47. LogOrd must therefore already be filled up to the count.
			var ThisCount = ThisLength;
			if( LogCount <= ThisCount ) ThisCount = LogCount;
			LogCount = ThisCount;
			l = new byte[LogCount * 3 * 16];
			i = 0;
			if(0 < LogCount){
				t = 0;
				do{
					nint p = new IntPtr(LogOrd[i].UpPtr);
					System.Runtime.InteropServices.Marshal.Copy(p, l, t, 3*16);
					i++;
					t += (3*16);
				}while(i < LogCount);
			}
			return l;
		}

		[HandleProcessCorruptedStateExceptions]
		unsafe 
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// The disposing path frees the block and nulls Ptr, so a second Dispose call finds
			// null and skips the free; the other path goes through _ldispose.
			if (disposing) {
				if (Ptr != null) {
					Module1.delete(Ptr);
					GC.KeepAlive(this);
					Ptr = (COMP_AMP_LOG*)null;
					return;
				}
			}
			else {
				_ldispose();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			// Stops the finalizer from running later and freeing the same block a second time.
			GC.SuppressFinalize(this);
		}
		
		/// <summary>  
		///  Cpp code that houses information and access functions to the Pos, Amp   
		///  values, DO1, DO2, wt=(waterTempz1) etc.  
		/// </summary> 
		public class _View
		{
			private 
			unsafe 
			_CompMotor* UpPtr;
			
			unsafe 
			public _View(_CompMotor* ptr)
			{
				this.UpPtr = ptr;
			}

			unsafe 
			public bool ON
			{
				[return: MarshalAs(UnmanagedType.U1)]
				get {
					// Bit 15 of the 16-bit word is the on flag, and bits 0–14 hold Amps.
					return (byte)((*(UInt16 *)UpPtr) >> 15) != 0;
				}
				[param: MarshalAs(UnmanagedType.U1)]
				set {
					// Keeps the low 15 bits of the word and replaces only bit 15 with the new
					// flag.
					_CompMotor* t = UpPtr;
					*(Int16 *)t = (Int16)(((*(UInt16 *)UpPtr) & 32767) | ((value ? 1:0) << 15));
				}
			}
			
			unsafe 
			public int Amps
			{
				get {
					return *(UInt16 *)UpPtr & 32767;
				}
				set {
					// ((old^value)&0x7FFF)^old takes the low 15 bits from value and bit 15 from
					// old. Example: old 0x8005 and value 12 give 0x800C, so ON stays set. Bits of
					// value above 14 are dropped.
					_CompMotor* t = UpPtr;
					*(Int16 *)t = (Int16)((((*(UInt16 *)UpPtr) ^ value) & 32767) ^ (*(UInt16 *)UpPtr));
				}
			}
		}//End class _View
		
		/// <summary>  
		///  Similar to the View class except single value class. It is meant to shortcut things.  
		///  Write ByteArray[j] = (byte)DoArray[t].Value >> 8; ByteArray[j+1] = (byte)DoArray[t].Value.  
		///  instead of. Write ByteArray[j] = (byte)DoArray[t].Int >> 8; ByteArray[j+1] = (byte)DoArray[t].Int etc. 
		/// </summary> 
		public class _ViewInt
		{
			/// <summary>
			/// Points at a whole 16-bit field that is read and written with no masking or scaling,
			/// unlike _View, which splits its word into a flag and a 15-bit value.
			/// </summary>
			private 
			unsafe 
			UInt16* UpPtr;
			
			unsafe 
			public _ViewInt(UInt16* ptr)
			{
				this.UpPtr = ptr;
			}
			
			unsafe 
			public UInt16 Value
			{
				get { return *UpPtr; }
				set {UpPtr[0] = value;}
			}
		}//End class _ViewInt

		
		/// <summary>
		/// A read-only decoder for one entry: DO at byte 36, water temperature at 40, pump amps at
		/// 28, and the flag word at 44.
		/// </summary>
		public class _NorvizoInterface
		{
			private 
			unsafe 
			COMP_AMP_LOG* Ptr;

			
			unsafe 
			public _NorvizoInterface(COMP_AMP_LOG* UpPtr)
			{
				this.Ptr = UpPtr;
			}
			
			unsafe 
			public double DissolvedOxygen
			{
				get {
					// Stored in tenths, so a raw 75 reads as 7.5.
					uint t = (uint)(*(UInt16 *)((nint)Ptr + 32+4));
					return (t)/(double)(10);
				}
			}
			
			unsafe 
			public int WaterTemp
			{
				get {
					var ltptr = Ptr;
					// Bit 0 of the flag word marks Celsius, and the raw value is then returned as
					// it is; otherwise integer arithmetic converts it, so raw 25 gives 25*9/5+32 =
					// 77.
					if ((*(int *)((nint)ltptr + 44) & 1) != 0)
					{
						return *(UInt16 *)((nint)ltptr + 32+8);
					}
					return (*(UInt16 *)((nint)ltptr + 32+8)) * 9 / 5 + 32;
				}
			}
			
			unsafe 
			public double PumpAmps
			{
				get {
					// Byte 28 is the same word as BT[0] and Bamp1T; bit 15 is dropped and the rest
					// is in hundredths, so 1234 reads as 12.34.
					uint t = (uint)(*(UInt16 *)((nint)Ptr + 24+4) & 32767);
					return (t)/(double)(100);
				}
			}
			
			unsafe 
			public bool UTC
			{
				[return: MarshalAs(UnmanagedType.U1)]
				get {
					return (byte)((*(int *)((nint)Ptr + 44)) >> 1 & 1) != 0;
				}
			}
			
			unsafe 
			public string Date
			{
				get {
					
					var tptr = Ptr;
					// Bit 1 chooses UtcTimeConversion over TimeConversion for the DATETIME at byte
					// 0, and Time below follows the same rule.
					if ((*(int *)((nint)tptr + 44) & 2) != 0)
					{
						var t = UTLS.UtcTimeConversion( *(DATETIME *)tptr );
						
						return t.ToShortDateString();
					}
					var d = UTLS.TimeConversion( *(DATETIME *)tptr );
					return d.ToShortDateString();
				}
			}
			
			unsafe 
			public string Time
			{
				get {
					var tptr = Ptr;
					if ((*(int *)((nint)tptr + 44) & 2) != 0)
					{
						var t = UTLS.UtcTimeConversion(*(DATETIME *)tptr);
						return t.ToShortTimeString();
					}
					var t1 = UTLS.TimeConversion( *(DATETIME *)tptr );
					return t1.ToShortTimeString();
				}
			}
		}//End class Interface
		
		/// <summary>
		/// Amp1..Amp12 read bytes 4..26, the same words as the Aerator views; each drops bit 15 and
		/// divides by 10, while the Bamp fields use hundredths.
		/// </summary>
		public class _AmpsInterface
		{
			private 
			unsafe 
			COMP_AMP_LOG* Ptr;
			
			unsafe 
			public _AmpsInterface(COMP_AMP_LOG* UpPtr)
			{
				this.Ptr = UpPtr;
			}
			
			unsafe 
			public double Amp1
			{
				get {
					// Example: the word 0x80FA masks to 250, which reads as 25.0.
					uint t = (uint)(*(UInt16 *)((nint)Ptr + 4) & 32767);
					return (t)/(double)(10);
				}
			}
			
			unsafe 
			public double Amp2
			{
				get {
					uint t = (uint)(*(UInt16 *)((nint)Ptr + 6) & 32767);
					return (t)/(double)(10);
				}
			}
			
			unsafe 
			public double Amp3
			{
				get {
					uint t = (uint)(*(UInt16 *)((nint)Ptr + 8) & 32767);
					return (t)/(double)(10);
				}
			}
			
			unsafe 
			public double Amp4
			{
				get {
					uint t = (uint)(*(UInt16 *)((nint)Ptr + 10) & 32767);
					return (t)/(double)(10);
				}
			}
			
			unsafe 
			public double Amp5
			{
				get {
					uint t = (uint)(*(UInt16 *)((nint)Ptr + 12) & 32767);
					return (t)/(double)(10);
				}
			}
			
			unsafe 
			public double Amp6
			{
				get {
					uint t = (uint)(*(UInt16 *)((nint)Ptr + 14) & 32767);
					return (t)/(double)(10);
				}
			}
			
			unsafe 
			public double Amp7
			{
				get {
					uint t = (uint)(*(UInt16 *)((nint)Ptr + 16) & 32767);
					return (t)/(double)(10);
				}
			}
			
			unsafe 
			public double Amp8
			{
				get {
					uint t = (uint)(*(UInt16 *)((nint)Ptr + 18) & 32767);
					return (t)/(double)(10);
				}
			}
			
			unsafe 
			public double Amp9
			{
				get {
					uint t = (uint)(*(UInt16 *)((nint)Ptr + 20) & 32767);
					return (t)/(double)(10);
				}
			}
			
			unsafe 
			public double Amp10
			{
				get {
					uint t = (uint)(*(UInt16 *)((nint)Ptr + 22) & 32767);
					return (t)/(double)(10);
				}
			}
			
			unsafe 
			public double Amp11
			{
				get {
					uint t = (uint)(*(UInt16 *)((nint)Ptr + 24) & 32767);
					return (t)/(double)(10);
				}
			}
			
			unsafe 
			public double Amp12
			{
				get {
					uint t = (uint)(*(UInt16 *)((nint)Ptr + 26) & 32767);
					return (t)/(double)(10);
				}
			}
			
			unsafe 
			public double Bamp1T
			{
				get {
					// Bamp1T reads byte 28 and Bamp2T byte 30, while Bamp1C and Bamp2C read 32 and
					// 34; these match BT and BC in _LogView.
					uint t = (uint)(*(UInt16 *)((nint)Ptr + 28) & 32767);
					return (t)/(double)(100);
				}
			}
			
			unsafe 
			public double Bamp1C
			{
				get {
					uint t = (uint)(*(UInt16 *)((nint)Ptr + 32) & 32767);
					return (t)/(double)(100);
				}
			}
			
			unsafe 
			public double Bamp2T
			{
				get {
					uint t = (uint)(*(UInt16 *)((nint)Ptr + 30) & 32767);
					return (t)/(double)(100);
				}
			}
			
			unsafe 
			public double Bamp2C
			{
				get {
					uint t = (uint)(*(UInt16 *)((nint)Ptr + 34) & 32767);
					return (t)/(double)(100);
				}
			}
			
			unsafe 
			public string Date
			{
				get {
					var tptr = Ptr;
					if ((*(int *)((nint)tptr + 44) & 2) != 0)
					{
						var t = UTLS.UtcTimeConversion( *(DATETIME *)tptr );
						
						return t.ToShortDateString();
					}
					var d = UTLS.TimeConversion( *(DATETIME *)tptr );
					return d.ToShortDateString();
				}
			}
			
			unsafe 
			public string Time
			{
				get {
					var tptr = Ptr;
					if ((*(int *)((nint)tptr + 44) & 2) != 0)
					{
						var t = UTLS.UtcTimeConversion
						(*(DATETIME *)tptr);
						return t.ToShortTimeString();
					}var t1 = UTLS.TimeConversion( *(DATETIME *)tptr );
					return t1.ToShortTimeString();
				}
			}
		}//End class Interface
		
		/// <summary>
		/// Decodes two DO channels (bytes 36, 38) and two water temperatures (40, 42), all in
		/// tenths, plus bit 15 of each of the 12 aerator words.
		/// </summary>
		public class _QuarozaInterface
		{
			private 
			unsafe 
			COMP_AMP_LOG* Ptr;
			
			unsafe 
			public _QuarozaInterface(COMP_AMP_LOG* UpPtr)
			{
				this.Ptr = UpPtr;
			}
			
			unsafe 
			public double DissolvedOxygen1
			{
				get {
					uint t = (uint)(*(UInt16 *)((nint)Ptr + 32+4));
					return (t)/(double)(10);
				}
			}
			
			unsafe 
			public string WaterTemp1
			{
				get {
					float res;
					COMP_AMP_LOG* tptr;
					uint test;
					tptr = Ptr;
					res = (UInt16)(*(UInt16 *)((nint)tptr+32+8));
					test = (uint)(*(int*)((nint)tptr + 44) & 1);
					
					// The raw value is in tenths of a degree, and 320 is 32.0 in tenths. With bit
					// 0 clear, raw 250 becomes 770 and then "77.0°F"; with bit 0 set it shows as
					// "25.0°C". N1 formatting follows the current culture.
					if( test == 0) res = (float)(res * 9d/5d + 320.0);
					res = (float)(res/10.0);
					if( test != 0)
						return String.Format("{0:N1}", res) + "°C";
					return  String.Format("{0:N1}", res) + "°F";
				}
			}
			
			unsafe 
			public double DissolvedOxygen2
			{
				get {
					uint t = (uint)(*(UInt16 *)((nint)Ptr + 32+6));
					return (t)/(double)(10);
				}
			}
			
			unsafe 
			public string WaterTemp2
			{
				get {
					float res;
					COMP_AMP_LOG* tptr;
					tptr = Ptr;
					res = (UInt16)(*(UInt16 *)((nint)tptr+32+10));
					var t = (uint)(*(int*)((nint)tptr + 44) & 1);
					
					if( t == 0) res = (float)(res * 9d/5d + 320.0);
					res = (float)(res/10.0);
					if(t != 0)
						return String.Format("{0:N1}", res) + "°C";
					return String.Format("{0:N1}", res) + "°F";
				}
			}

			unsafe
			public bool Aer1
			{
				get {
					// A shift by 15 isolates bit 15, the same bit that _View.ON reads.
					return ((byte)((*(UInt16 *)((nint)Ptr + 4)) >> (4*4-1)) & 1) != 0;
				}
			}
			
			unsafe 
			public bool Aer2
			{
				get {
					return ((byte)((*(UInt16 *)((nint)Ptr + 6)) >> (4*4-1)) & 1) != 0;
				}
			}
			
			unsafe 
			public bool Aer3
			{
				get {
					return ((byte)((*(UInt16 *)((nint)Ptr + 8)) >> (4*4-1)) & 1) != 0;
				}
			}
			
			unsafe 
			public bool Aer4
			{
				get {
					return ((byte)((*(UInt16 *)((nint)Ptr + 10)) >> (4*4-1)) & 1) != 0;
				}
			}
			
			unsafe 
			public bool Aer5
			{
				get {
					return ((byte)((*(UInt16 *)((nint)Ptr + 12)) >> (4*4-1)) & 1) != 0;
				}
			}
			
			unsafe 
			public bool Aer6
			{
				get {
					return ((byte)((*(UInt16 *)((nint)Ptr + 14)) >> (4*4-1)) & 1) != 0;
				}
			}
			
			unsafe 
			public bool Aer7
			{
				get {
					return ((byte)((*(UInt16 *)((nint)Ptr + 16)) >> (4*4-1)) & 1) != 0;
				}
			}
			
			unsafe 
			public bool Aer8
			{
				get {
					return ((byte)((*(UInt16 *)((nint)Ptr + 18)) >> (4*4-1)) & 1) != 0;
				}
			}
			
			unsafe 
			public bool Aer9
			{
				get {
					return ((byte)((*(UInt16 *)((nint)Ptr + 20)) >> (4*4-1)) & 1) != 0;
				}
			}
			
			unsafe 
			public bool Aer10
			{
				get {
					return ((byte)((*(UInt16 *)((nint)Ptr + 22)) >> (4*4-1)) & 1) != 0;
				}
			}
			
			unsafe 
			public bool Aer11
			{
				get {
					return ((byte)((*(UInt16 *)((nint)Ptr + 24)) >> (4*4-1)) & 1) != 0;
				}
			}

			unsafe 
			public bool Aer12
			{
				get {
					return ((byte)((*(UInt16 *)((nint)Ptr + 26)) >> (4*4-1)) & 1) != 0;
				}
			}

			// The graph grid shows these two columns, as in the Norvizo and Amps interfaces.
			unsafe 
			public string Date
			{
				get {
					if ((*(int *)((nint)Ptr + 44) & 2) != 0)
						return UTLS.UtcTimeConversion( *(DATETIME *)Ptr ).ToShortDateString();
					return UTLS.TimeConversion( *(DATETIME *)Ptr ).ToShortDateString();
				}
			}

			unsafe 
			public string Time
			{
				get {
					if ((*(int *)((nint)Ptr + 44) & 2) != 0)
						return UTLS.UtcTimeConversion( *(DATETIME *)Ptr ).ToShortTimeString();
					return UTLS.TimeConversion( *(DATETIME *)Ptr ).ToShortTimeString();
				}
			}
		}//End class Interface
		
		/// <summary>
		/// All four properties share the flag word at byte 44: bit 0 Celsius, bit 1 UTC, bits 2–8
		/// solar radiance, bits 9–17 barometric offset, bits 18–28 mains voltage, bits 29–31 time
		/// period. Each setter replaces only its own bits.
		/// </summary>
		public class _QuarozaG2Interface
		{
			private 
			unsafe 
			COMP_AMP_LOG* Ptr;
			
			unsafe 
			public _QuarozaG2Interface(COMP_AMP_LOG* UpPtr)
			{
				this.Ptr = UpPtr;
			}

			unsafe
			public double mainsVoltage
			{
				get
				{
					// Bits 18–28 hold the voltage in tenths, so 1205 reads as 120.5.
					return (uint)(*(int*)((nint)Ptr + (3*16-4)) >> 18 & 2047)/10d;
				}
				set
				{
					// value*10 is truncated, then x ^= (new^x)&mask replaces only bits 18–28 (the
					// mask is 2047<<18). Example: 120.5 stores 1205; values above 204.7 lose their
					// upper bits.
					var tx1 = (COMP_AMP_LOG*)((nint)Ptr + (3*16-4));
					var tx = (int*)tx1;
					*tx ^= (((int)(uint)(value*10d) << 18) ^ *tx) & 536608768;
				}
			}

			unsafe
			public double baroPressure
			{
				get{
					// Shifting left 14 moves bit 17 to bit 31, so the arithmetic right shift by 23
					// sign-extends the 9-bit field. The field is hundredths away from 29.92, so
					// -12 reads as 29.80.
					int tc = (int)(*(int *)((nint)Ptr + (3*16-4))) << 14;
					double res = ((int)(tc >> (9+14))/100d) + 29.92;
					return res;
				}
			}

			unsafe
			public int baroPressureInt
			{
				get {
					int tc = (int)(*(int *)((nint)Ptr + (3*16-4))) << 14;
					int res = (((int)(tc >> (9+14))) + 2992);
					return res;
				}
				set{
					// Stored as the difference from 2992, clamped to -127..127. Example: 3010
					// stores 18, while 3200 stores 127 and reads back as 3119.
					int tx = (value-2992);
					if( tx < -127 ) tx = -127;
					else{
						tx = tx <= 127 ? tx : 127;
					}
					var tx1 = (COMP_AMP_LOG*)((nint)Ptr + (3*16-4));
					var tx2 = (int*)tx1;
					*tx2 ^= ((tx << 9) ^ *tx2) & 0x3FE00;
				}
			}

			unsafe
			public UInt32 solarRadiance
			{
				get{
					// Bits 2–8 give 0..127, and the setter's mask 0x1FC drops any higher bits of
					// value.
					return (uint)(*(UInt32 *)((nint)Ptr + (3*16-4)) >> 2 & 127);
				}
				set {
					var tx1 = (COMP_AMP_LOG*)((nint)Ptr + (3*16-4));
					var tx = (UInt32*)tx1;
					*tx ^= ((value << 2) ^ *tx) & 0x1FC;
				}
			}

			unsafe
			public UInt32 timePeriod
			{
				get{
					// The unsigned shift takes the top 3 bits with no sign extension, giving 0..7.
					return (uint)(*(UInt32 *)((nint)Ptr + (3*16-4)) >> (32-3));
				}
				set {
					var tx = (int*)((nint)Ptr + (3*16-4));
					*tx = (*tx & ((1<<29)-1)) | (int)(value << 29); //Can't "^=" due to sign extension bits (if 1 or 2 is set).
				}
			}
		}//End class Interface
		
		/// <summary>  
		/// This class contains data relative to a previously stored or polled log entry.  
		/// </summary> 
		public class _LogView
		{
			//Provide a view for each log entry.

			unsafe 
			public COMP_AMP_LOG* UpPtr;
			/// <summary>
			/// Aerator views the 12 words at bytes 4..26; BT and BC view 28/30 and 32/34; DO and WT
			/// view 36/38 and 40/42 as raw 16-bit values.
			/// </summary>
			public _View[] Aerator;
			public _View[] BT;
			public _View[] BC;
			public _ViewInt[] DO;
			public _ViewInt[] WT;
			public _NorvizoInterface NorvizoInterface;
			public _QuarozaInterface QuarozaInterface;
			public _AmpsInterface AmpsInterface;
			public _QuarozaG2Interface gen2Interface;
			/// <summary>
			/// The ring slot of this entry, which QuarozaValid and NorvizoValid turn into the
			/// slot's expected date.
			/// </summary>
			public int Pos;
			
			unsafe 
			public _LogView(COMP_AMP_LOG* ptr, int Position)
			{
				UpPtr = ptr;
				Aerator = new _View[12];
				BT = new _View[2];
				BC = new _View[2];
				DO = new _ViewInt[2];
				WT = new _ViewInt[2];
				Pos = Position;
				NorvizoInterface = new _NorvizoInterface(ptr);
				QuarozaInterface = new _QuarozaInterface(UpPtr);
				AmpsInterface = new _AmpsInterface(UpPtr);
				gen2Interface = new _QuarozaG2Interface(UpPtr);
				int j;
				int k;
				// k starts at 4 and steps by 2, covering bytes 4, 6 … 26 for the twelve aerators.
				k = 4;
				for( j = 0; j < 12; j++){
					var t = new _View((_CompMotor*)((nint)UpPtr + k));
					Aerator[j] = t;
					k += 2;
				}
				
				int i;
				// i takes 32 and 34 while j takes 0 and 1: BT at i-4 gives 28/30, BC at i gives
				// 32/34, DO at i+4 gives 36/38, and WT at i+8 gives 40/42.
				for( i = 32, j = 0; i < 36; i += 2){
					var brt = new _View((_CompMotor*)((nint)UpPtr + i - 4));
					BT[j] = brt;
					var bct = new _View((_CompMotor*)((nint)UpPtr + i));
					BC[j] = bct;
					var dot = new _ViewInt((UInt16*)(i + (nint)UpPtr + 4));
					DO[j] = dot;
					var wt = new _ViewInt((UInt16*)(i + (nint)UpPtr + 8));
					WT[j] = wt;
					j += 1;
				}
			}
			
			unsafe 
			public bool UTC
			{
				[return: MarshalAs(UnmanagedType.U1)]
				get {
					return (byte)((*(int *)((nint)UpPtr + 44)) >> 1 & 1) != 0;
				}
				[param: MarshalAs(UnmanagedType.U1)]
				set {
					// 3*16-4 is 44, the same flag word the getter reads; only bit 1 is replaced.
					var tx1 = (COMP_AMP_LOG*)((nint)UpPtr + (3*16-4));
					var tx = (int*)tx1;
					*tx ^= (((value ? 1:0) << 1) ^ *tx) & 2;
				}
			}
			
			unsafe 
			public DateTime TimeDate
			{
				get {
					var tptr = UpPtr;
					// The same bit 1 test as Date and Time; the setter below writes the value
					// without any conversion step.
					if ((*(int *)((nint)tptr + (3*16-4)) & 2) != 0)
					{
						return UTLS.UtcTimeConversion(*(DATETIME *)tptr);
					}
					return UTLS.TimeConversion(*(DATETIME *)tptr);
				}
				set {
					// Callers give the time in the entry's own base, UTC when the flag is set (the
					// ring log's UtcNow, the record time of firmware 2055 and later) and local when
					// it is clear, so it is stored as given either way.
					UTLS.TimeConversion(value, (DATETIME *)UpPtr);
				}
			}
			
			unsafe 
			public bool Celsius
			{
				[return: MarshalAs(UnmanagedType.U1)]
				get {
					return (byte)(*(int *)((nint)UpPtr + 44) & 1) != 0;
				}
				[param: MarshalAs(UnmanagedType.U1)]
				set {
					// Replaces only bit 0, which the water temperature readers use to choose
					// Celsius or Fahrenheit.
					var tx1 = (COMP_AMP_LOG*)((nint)UpPtr + (3*16-4));
					var tx = (int*)tx1;
					*tx ^= (((value ? 1:0)) ^ *tx) & 1;
				}
			}
			
			unsafe 
			public bool QuarozaValid
			{
				[return: MarshalAs(UnmanagedType.U1)] get{
					// The stored time always goes through TimeConversion here, whatever bit 1
					// holds. The entry is valid only when it lies strictly within 5 minutes of its
					// slot date either way: 4 min 59 s passes, exactly 5 min fails.
					var t1 = UTLS.TimeConversion(*(DATETIME *)UpPtr);
					var t2 = UTLS.GetQuarozaDateFromSlot(Pos);
					var t = t2 - t1;
					if(t.TotalMinutes < 5 && t.TotalMinutes > -5){
						return true;
					}
					return false;
				}
				[param: MarshalAs(UnmanagedType.U1)]
				set {
					// Only false has an effect: it sets the time 32 days before now, well outside
					// the window. true leaves the entry unchanged.
					if(!value){
						var a = System.DateTime.Now;
						UTLS.TimeConversion( a.AddDays(-32), (DATETIME *)UpPtr);
					}
				}
			}
			
			unsafe 
			public bool NorvizoValid
			{
				[return: MarshalAs(UnmanagedType.U1)] get{
					// Same ±5-minute rule as QuarozaValid, but measured against the Norvizo slot
					// date.
					var t1 = UTLS.TimeConversion(*(DATETIME *)UpPtr);
					var t2 = UTLS.GetNorvizoDateFromSlot(Pos);
					var t = t2 - t1;
					return t.TotalMinutes < 5 && t.TotalMinutes > -5;
				}
				[param: MarshalAs(UnmanagedType.U1)]
				set {
					if(!value){
						var a = System.DateTime.Now;
						UTLS.TimeConversion( a.AddDays(-32), (DATETIME *)UpPtr);
					}
				}
			}
			
			unsafe 
			public byte[] CopyIn
			{
				set{
					// Needs exactly 48 bytes and overwrites the whole entry, the flag word at 44
					// included.
					if (value.Length != 3*16) {
						throw new Exception("Length must be " + 3*16);
					}
					nint p = new IntPtr(UpPtr);
					System.Runtime.InteropServices.Marshal.Copy(value, 0, p, 3*16);
				}
			}
			
			unsafe 
			public byte[] CopyOut
			{
				get{
					// Returns a separate copy, so later writes to the entry do not change it.
					byte[] h = new byte[3*16];
					nint p = new IntPtr(UpPtr);
					System.Runtime.InteropServices.Marshal.Copy(p, h, 0, 3*16);
					return h;
				}
			}
		}
	}//End class ComputerLog
}//End namespace
