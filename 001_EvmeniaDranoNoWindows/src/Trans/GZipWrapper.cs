using System;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace Evmenia.DranoNo.Windows.Trans
{
    /// <summary>
    /// GZip 压缩：上传的大块数据为 UTF-8 文本经 GZip 压缩后的 Base64；RDS 下载的 .txt 为 GZip 文件
    /// </summary>
    public static class GZipWrapper
    {
        public static string Compress(string text)
        {
            byte[] data = Encoding.UTF8.GetBytes(text);
            using (MemoryStream output = new MemoryStream())
            {
                using (GZipStream zip = new GZipStream(output, CompressionMode.Compress))
                {
                    zip.Write(data, 0, data.Length);
                }
                return Convert.ToBase64String(output.ToArray());
            }
        }

        public static void DeCompressFile(string sourceFile, string destFile)
        {
            using (FileStream input = File.OpenRead(sourceFile))
            using (GZipStream zip = new GZipStream(input, CompressionMode.Decompress))
            using (FileStream output = File.Create(destFile))
            {
                zip.CopyTo(output);
            }
        }
    }
}
