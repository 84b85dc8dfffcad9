// Stand-in for Unity's screen capture: as nothing is rendered, a capture is a blank (black) PNG the size of the screen.
using System;
using System.Buffers.Binary;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace UnityEngine
{
    public static partial class Application
    {
        /// <summary>
        /// Writes the screen (Screen.width x Screen.height, 8-bit RGB, all black) as a PNG file at
        /// the path.
        /// </summary>
        public static void CaptureScreenshot(string filename)
        {
            int width = Screen.width;
            int height = Screen.height;
            // Each scanline is its filter byte (0, none) and then its pixels.
            byte[] scanlines = new byte[(width * 3 + 1) * height];
            MemoryStream idat = new MemoryStream();
            using (ZLibStream zlib = new ZLibStream(idat, CompressionLevel.Optimal, true))
                zlib.Write(scanlines, 0, scanlines.Length);

            byte[] ihdr = new byte[13];
            BinaryPrimitives.WriteInt32BigEndian(ihdr, width);
            BinaryPrimitives.WriteInt32BigEndian(ihdr.AsSpan(4), height);
            ihdr[8] = 8; // bit depth
            ihdr[9] = 2; // colour type: RGB; compression, filter and interlace methods stay 0
            using (FileStream png = File.Create(filename))
            {
                png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
                WriteChunk(png, "IHDR", ihdr);
                WriteChunk(png, "IDAT", idat.ToArray());
                WriteChunk(png, "IEND", new byte[0]);
            }
        }

        /// <summary>
        /// A PNG chunk: its length, type and data, then the CRC-32 of type and data.
        /// </summary>
        private static void WriteChunk(Stream png, string type, byte[] data)
        {
            byte[] chunk = new byte[data.Length + 12];
            BinaryPrimitives.WriteInt32BigEndian(chunk, data.Length);
            Encoding.ASCII.GetBytes(type, 0, 4, chunk, 4);
            data.CopyTo(chunk, 8);
            BinaryPrimitives.WriteUInt32BigEndian(chunk.AsSpan(data.Length + 8), Crc32.Of(chunk, 4, data.Length + 4));
            png.Write(chunk, 0, chunk.Length);
        }
    }

    internal static class Crc32
    {
        /// <summary>
        /// CRC-32 (the polynomial of zlib and PNG) of count bytes from offset.
        /// </summary>
        internal static uint Of(byte[] bytes, int offset, int count)
        {
            uint crc = 0xFFFFFFFFu;
            for (int n = offset; n < offset + count; ++n)
            {
                crc ^= bytes[n];
                for (int i = 0; i < 8; ++i)
                    crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320u : crc >> 1;
            }
            return ~crc;
        }
    }
}
