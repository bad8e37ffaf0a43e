using UnityEngine;
using System.Text;
using System.Collections.Generic;

/// <summary>
/// Reads UTF-8 text out of a byte buffer line by line, keeping a read position that only moves
/// forward.
/// </summary>
public class ByteReader
{
	byte[] mBuffer;
	int mOffset = 0;

	/// <summary>
	/// Text assets loaded turn into byte arrays.
	/// Create a reader from that byte array.
	/// </summary>
	public ByteReader (byte[] bytes) { mBuffer = bytes; }

	/// <summary>
	/// Wrap the specified text asset.
	/// </summary>
	public ByteReader (TextAsset asset) { mBuffer = asset.bytes; }

	/// <summary>
	/// Whether the file has reached the end.
	/// </summary>
	public bool canRead { get { return (mBuffer != null && mOffset < mBuffer.Length); } }

	/// <summary>
	/// Decode a portion of the buffer as UTF-8.
	/// </summary>
	static string ReadLine (byte[] buffer, int start, int count)
	{
		return Encoding.UTF8.GetString(buffer, start, count);
	}

	/// <summary>
	/// Read a single line from the buffer.
	/// </summary>
	public string ReadLine ()
	{
		int max = mBuffer.Length;

		// Skip empty characters
		while (mOffset < max && mBuffer[mOffset] < 32) ++mOffset;

		int end = mOffset;

		if (end < max)
		{
			for (;;)
			{
				// Count the number of characters that form the line
				if (end < max)
				{
					int ch = mBuffer[end++];
					if (ch != '\n' && ch != '\r') continue;
				}
				else ++end;

				// The count drops one byte: the terminator, or the extra ++end on a last line
				// without one. For "ab" at the end of the buffer, end reaches 3, giving 3-0-1 = 2
				// bytes.
				string line = ReadLine(mBuffer, mOffset, end - mOffset - 1);
				mOffset = end;
				return line;
			}
		}
		mOffset = max;
		return null;
	}

	/// <summary>
	/// Assume that the entire file is a collection of key/value pairs.
	/// </summary>
	public Dictionary<string, string> ReadDictionary ()
	{
		var dict = new Dictionary<string, string>();
		char[] separator = new char[] { '=' };
		
		while (canRead)
		{
			string line = ReadLine();
			if (line == null) break;
			if (line.StartsWith("//")) continue;

			// A limit of 2 keeps later '=' inside the value; "key=" or "=x" leaves one entry and
			// the line is dropped.
			string[] split = line.Split(separator, 2, System.StringSplitOptions.RemoveEmptyEntries);
			if (split.Length == 2)
			{
				string key = split[0].Trim();
				// A literal backslash-n becomes a newline; a repeated key overwrites the earlier
				// value.
				string val = split[1].Trim().Replace("\\n", "\n");
				dict[key] = val;
			}
		}
		return dict;
	}
}
