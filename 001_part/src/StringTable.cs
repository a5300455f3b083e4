/*
 * Maps numeric ids to strings: bct(id) returns an underscore followed by the id's decimal digits,
 * and Get forwards to it, so bct(42) yields "_42". The static constructor inspects the call stack,
 * sets frameFlags and adds a key built from XORed constants to seed.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.CompilerServices;

internal static partial class StringTable
{

	private static byte[] keyBytes;
	private static byte[] dataBytes;

	private static int position;
	private static int length;

	private static short marker;
	private static FrameFlags frameFlags;

	private static int seed;

	private static ConcurrentDictionary<int, string> cache;

	private static StreamBuffer buffer;

	[MethodImpl(MethodImplOptions.NoInlining)]
	static StringTable()
	{
		int seedA = 1237993923, seedB = seedA ^ 733230301;
		cache = new ConcurrentDictionary<int, string>();
		int skip = 2;
		// The trace skips two frames, and skip is then reset to 0, so GetFrame(0) is the first
		// frame after the skipped ones. If no such frame exists, the full trace is used at index
		// 1.
		StackTrace trace = new StackTrace(skip, false);
		skip -= 2;
		StackFrame frame = trace.GetFrame(skip);
		int frameIndex = skip;
		if (frame == null)
		{
			trace = new StackTrace();
			frameIndex = 1;
			frame = trace.GetFrame(frameIndex);
		}
		int key = ~-(-~-~-~~-~(-321595036 + seedA + seedB)) ^ ~-~-(-~~-~(-1718720262 - seedA - seedB));
		MethodBase methodBase = frame != null ? frame.GetMethod() : null;
		if (frame != null)
		{
			key ^= ~-~-(-~~-~(-957232352 ^ seedA ^ seedB));
		}
		Type type = methodBase != null ? methodBase.DeclaringType : null;
		// Exactly one of three branches runs, based on the declaring type of the frame's method:
		// RuntimeMethodHandle, no type, or any other type.
		if (type == typeof(RuntimeMethodHandle))
		{
			key ^= seedA + 1404517446 + seedB + skip;
			frameFlags |= FrameFlags.RuntimeCaller;
		}
		else if (type == null)
		{
			// With no declaring type, the frame counts as verified only if it still has a method.
			if (bct(trace, frameIndex))
			{
				frameFlags |= FrameFlags.Verified;
				key ^= -~-~-~~-~(-733243712 ^ seedA ^ seedB) - skip;
			}
			else
			{
				key ^= -~-~-~~-~(seedA + 1404479594 + seedB);
				frameFlags = FrameFlags.Unverified | frameFlags;
			}
		}
		else
		{
			frameFlags |= FrameFlags.Verified;
			key ^= -~-~~-(-~~(-1404540674 - seedA - seedB)) - skip;
		}
		// The key is added to seed, not assigned, so seed keeps any value it already had.
		seed += key;
	}

	[Flags]
	private enum FrameFlags
	{
		RuntimeCaller = 1,
		Verified = 2,
		Unverified = 4
	}

	/// <summary>
	/// The text stands hidden: "_" and the id's decimal digits.
	/// </summary>
	internal static string bct(int id)
	{
		return "_" + id.ToString();
	}

	internal static string Get(int id)
	{
		return bct(id);
	}

	/// <summary>
	/// Whether the trace has a frame with a method at the index.
	/// </summary>
	private static bool bct(StackTrace trace, int index)
	{
		// GetFrame returns null for an index outside the trace, so this also returns false in that
		// case.
		StackFrame frame = trace.GetFrame(index);
		return frame != null && frame.GetMethod() != null;
	}

	private sealed class StreamBuffer
	{

		public StreamBuffer(System.IO.Stream stream)
		{
			this.stream = stream;
			// A 4-byte scratch buffer is allocated for each stream.
			this.readBuffer = new byte[4];
		}

		private System.IO.Stream stream;
		private byte[] readBuffer;
	}

}
