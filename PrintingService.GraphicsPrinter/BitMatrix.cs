using System;

namespace PrintingService.GraphicsPrinter
{
    /// <summary>
    /// A monochrome image; true is a dark (printed) pixel.
    /// </summary>
    public class BitMatrix
    {
        public BitMatrix(int width, int height)
        {
            Width = width;
            Height = height;
            Rows = new BitRow[height];
            for (int y = 0; y < height; y++)
                Rows[y] = new BitRow(width);
        }

        public int Width { get; }
        public int Height { get; }
        public BitRow[] Rows { get; }

        public bool Get(int x, int y)
        {
            return Rows[y].Get(x);
        }

        /// <summary>
        /// Points outside the matrix are ignored, so callers may draw shapes that cross the edge.
        /// </summary>
        public void Set(int x, int y, bool value)
        {
            if (x < 0 || y < 0 || x >= Width || y >= Height)
                return;
            Rows[y].Set(x, value);
        }

        /// <summary>
        /// Reads an uncompressed BMP (1, 4, 8, 24 or 32 bits per pixel); a pixel darker than half
        /// brightness becomes a dark pixel.
        /// </summary>
        public static BitMatrix FromBmpBytes(byte[] bmp)
        {
            if (bmp == null || bmp.Length < 54 || bmp[0] != 'B' || bmp[1] != 'M')
                throw new ArgumentException("Not a BMP image.");
            int dataOffset = BitConverter.ToInt32(bmp, 10);
            int headerSize = BitConverter.ToInt32(bmp, 14);
            int width = BitConverter.ToInt32(bmp, 18);
            int height = BitConverter.ToInt32(bmp, 22);
            int bitsPerPixel = BitConverter.ToInt16(bmp, 28);
            int compression = BitConverter.ToInt32(bmp, 30);
            if (compression != 0 && compression != 3)
                throw new NotSupportedException("Compressed BMP images are not supported.");
            bool topDown = height < 0;
            height = Math.Abs(height);
            int paletteOffset = 14 + headerSize;
            int stride = (width * bitsPerPixel + 31) / 32 * 4;

            var result = new BitMatrix(width, height);
            for (int row = 0; row < height; row++)
            {
                int y = topDown ? row : height - 1 - row;
                int rowStart = dataOffset + row * stride;
                for (int x = 0; x < width; x++)
                {
                    int r, g, b;
                    if (bitsPerPixel >= 24)
                    {
                        int p = rowStart + x * (bitsPerPixel / 8);
                        b = bmp[p]; g = bmp[p + 1]; r = bmp[p + 2];
                    }
                    else
                    {
                        int bitIndex = x * bitsPerPixel;
                        int value = (bmp[rowStart + bitIndex / 8] >> (8 - bitsPerPixel - bitIndex % 8)) & ((1 << bitsPerPixel) - 1);
                        int p = paletteOffset + value * 4;
                        b = bmp[p]; g = bmp[p + 1]; r = bmp[p + 2];
                    }
                    result.Rows[y].Set(x, (r * 299 + g * 587 + b * 114) / 1000 < 128);
                }
            }
            return result;
        }
    }

    public class BitRow
    {
        private readonly byte[] _Bytes;

        public BitRow(int width)
        {
            Width = width;
            _Bytes = new byte[(width + 7) / 8];
        }

        public int Width { get; }

        public bool Get(int x)
        {
            return (_Bytes[x >> 3] & (0x80 >> (x & 7))) != 0;
        }

        public void Set(int x, bool value)
        {
            if (value)
                _Bytes[x >> 3] |= (byte)(0x80 >> (x & 7));
            else
                _Bytes[x >> 3] &= (byte)~(0x80 >> (x & 7));
        }

        /// <summary>
        /// The row packed 8 pixels a byte, leftmost pixel in the highest bit, dark = 1: the raster
        /// layout of ESC/POS GS v 0.
        /// </summary>
        public byte[] GetByteArray()
        {
            return _Bytes;
        }
    }

    public static class BitMatrixByteArrayConverter
    {
        /// <summary>
        /// One byte a pixel, row after row; 0 is dark, anything else light.
        /// </summary>
        public static BitMatrix ByteArrayToBitMatrix(int width, int height, byte[] pixels)
        {
            var result = new BitMatrix(width, height);
            for (int y = 0; y < height; y++)
                for (int x = 0; x < width; x++)
                    if (pixels[y * width + x] == 0)
                        result.Rows[y].Set(x, true);
            return result;
        }
    }
}
