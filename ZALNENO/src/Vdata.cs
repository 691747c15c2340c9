/*
 * Wraps a 68-byte native block of 16-bit current and battery readings that is filled from, or
 * copied to, managed arrays. Every accessor reads a ushort at a fixed base offset plus two bytes
 * per index.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;

namespace ZALNENO{
public unsafe class Vdata : IDisposable
{
	public unsafe VDATA *VD;

	/// <summary>
	/// Aerator slots run from byte 2 to 25, and the buoy test and cal slots follow at 26 and 30. No
	/// index is checked, so Amps(12) reads offset 26, the slot of BuoyTestAmp(0).
	/// </summary>
	public unsafe ushort Amps(int Aerator)
	{
		return *(ushort *)((byte *)this.VD + Aerator * 2 + 2);
	}

	public unsafe ushort BuoyTestAmp(int Buoy)
	{
		return *(ushort *)((byte *)this.VD + Buoy * 2 + 26);
	}

	public unsafe ushort BouyCalAmp(int Buoy)
	{
		return *(ushort *)((byte *)this.VD + Buoy * 2 + 30);
	}

	public unsafe ushort Battery()
	{
		return *(ushort *)((byte *)this.VD + 34);
	}

	/// <summary>
	/// The blow-amp readings repeat the same layout 34 bytes later: aerators at 36–59, test at
	/// 60–63 and cal at 64–67.
	/// </summary>
	public unsafe ushort AeratorBlowAmps(int Aerator)
	{
		return *(ushort *)((byte *)this.VD + Aerator * 2 + 36);
	}

	public unsafe ushort TestBlowAmps(int Buoy)
	{
		return *(ushort *)((byte *)this.VD + Buoy * 2 + 60);
	}

	public unsafe ushort CalBlowAmps(int Buoy)
	{
		return *(ushort *)((byte *)this.VD + Buoy * 2 + 64);
	}

	public static int SizeOf()
	{
		return 68;
	}

	public unsafe Vdata(byte[] ByteArray, int offset)
	{
		this.VD = (VDATA *)Module1.@new(68u);
		this.FillFromArray(ByteArray, offset);
		GC.KeepAlive(this);
	}

	public unsafe Vdata()
	{
		this.VD = (VDATA *)Module1.@new(68u);
		GC.KeepAlive(this);
	}

	private unsafe void ReleaseOnDispose()
	{
		Module1.delete(this.VD);
		GC.KeepAlive(this);
	}

	private unsafe void ReleaseOnFinalize()
	{
		Module1.delete(this.VD);
		GC.KeepAlive(this);
	}

	public unsafe void FillFromArray(byte[] ByteArray, int offset)
	{
		if (ByteArray.Length != offset + 68)
		{
			throw new Exception("Length must be " + 68u.ToString());
		}
		IntPtr destination = new IntPtr((void *)this.VD);
		Marshal.Copy(ByteArray, offset, destination, 68);
	}

	public unsafe byte[] ArrayFromStruct()
	{
		byte[] array = new byte[68];
		IntPtr source = new IntPtr((void *)this.VD);
		Marshal.Copy(source, array, 0, 68);
		return array;
	}

	[HandleProcessCorruptedStateExceptions]
	protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		// Disposal frees and nulls VD, while the finalizer path frees without nulling; Dispose()
		// suppresses the finalizer, so the block is freed only once.
		if (disposing)
		{
			Module1.delete(this.VD);
			this.VD = null;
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

	~Vdata()
	{
		this.Dispose(false);
	}
}
}
