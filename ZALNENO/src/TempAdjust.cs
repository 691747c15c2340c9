using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace ZALNENO
{

	///<summary>.
	///The cpp class TempAdjust stores the basic temp variables.  This class has member variables  
	///that correspond to each response field.  This interface makes decoding the response easier with  
	///pointer references and the creation time is minimal. Stored pointer reference are all  
	///zero based.  
	///</summary>  
	public class TempAdjust : IDisposable
	{
		public 
		unsafe 
		TempAdjustment * TA;
		
		/// <summary> 
		/// An item value is based on MthousandDegreeF = (userTemp + Offset) * Slope. and 
		/// vice-versa to get the offset and slope. 
		/// </summary> 
		public _Item[] Temp;
		public _Item[] RealTemp;
		public System.Object ThreadLock;
		
		unsafe 
		public TempAdjust(byte[] ByteArray, int offset): 
		base()
		{
			
			int i;
			
			// 8-byte block. Temp[0..1] are the words at offsets 0 and 2, and RealTemp[0..1] are
			// the words at offsets 4 and 6.
			TA = (TempAdjustment*)Module1.@new(8);
			Temp = new TempAdjust._Item[2];
			RealTemp = new TempAdjust._Item[2];
			for (i = 0; i < 2; i++)
			{
				var ITempShifted = i * 2;
				{
					var t_ = new TempAdjust._Item( (UInt16 *)((nint)TA + ITempShifted) );
					Temp[i] = t_;
					var t = new TempAdjust._Item((UInt16 *)((nint)(Int16 *)((nint)TA + 4) + ITempShifted));
					RealTemp[i] = t;
				}
			}
			ThreadLock = new System.Object();
			FillFromArray(ByteArray, offset);
			// Keeps this object reachable until the constructor finishes, so the finalizer cannot
			// release TA mid-setup.
			GC.KeepAlive(this);
		}

		unsafe 
		public TempAdjust(): 
		base()
		{
			
			int i;
			
			TA = (TempAdjustment*)Module1.@new(8);
			Temp = new TempAdjust._Item[2];
			RealTemp = new TempAdjust._Item[2];
			for (i = 0; i < 2; i++)
			{
				var ITempShifted = i * 2;
				
				// Only Temp is wired here. RealTemp elements stay null with this constructor.
				var t = new TempAdjust._Item((UInt16 *)((nint)TA + ITempShifted));
				Temp[i] = t;
			}
			ThreadLock = new System.Object();
			
			GC.KeepAlive(this);
		}

		unsafe 
		private void _dispose()
		{

			Module1.delete(TA);
			GC.KeepAlive(this);
		}

		unsafe 
		~TempAdjust()
		{
			_ldispose();
		}

		unsafe 
		private void _ldispose()
		{
			Module1.delete(TA);
			GC.KeepAlive(this);
		}

		public static int SizeOf()
		{
			return 8;
		}

		//Temp.FillFromArrayOffset(Msg.Data, 28);

		unsafe 
		public void FillFromArray(byte[] ByteArray, int offset)
		{
			// The 8 bytes must be the tail of the array. For example, offset 28 needs an array of
			// exactly 36 bytes.
			if (ByteArray.Length != offset + (8)) {
				throw new Exception("Length must be " + (string )8.ToString());
			}
			nint p = new IntPtr(TA);
			System.Runtime.InteropServices.Marshal.Copy(ByteArray, offset, p, 8);
		}

		unsafe 
		public byte[] ArrayFromStruct()
		{
			byte[] t = new byte[8];
			nint p = new IntPtr(TA);
			System.Runtime.InteropServices.Marshal.Copy(p, t, 0, 8);
			return t;
		}
		
		[return: MarshalAs(UnmanagedType.U1)]
		unsafe 
		public bool AreCalibrationSettingsEqual(TempAdjust tempAdjust)
		{
			int res_;
			TempAdjustment* t2;
			TempAdjustment* t1;
			t1 = tempAdjust.TA;
			t2 = TA;
			// Compares only the two Temp words (offsets 0 and 2). RealTemp is ignored, and a null
			// argument throws NullReferenceException.
			if (*(Int16 *)t2 == *(Int16 *)t1 && *(Int16 *)((nint)t2 + 2) == *(Int16 *)((nint)t1 + 2))
			{
				res_ = 1;
			}
			else
				res_ = 0;
			return (byte)res_ != 0;
		}
		[HandleProcessCorruptedStateExceptions]
		unsafe 
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing) {
				if (TA != null) {
					Module1.delete(TA);
					GC.KeepAlive(this);
					// Clearing TA makes a repeated Dispose(true) do nothing.
					TA = (TempAdjustment *)null;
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
			GC.SuppressFinalize(this);
		}

		public class _Item
		{
			unsafe 
			ushort* MyPtr;
			
			unsafe 
			public _Item(UInt16* ptr)
			{
				MyPtr = ptr;
			}
			
			/// <summary>
			/// No word is attached here, so Value must not be used on an item built this way.
			/// </summary>
			public _Item()
			{
			}
			
			unsafe 
			public ushort Value{
				get { return *MyPtr; }
				set { MyPtr[0] = value; }
			}
		}
	}
}//End namespace
