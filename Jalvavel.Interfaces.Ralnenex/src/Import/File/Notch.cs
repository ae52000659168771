/*
 * Holds a part's notch data, built by FromFile from five raw strings: a front and a back value, a
 * web value and a side for each notch. A row with no notch gives null. Otherwise every string is
 * first checked for NA and then parsed. Each failure is wrapped in an ArgumentException whose
 * inner exception keeps the cause.
 */
using System;
using ValvoNia.Base.Tools;
using System.Diagnostics;

namespace Jalvavel.Interfaces.Ralnenex.Import.File
{
    [DebuggerDisplay("Front={this.Front}, Back={this.Back}, WebHeight={this.WebHeight}, Side1={this.Side1}, Side2={this.Side2}")]
    class Notch
    {
        double front;
        double back;
        double webHeight;
        Side side1;
        Side side2;

        public double Front { get => front; set => front = value; }
        public double Back { get => back; set => back = value; }
        public double WebHeight { get => webHeight; set => webHeight = value; }
        public Side Side1 { get => side1; set => side1 = value; }
        public Side Side2 { get => side2; set => side2 = value; }

        public Notch()
        {

        }

        public static Notch? FromFile(string notch1, string notch2, string web, string notchSide1, string notchSide2)
        {
            // The result is null only when both notch values are NA or blank; one present value is
            // enough to build a notch.
            if ((notch1.Trim() == "NA" || string.IsNullOrWhiteSpace(notch1.Trim()))
                && (notch2.Trim() == "NA" || string.IsNullOrWhiteSpace(notch2.Trim())))
            {
                return null;
            }

            // The web and both side columns must be filled as soon as either notch exists, even if
            // only one notch is used.
            if (web.Trim() == "NA")
            {
                throw new ArgumentException("Invalid value for Web.");
            }

            if (notchSide1.Trim() == "NA")
            {
                throw new ArgumentException("Invalid value for NotchSide1.");
            }

            if (notchSide2.Trim() == "NA")
            {
                throw new ArgumentException("Invalid value for NotchSide2.");
            }

            var result = new Notch();

            // A notch value of NA leaves its property at 0, so notch1 "NA" with notch2 "1-2" gives
            // Front 0 and a parsed Back.
            if (notch1.Trim() != "NA")
            {
                try
                {
                    result.Front = ConversionFunctions.GetPiedPouce(FileHelper.CleanMeasure(notch1));
                }
                catch (Exception ex)
                {
                    throw new ArgumentException("Notch1 is not a valid [feet] measure.", ex);
                }
            }
            if (notch2.Trim() != "NA")
            {
                try
                {
                    result.Back = ConversionFunctions.GetPiedPouce(FileHelper.CleanMeasure(notch2));
                }
                catch (Exception ex)
                {
                    throw new ArgumentException("Notch2 is not a valid [feet] measure.", ex);
                }
            }

            try
            {
                // ToSide accepts only "LE" (Side A) or "RI" (Side B) after trimming, and the match
                // is case-sensitive.
                result.Side1 = FileHelper.ToSide(notchSide1);
            }
            catch (Exception ex)
            {
                throw new ArgumentException("Invalid value for NotchSide1.", ex);
            }

            try
            {
                result.Side2 = FileHelper.ToSide(notchSide2);
            }
            catch (Exception ex)
            {
                throw new ArgumentException("Invalid value for NotchSide2.", ex);
            }

            try
            {
                result.WebHeight = ConversionFunctions.GetPiedPouce(FileHelper.CleanMeasure(web));
            }
            catch (Exception ex)
            {
                throw new ArgumentException("Invalid value for Web.", ex);
            }

            return result;

        }

    }

}
