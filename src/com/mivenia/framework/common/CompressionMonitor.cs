/*
 * Declares two delegate types that take a file name, one for compression and one for
 * decompression.
 */
using System;
using System.IO.Compression;

namespace com.mivenia.framework.common
{
	#region public delegates

	public delegate void CompressionFileCompressedEvent(String filename);
	public delegate void CompressionFileDeCompressedEvent(String filename);

	#endregion

}
