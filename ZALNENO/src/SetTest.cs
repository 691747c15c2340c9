/*
 * Packs a buoy number and a test state into a two-byte array; it holds no native memory, so its
 * dispose methods release nothing.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;

namespace ZALNENO{
public class SetTest : IDisposable
{
	public enum State
	{
		None,
		Test,
		Cal,
		RockPumps,
		/// <summary>
		/// These names are aliases with the same values 1, 2 and 3, so either spelling writes the
		/// same byte.
		/// </summary>
		START_TEST = Test, START_CAL = Cal, CYCLE_PUMPS = RockPumps
	}

	public int Buoy;

	public SetTest.State SetState;

	public byte[] ToArray()
	{
		byte[] array = new byte[2];
		// Buoy is cut to its low byte, so a buoy number of 258 is written as 2.
		array[0] = (byte)this.Buoy;
		array[1] = (byte)this.SetState;
		return array;
	}

	public SetTest(int buoy, SetTest.State S)
	{
		this.Buoy = buoy;
		this.SetState = S;
	}

	public SetTest()
	{
		this.Buoy = 0;
		this.SetState = SetTest.State.None;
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

	~SetTest()
	{
		this.Dispose(false);
	}
}
}
