// Stand-in for the ThoughtWorks QRCode library, which no registry serves.
// Only the members that Program.cs uses; the encoding is handed on to QRCoder.
using System;
using System.Drawing;
using QRCoder;

namespace ThoughtWorks.QRCode.Codec
{
    public class QRCodeEncoder
    {
        public enum ENCODE_MODE { BYTE }
        /// <summary>
        /// Only M here, while the ThoughtWorks library also offers L, Q and H.
        /// </summary>
        public enum ERROR_CORRECTION { M }

        public ENCODE_MODE QRCodeEncodeMode { get; set; }
        public ERROR_CORRECTION QRCodeErrorCorrect { get; set; }
        public int QRCodeVersion { get; set; }
        public int QRCodeScale { get; set; }

        public Bitmap Encode(string content)
        {
            QRCodeGenerator.ECCLevel level = (QRCodeGenerator.ECCLevel)Enum.Parse(typeof(QRCodeGenerator.ECCLevel), QRCodeErrorCorrect.ToString());
            bool forceUtf8 = QRCodeEncodeMode == ENCODE_MODE.BYTE;
            QRCodeData data = new QRCodeGenerator().CreateQrCode(content, level, forceUtf8, false, QRCodeGenerator.EciMode.Default, QRCodeVersion);
            return new QRCoder.QRCode(data).GetGraphic(QRCodeScale);
        }
    }
}
