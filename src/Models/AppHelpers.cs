/*
 * Gzip-compresses and decompresses whole byte arrays in memory, so bytes from Compress passed to
 * Decompress come back as the original input.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace ipra.Models
{
    public class AppHelpers
    {
        public static byte[] Decompress(byte[] data)
        {
            // A null data array throws from the MemoryStream constructor before any decompression
            // starts.
            using (var source = new MemoryStream(data))
            using (var gzipStream = new GZipStream(source, CompressionMode.Decompress))
            using (var output = new MemoryStream())
            {
                gzipStream.CopyTo(output);
                return output.ToArray();
            }
        }

        public static byte[] Compress(byte[] data)
        {
            using (var output = new MemoryStream())
            {
                using (var gzipStream = new GZipStream(output, CompressionMode.Compress))
                {
                    gzipStream.Write(data, 0, data.Length);
                    // Closing flushes the remaining gzip data and footer into output; ToArray
                    // still works on the closed MemoryStream, and without the close the returned
                    // bytes would be incomplete.
                    gzipStream.Close();
                    return output.ToArray();
                }
            }
        }
    }
}
