using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace ZALNENO
{
    
    /// <summary>
    /// A Probe Calibration or Test log.
    /// </summary>
    public class BuoyLogView: IDisposable
    {
        #region pinned members

        public unsafe buoy_log_group_t* buoyLog;
        public unsafe BuoyRunLog* runLog;

        public enum probe_log_t
        {
            PROBE_CAL_LOG,
            PROBE_TEST_LOG
        }

        #endregion
        public BuoyLog data;

        /// <summary>
        /// Creates and initializes a managed BuoyLogView object.
        /// </summary>
        public unsafe BuoyLogView(byte[] ByteArray)
        {
            buoyLog = (buoy_log_group_t*) Module1.@new((uint)sizeof(buoy_log_group_t));
            runLog = (BuoyRunLog*)Module1.@new((uint)sizeof(BuoyRunLog));
            data = new BuoyLog();
            
            this.FillFromArray(ByteArray);

            // The three masked writes in the loop copy bits 0-13, then bit 14, then bit 15 of the
            // short at arg2 + 2. Together they replace all 16 bits, so nothing left in runLog
            // survives. On little-endian hosts that short is the entry's high half.
            int arg2 = 8;
            int arg1 = 128;
            // Each 4-byte entry after the first 8 bytes of buoyLog is split in two. Its low 16
            // bits go to runLog at arg1 - 128 and its high 16 bits to runLog at arg1. The entry at
            // offset 8 fills runLog bytes 0-1 and 128-129, and the one at 12 fills bytes 2-3 and
            // 130-131.
            while (arg2 < sizeof(buoy_log_group_t))
            {
                *((short*)((byte*)runLog + arg1)) = (short)(((*(short*)((byte*)buoyLog + arg2 + 2)) ^ (*((short*)((byte*)runLog + arg1)))) & 16383 ^ (*((short*)((byte*)runLog + arg1))));
                *((short*)((byte*)runLog + arg1)) = (short)(((*(short*)((byte*)buoyLog + arg2 + 2)) ^ (*((short*)((byte*)runLog + arg1)))) & 16384 ^ (*((short*)((byte*)runLog + arg1))));
                *((short*)((byte*)runLog + arg1)) = (short)((*(short*)((byte*)buoyLog + arg2 + 2)) & 32768 | (*((ushort*)((byte*)runLog + arg1))) & 32767);
                *((short*)((byte*)runLog + arg1 - 128)) = (short)(*((int*)((byte*)buoyLog + arg2)));
                arg2 = arg2 + 4;
                arg1 = arg1 + 2;
            }

            // The 256 bytes of runLog become the contents of data.
            byte[] tempArray = new byte[256];
            IntPtr addr = new IntPtr(runLog);
            Marshal.Copy(addr, tempArray, 0, 256);
            data.FillFromArray(tempArray, 0);

            System.GC.KeepAlive(this);
        }


        /// <summary>
        /// Creates and initializes a managed BuoyLog object.
        /// </summary>
        public unsafe BuoyLogView()
        {
            buoyLog = (buoy_log_group_t*)Module1.@new((uint)sizeof(buoy_log_group_t));
            runLog = (BuoyRunLog*)Module1.@new((uint)sizeof(BuoyRunLog));
            data = new BuoyLog();
            System.GC.KeepAlive(this);
        }

        private void _Dispose()
        {
            _Dispose(true);
        }

        private unsafe void _Dispose(bool disposing)
        {
            // Both native blocks are freed and both pointers are cleared, so a second Dispose frees
            // nothing.
            Module1.delete(buoyLog);
            buoyLog = null;
            Module1.delete(runLog);
            runLog = null;
            System.GC.KeepAlive(this);
        }
        
        
        // The following methods hide members of the native class.

        public static unsafe int SizeOf()
        {
            return sizeof (buoy_log_group_t);
        }



        // Public GetAccessors and SetAccessors
        /// <summary>
        /// Fills in the underlying native object from 
        /// a managed byte array. The array length must 
        /// be sizeof(buoy_log_group_t). 
        /// </summary>
        public unsafe void FillFromArray(byte[] ByteArray)
        {
            // The array must be exactly one record long; a null array throws
            // NullReferenceException.
            if (ByteArray.Length != sizeof(buoy_log_group_t)) throw new Exception("Length must be " + sizeof(buoy_log_group_t));
            IntPtr addr = new IntPtr(buoyLog);       // Gets the address of the native object. 
            Marshal.Copy(ByteArray, 0, addr, sizeof(buoy_log_group_t));           // Copies the byte array into the native object.
        }

        /// <summary>
        /// Access to the timestamp
        /// </summary>
        public unsafe ValueType timeStamp
        {
            get { return UTLS.UtcTimeConversion(buoyLog->timeStamp); }
        }

        /// <summary>
        /// Access to the unsigned int logType in bitfield combo.  [int]
        /// </summary>
        public unsafe probe_log_t logType
        {
            // Bits 4-7 hold the log type and bits 0-3 the buoy index, so a byte of 0x13 reads as
            // PROBE_TEST_LOG for buoy 3. Type values 2 to 15 come back as undefined enum values.
            get { return (probe_log_t)((buoyLog->buoyIndex_probeLogType >> 4) & 15); }
        }

        /// <summary>
        /// Access to the unsigned int buoyIndex in bitfield combo.  [int]
        /// </summary>
        public unsafe int buoyIndex
        {
            get { return buoyLog->buoyIndex_probeLogType & 15; }
        }

        #region Dispose Pattern
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                _Dispose();
            }
            else
            {
                _Dispose();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion



    }
}
