// Stand-in for ThoughtWorks.QRCode.Codec.QRCodeEncoder (ThoughtWorks.QRCode is not served by any
// registry). The code is made by the QRCoder package, at the version and correction level asked
// for; QRCoder chooses the data mode (numeric, alphanumeric or byte) from the text itself.
using System;
using System.Drawing;
using QRCoder;

namespace ThoughtWorks.QRCode.Codec
{
    public class QRCodeEncoder
    {
        public enum ENCODE_MODE
        {
            ALPHA_NUMERIC,
            NUMERIC,
            BYTE
        }

        public enum ERROR_CORRECTION
        {
            L,
            M,
            Q,
            H
        }

        public ENCODE_MODE QRCodeEncodeMode { get; set; } = ENCODE_MODE.BYTE;

        public ERROR_CORRECTION QRCodeErrorCorrect { get; set; } = ERROR_CORRECTION.M;

        /// <summary>Symbol version, 1 to 40; 0 lets the encoder choose the smallest that fits.</summary>
        public int QRCodeVersion { get; set; } = 7;

        /// <summary>Pixels per module of the image.</summary>
        public int QRCodeScale { get; set; } = 4;

        /// <summary>
        /// Throws when the text does not fit the version asked for, as the real encoder does.
        /// </summary>
        public Bitmap Encode(string content)
        {
            if (content == null)
            {
                throw new ArgumentNullException(nameof(content));
            }
            var level = (QRCodeGenerator.ECCLevel)Enum.Parse(typeof(QRCodeGenerator.ECCLevel), QRCodeErrorCorrect.ToString());
            using (var generator = new QRCodeGenerator())
            using (QRCodeData data = generator.CreateQrCode(content, level, false, false, QRCodeGenerator.EciMode.Default, QRCodeVersion > 0 ? QRCodeVersion : -1))
            using (var code = new QRCoder.QRCode(data))
            {
                return code.GetGraphic(QRCodeScale);
            }
        }
    }
}
