/*
 * Wraps a 16 byte health beat record held in unmanaged memory and decodes its fields on demand.
 * Both constructors allocate the block through Module1. The byte array constructor also copies the
 * record in, while the parameterless one leaves filling to a later FillFromArray call. Each
 * accessor reads straight from that block, so none may be used after Dispose has freed it and set
 * the pointer to null.
 */
using System;
using System.Runtime.InteropServices;
using System.Xml.Serialization;

namespace ZALNENO
{
    /// <summary>
    /// Health beat status decoded from a 16 byte transmit status record
    /// </summary>

    public class HbStatus : IDisposable
    {
        /// <summary>
        /// Unmanaged copy of the 16 byte health beat record
        /// </summary>
        unsafe public Transmit_Status* HBinfo;

        /// <param name="ByteArray">Array as delivered to app in serial port data (.DATA)</param>
        unsafe public HbStatus(byte[] ByteArray, int offset)
        {
            HBinfo = (Transmit_Status*)Module1.@new(16);
            FillFromArray(ByteArray, offset);
            // KeepAlive keeps the object reachable until this point, so its finalizer cannot free
            // HBinfo while the constructor is still filling it.
            GC.KeepAlive(this);
        }

        unsafe public HbStatus()
        {
            HBinfo = (Transmit_Status*)Module1.@new(16);
            GC.KeepAlive(this);
        }

        unsafe void HbStatus_()
        {
            Module1.delete(HBinfo);
            GC.KeepAlive(this);
        }

        unsafe public ushort SourceID() { return (ushort)HBinfo->SourceID; }

        unsafe public ushort TID() { return (ushort)HBinfo->TID; }

        unsafe public ushort DO() { return (ushort)HBinfo->DO; }

        unsafe public short WT() { return (short)HBinfo->WT; }

        /// <summary>
        /// The low five bits of VersionBits hold the flags read by the methods below, so shifting
        /// right by 5 leaves the version number.
        /// </summary>
        unsafe public int IntVersion() { return (ushort)((ushort)HBinfo->VersionBits >> 5); }

        unsafe public Boolean ProbeRange() {return (((byte)(((HBinfo->VersionBits & 0x0001) > 0) ? 1 : 0)) != 0); }

        unsafe public Boolean BuoyService() { return (((byte)(((HBinfo->VersionBits & 0x0002) > 0) ? 1 : 0)) != 0); }

        unsafe public Boolean ProbeUnstable() { return (((byte)(((HBinfo->VersionBits & 0x0004) > 0) ? 1 : 0)) != 0); }

        unsafe public Boolean TempRange() { return (((byte)(((HBinfo->VersionBits & 0x0008) > 0) ? 1 : 0)) != 0); }

        unsafe public Boolean Future() { return (((byte)(((HBinfo->VersionBits & 0x0010) > 0) ? 1 : 0)) != 0); }

        /// <summary>
        /// Formats the version number as d.dd.d from its thousands, hundreds, tens and units
        /// digits, so 1234 becomes "1.23.4". A number of 10000 or more puts a character past '9' in
        /// the first place.
        /// </summary>
        unsafe public string Version()
        {
            string V = "";
            V += (char)((ushort)(HBinfo->VersionBits >> 5) / 1000 + 48);
            V += '.';
            V += (char)((ushort)((HBinfo->VersionBits >> 5) % 1000) / 100 + 48);
            V += (char)((ushort)((HBinfo->VersionBits >> 5) % 100) / 10 + 48);
            V += '.';
            V += (char)((ushort)((HBinfo->VersionBits >> 5) % 10) + 48);
            return V;
        }

        unsafe public int Battery() { return (int)HBinfo->Battery; }

        /// <summary>
        /// Bit 0 of WaterTemp is the sleep flag, and calWaterTemp shifts it off before scaling.
        /// </summary>
        unsafe public Boolean Sleep() { return (((byte)((HBinfo->WaterTemp & 0x01) > 0 ? 1 : 0)) != 0); }
        
        /// <summary>
        /// For example a raw value of 41 gives Sleep true and (41 &gt;&gt; 1) * 5 = 100.
        /// </summary>
        unsafe public int calWaterTemp() { return (HBinfo->WaterTemp >> 1) * 5; }

        unsafe public void FillFromArray(byte[] ByteArray, int offset)
        {
            // The array must end exactly at the record, so with offset 4 only a 20 byte array
            // passes.
            if (ByteArray.Length != (int)(offset + 16))
            {
                throw new Exception("Length must be " + (int)16);
            }

            // Marshal copy gets the array elements into the structure using the .net builtin memcopy function
            IntPtr gCHandle = new IntPtr(HBinfo);
            Marshal.Copy(ByteArray, offset, gCHandle, (int)16);
        }

        #region Dispose
        /// <summary>
        /// Dispose frees the block and then suppresses this finalizer, so the block is freed once.
        /// </summary>
        ~HbStatus() { HbStatus_(); }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        unsafe protected virtual void Dispose(Boolean disposing)
        {
            if ((disposing == false))
            {
                HbStatus_();
                return;
            }
            {
                Module1.delete(HBinfo);
                HBinfo = null;
                GC.KeepAlive(this);
                return;
            }
        }

        unsafe public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
