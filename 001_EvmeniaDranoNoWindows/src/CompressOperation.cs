/*
 * Converts text to and from compressed forms in two independent pairs: strings go UTF-16, then raw
 * Deflate, then Base64 and back, while files hold UTF-8 text in GZip format through private stream
 * helpers. The formats differ, so text must be read back with the pair that wrote it.
 */
using System;
using System.Text;
using System.IO;
using System.IO.Compression;

namespace Evmenia.DranoNo.Windows
{
	public class CompressOperation
	{
		//压缩字符串
		public static string Compress(string strSource)
		{
			if (strSource == null)
				throw new System.ArgumentException("字符串为空！");
			// Encoding.Unicode is UTF-16 with two bytes per char, so "ab" becomes 4 bytes;
			// Decompress must decode with the same encoding.
			byte[] data = Encoding.Unicode.GetBytes(strSource);
			MemoryStream ms = new MemoryStream();
			System.IO.Compression.DeflateStream DS = new System.IO.Compression.DeflateStream(ms, System.IO.Compression.CompressionMode.Compress, true);
			DS.Write(data, 0, data.Length);
			// Closing the Deflate stream writes its final block, so the data must not be read from
			// ms before this; leaveOpen true keeps ms open for ToArray.
			DS.Close();
			data = ms.ToArray();
			ms.Close();
			return Convert.ToBase64String(data);
		}

		public static string Decompress(string strSource)
		{
			byte[] data = Convert.FromBase64String(strSource);
			MemoryStream ms = new MemoryStream();
			ms.Write(data, 0, data.Length);
			ms.Position = 0;
			System.IO.Compression.DeflateStream DS = new System.IO.Compression.DeflateStream(ms, System.IO.Compression.CompressionMode.Decompress);
			DS.Flush();
			MemoryStream outputStream = new MemoryStream();
			int totalCount = 0;
			//把解压后的数据放入数组
			byte[] decompressBuffer = new byte[4096];
			// Read returns 0 only once the compressed data is used up, so the loop copies
			// 4096-byte chunks until then.
			while ((totalCount = DS.Read(decompressBuffer, 0, decompressBuffer.Length)) > 0)
			{
				outputStream.Write(decompressBuffer, 0, totalCount);
			}
			DS.Close();
			byte[] decompressBytes = outputStream.ToArray();
			outputStream.Close();
			return System.Text.Encoding.Unicode.GetString(decompressBytes, 0, decompressBytes.Length);

		}

		//压缩
		private static void Compress(Stream source, Stream dest)
		{
			// Disposing this stream completes the GZip data, and leaveOpen true leaves dest for
			// the caller to close.
			using (GZipStream stream = new GZipStream(dest, CompressionMode.Compress, true))
			{
				byte[] buffer = new byte[4096];
				int count;
				while ((count = source.Read(buffer, 0, buffer.Length)) > 0)
					stream.Write(buffer, 0, count);
			}
		}

		//压缩字符串到指定文件
		public void CompressString2File(string strSource, string fileName)
		{
			using (MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(strSource)))
			{
				// FileMode.Create overwrites any existing file.
				using (FileStream outStream = new FileStream(fileName, FileMode.Create))
				{
					CompressOperation.Compress(stream, outStream);
				}
			}
		}

		//解压
		private static void Decompress(Stream source, Stream dest)
		{
			using (GZipStream stream = new GZipStream(source, CompressionMode.Decompress, true))
			{
				byte[] buffer = new byte[4096];
				int count;
				while ((count = stream.Read(buffer, 0, buffer.Length)) > 0)
					dest.Write(buffer, 0, count);
			}
		}

		//从指定文件解压缩到字符串
		public static string DecompressFile2String(string fileName)
		{
			using (FileStream stream = new FileStream(fileName, FileMode.Open))
			{
				using (MemoryStream compressStream = new MemoryStream())
				{
					CompressOperation.Decompress(stream, compressStream);
					// The helper has copied every decompressed byte into the memory stream by the
					// time it returns, so the whole text is decoded here.
					return Encoding.UTF8.GetString(compressStream.ToArray());
				}
			}
		}
	}
}
