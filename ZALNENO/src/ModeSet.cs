/*
 * Packs a mode type and an on/off state into a two-byte array; it holds no native memory, so its
 * dispose methods release nothing.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;

namespace ZALNENO{
public class ModeSet : IDisposable
{
	/// <summary>
	/// ToArray writes these values as single bytes, so Maintenance becomes 77 and Seine becomes 83.
	/// </summary>
	public enum Type
	{
		Off,
		Maintenance = 77,
		Seine = 83
	}

	public enum State
	{
		Off,
		On
	}

	public ModeSet.Type SetType;

	public ModeSet.State SetState;

	/// <summary>
	/// Byte 0 is the type code; byte 1 is 0 for Off or 1 for On.
	/// </summary>
	public byte[] ToArray()
	{
		byte[] array = new byte[2];
		array[0] = (byte)this.SetType;
		array[1] = (byte)this.SetState;
		return array;
	}

	public ModeSet(ModeSet.Type T, ModeSet.State S)
	{
		this.SetType = T;
		this.SetState = S;
	}

	public ModeSet()
	{
		this.SetType = ModeSet.Type.Off;
		this.SetState = ModeSet.State.Off;
	}

	private void ReleaseOnDispose()
	{
	}

	private void ReleaseOnFinalize()
	{
	}

	[HandleProcessCorruptedStateExceptions]
	protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		if (!disposing)
		{
			this.ReleaseOnFinalize();
		}
	}

	public void Dispose()
	{
		this.Dispose(true);
		GC.SuppressFinalize(this);
	}

	~ModeSet()
	{
		this.Dispose(false);
	}
}
}
