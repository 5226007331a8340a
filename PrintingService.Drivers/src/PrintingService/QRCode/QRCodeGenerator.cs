/*
 * Turns a byte payload into a square QR image of qrSize by qrSize bytes, one byte per pixel, with
 * 0 for dark and 1 for light. CreateEx encodes the payload with low error correction and finds a
 * whole-pixel module size by integer division. It then spreads the leftover pixels over evenly
 * spaced rows and columns and has DrawModule fill each module's rectangle row by row through
 * DrawHorizontal. The pixel buffer and the offset table are kept between calls and reused when the
 * sizes match, all under a lock on the instance.
 */
using Net.Codecrete.QrCodeGenerator;
using PrintingService.Utils;
using System;

namespace PrintingService.QRCode
{
    public class QRCodeGenerator
    {
        /// <summary>
        /// Size that _LastPixelArray was allocated for; a new buffer is made only when qrSize
        /// differs.
        /// </summary>
        private int _LastSize;
        /// <summary>
        /// Module size and module count that _Mul was built for; both start at zero, so the first
        /// call always builds the table.
        /// </summary>
        private int _LastModuleSize;
        private int _LastModuleCount;
        private byte[] _LastPixelArray;
        /// <summary>
        /// _Mul[i] is the pixel offset of module i before remainder shifts, that is, i times the
        /// module size.
        /// </summary>
        private int[] _Mul;

        /// <summary>
        /// Source rows for DrawHorizontal: 80 zero bytes for dark and 80 one bytes for light, which
        /// caps one module row at 80 pixels.
        /// </summary>
        private readonly byte[] BLACK_BLOCK = new byte[80]; /* Just init so it's zeroed */
        private readonly byte[] WHITE_BLOCK = new byte[] { 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1 };

        /// <summary>
        /// Returns the cached buffer itself, so a later call with the same qrSize overwrites the
        /// array an earlier call returned.
        /// </summary>
        public byte[] CreateEx(byte[] content, int qrSize)
        {
            Stopwatches.Start("QRCodeGenerator.AcquireLock");
            // Serializes calls, since the buffer, offset table and their cached sizes are instance
            // state shared across calls.
            lock (this)
            {
                Stopwatches.Stop("QRCodeGenerator.AcquireLock");
                Stopwatches.Start("QRCodeGenerator.CreateEx");
                Stopwatches.Start("QRCodeGenerator.CreateEx_Init");
                byte[] pixels;
                if (_LastPixelArray != null && _LastSize == qrSize)
                {
                    pixels = _LastPixelArray;
                }
                else
                {
                    // A reused buffer is not cleared; every pixel is rewritten below because
                    // module widths plus extra pixels sum to exactly qrSize.
                    pixels = new byte[qrSize * qrSize];
                    _LastPixelArray = pixels;
                    _LastSize = qrSize;
                }
                Stopwatches.Stop("QRCodeGenerator.CreateEx_Init");

                Stopwatches.Start("QRCodeGenerator.Encode");
                QrCode qr = QrCode.EncodeBinary(content, QrCode.Ecc.Low);
                // For example, qrSize 100 with a 21-module code gives 4 pixels per module and 16
                // pixels left over.
                int moduleSize = qrSize / qr.Size;
                Stopwatches.Stop("QRCodeGenerator.Encode");
                Stopwatches.Start("QRCodeGenerator.CreateEx_Mul");
                /* If the size or module count are not the same, we need to regenerate the multiplication cache */
                if (_LastModuleSize != moduleSize || _LastModuleCount != qr.Size)
                {
                    _LastModuleSize = moduleSize;
                    _LastModuleCount = qr.Size;
                    _Mul = new int[qr.Size];
                    for (int i = 0; i < qr.Size; i++)
                    {
                        _Mul[i] = i * moduleSize;
                    }
                }
                Stopwatches.Stop("QRCodeGenerator.CreateEx_Mul");

                /* Since we're not resizing according to a whole number, we need to compensate for the remainder */
                int[] remainders = new int[qr.Size];
                int remainder = qrSize % qr.Size;
                Stopwatches.Start("QRCodeGenerator.CalcRemainders");
                // With 16 left over on 21 modules, step is 21/17 ≈ 1.235 and modules 1, 2, 4, 5,
                // 6, 7, 9, 10, 11, 12, 14, 15, 16, 17, 19 and 20 get one extra pixel each.
                decimal step = (decimal)qr.Size / (remainder + 1);
                for (int i = 1; i <= remainder; i++)
                {
                    int target = (int)Math.Round((i) * step);
                    if (target <= qr.Size - 1)
                        remainders[target] = 1;
                    else
                        remainders[qr.Size / 4]++; //Offset the top left a little because we have no space at the bottom right
                }
                Stopwatches.Stop("QRCodeGenerator.CalcRemainders");
                Stopwatches.Start("QRCodeGenerator.CreateEx_CreatePixels");
                // currentY and currentX add up the extra pixels given to earlier rows and columns,
                // shifting later modules so they neither overlap nor leave gaps.
                int currentY = 0;
                for (int y = 0; y < qr.Size; y++)
                {
                    int currentX = 0;
                    int mulY = _Mul[y];
                    for (int x = 0; x < qr.Size; x++)
                    {
                        Stopwatches.Start("QRCodeGenerator.CreateEx_GetModule");
                        // A set module is dark and is written as 0.
                        byte color = qr.GetModule(x, y) ? (byte)0 : (byte)1;
                        int width = moduleSize + remainders[x];
                        int height = moduleSize + remainders[y];
                        Stopwatches.Stop("QRCodeGenerator.CreateEx_GetModule");
                        int offsetX = _Mul[x];
                        Stopwatches.Start("QRCodeGenerator.CreateEx_DrawModule");
                        DrawModule(pixels, qrSize, offsetX + currentX, mulY + currentY, width, height, color);
                        Stopwatches.Stop("QRCodeGenerator.CreateEx_DrawModule");
                        currentX += remainders[x];
                    }
                    currentY += remainders[y];
                }
                Stopwatches.Stop("QRCodeGenerator.CreateEx_CreatePixels");
                Stopwatches.Stop("QRCodeGenerator.CreateEx");
                return pixels;
            }
        }

        private void DrawModule(byte[] pixels, int imageSize, int x, int y, int width, int height, byte color)
        {
            for (int tempY = y; tempY < y + height; tempY++)
            {
                DrawHorizontal(pixels, imageSize, x, tempY, color, width);
            }
        }

        private void DrawHorizontal(byte[] pixels, int imageSize, int x, int y, byte color, int length = 1)
        {
            // A module zero pixels wide, as when qrSize is smaller than the module count, or wider
            // than 80 pixels throws here.
            if (length > BLACK_BLOCK.Length || length <= 0)
                throw new Exception("Invalid block length");

            byte[] src;
            if (color == 0)
                src = BLACK_BLOCK;
            else
                src = WHITE_BLOCK;

            // Row-major layout: pixel (x, y) is at index y * imageSize + x.
            Buffer.BlockCopy(src, 0, pixels, (y * imageSize) + x, length);
        }
    }
}
