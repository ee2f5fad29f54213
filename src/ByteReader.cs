/*
 * Reads a byte buffer as UTF-8 text one line at a time, with mOffset as a cursor that only moves
 * forward. ReadDictionary uses that to build a key/value table from lines shaped like key=value.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Class used to read 8-bit values from the binary array.
/// </summary>

public class ByteReader
{
	byte[] mBuffer;
	int mOffset = 0;

	public ByteReader (byte[] bytes) { mBuffer = bytes; }

	/// <summary>
	/// Convenience function that converts the text asset into bytes in order to start reading it.
	/// </summary>

	public ByteReader (TextAsset asset) { mBuffer = asset.bytes; }

	/// <summary>
	/// Whether there is something to read.
	/// </summary>

	public bool canRead { get {return mBuffer != null && mOffset < mBuffer.Length; } }

	/// <summary>
	/// Convert the specified range of the buffer into a string.
	/// </summary>

	static string ReadLine (byte[] buffer, int start, int count)
	{
		return System.Text.Encoding.UTF8.GetString(buffer, start, count);
	}

	/// <summary>
	/// Read a single line from the buffer.
	/// </summary>

	public string ReadLine ()
	{
		int max = mBuffer.Length;

		// Skip past carriage return and newline characters used for padding
		while (mOffset < max && mBuffer[mOffset] < 32) ++mOffset;

		int end = mOffset;

		if (end < max)
		{
			for (; end < max; ++end)
			{
				int ch = mBuffer[end];
				if (ch == '\n' || ch == '\r') break;
			}

			string line = ReadLine(mBuffer, mOffset, end - mOffset);
			// The cursor moves past a single terminator. The second byte of a CRLF pair is dropped
			// by the skip loop on the next call.
			mOffset = end + 1;
			return line;
		}
		// Null comes back only when nothing but control bytes remain.
		mOffset = max;
		return null;
	}

	/// <summary>
	/// Assuming that the bytes represent a string splitting its values using the '=' sign, read all pairs into a dictionary.
	/// </summary>

	public Dictionary<string, string> ReadDictionary ()
	{
		Dictionary<string, string> dict = new Dictionary<string, string>();
		char[] separator = new char[] { '=' };

		while (canRead)
		{
			string line = ReadLine();
			if (line == null) break;
			// A comment line must start with // straight after the skipped control bytes. A
			// leading space makes it ordinary text.
			if (line.StartsWith("//")) continue;

			// The split happens at the first = only, so values may contain =. Because empty parts
			// are removed, lines like "=x" or "key=" give one part and are dropped. A repeated key
			// keeps the later value. A literal \n in a value becomes a real newline.
			string[] split = line.Split(separator, 2, System.StringSplitOptions.RemoveEmptyEntries);

			if (split.Length == 2)
			{
				string key = split[0].Trim();
				string val = split[1].Trim().Replace("\\n", "\n");
				dict[key] = val;
			}
		}
		return dict;
	}
}
