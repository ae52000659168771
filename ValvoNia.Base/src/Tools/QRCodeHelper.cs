/*
 * Builds QR code images from a string. The medium variant uses byte mode with level M error
 * correction and grows the symbol version until the data fits. The alpha variant uses fixed
 * version 2 with alphanumeric mode and level H, and has no retry.
 */
#region Using Directives

using System.Drawing;
using ThoughtWorks.QRCode.Codec;

#endregion

namespace ValvoNia.Base.Tools
{
	public static class QRCodeHelper
	{
		public static Image GetMediumQRCodeImage(string data)
		{
			Bitmap qrCodeImage = null;
			var qrEncoder = new QRCodeEncoder();
			int currentQRCodeVersion = 7;
			// Each failed Encode raises the version by one. For example, data too long for 7 tries
			// 8, then 9. Once version 40 also fails, the loop ends and null is returned.
			while (qrCodeImage == null && currentQRCodeVersion <= 40)
			{
				try
				{
					qrEncoder.QRCodeEncodeMode = QRCodeEncoder.ENCODE_MODE.BYTE;
					qrEncoder.QRCodeErrorCorrect = QRCodeEncoder.ERROR_CORRECTION.M;
					qrEncoder.QRCodeVersion = currentQRCodeVersion;
					qrCodeImage = qrEncoder.Encode(data);
				}
				catch
				{
					// try a next size
					currentQRCodeVersion += 1;
					qrEncoder.QRCodeVersion = currentQRCodeVersion;
				}
			}
			return qrCodeImage;
		}

		public static Image GetAlphaQRCodeImage(string data)
		{
			var qrCodeEncoder = new QRCodeEncoder();
			qrCodeEncoder.QRCodeVersion = 2;
			qrCodeEncoder.QRCodeEncodeMode = QRCodeEncoder.ENCODE_MODE.ALPHA_NUMERIC;
			qrCodeEncoder.QRCodeErrorCorrect = QRCodeEncoder.ERROR_CORRECTION.H;

			return qrCodeEncoder.Encode(data);
		}
	}
}
