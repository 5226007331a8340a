// Stand-in for Net.Codecrete.QrCodeGenerator's QrCode, which no package registry here serves:
// only the members 014's QRCodeGenerator calls. The encoding itself is ZXing.Net's.
using System.Collections.Generic;
using System.Text;
using ZXing;
using ZXing.QrCode.Internal;

namespace Net.Codecrete.QrCodeGenerator
{
    public class QrCode
    {
        public enum Ecc
        {
            Low,
            Medium,
            Quartile,
            High
        }

        private readonly ByteMatrix _Matrix;

        private QrCode(ByteMatrix matrix)
        {
            _Matrix = matrix;
        }

        /// <summary>Modules per side.</summary>
        public int Size => _Matrix.Width;

        /// <summary>True for a dark module.</summary>
        public bool GetModule(int x, int y)
        {
            return _Matrix[x, y] == 1;
        }

        /// <summary>Encodes the bytes in byte mode, as they are (ISO-8859-1 maps each byte to itself).</summary>
        public static QrCode EncodeBinary(byte[] data, Ecc ecl)
        {
            var levels = new[] { ErrorCorrectionLevel.L, ErrorCorrectionLevel.M, ErrorCorrectionLevel.Q, ErrorCorrectionLevel.H };
            var hints = new Dictionary<EncodeHintType, object> { { EncodeHintType.CHARACTER_SET, "ISO-8859-1" } };
            string content = Encoding.Latin1.GetString(data);
            return new QrCode(ZXing.QrCode.Internal.Encoder.encode(content, levels[(int)ecl], hints).Matrix);
        }
    }
}
