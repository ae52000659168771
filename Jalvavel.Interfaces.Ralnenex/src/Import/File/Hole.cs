/*
 * Holds one hole read from a part row and builds it from five raw column strings. FromFile parses
 * location, side, hole type with size, and gage line in that order, so the first failure decides
 * which ArgumentException is raised. Each of those exceptions keeps the underlying one as its
 * inner exception. Side comes from FileHelper.ToSide, and the type-specific size object comes from
 * HoleTypeBase.FromFile.
 */
using System;
using ValvoNia.Base.Tools;
using System.Diagnostics;

namespace Jalvavel.Interfaces.Ralnenex.Import.File
{
    /// <summary>
    ///  the file contains a lot of information on that Hole
    /// </summary>
    [DebuggerDisplay("Side={this.Side}, X={this.X}, HoleType={this.HoleType}, YGageLine={this.YGageLine}")]
    class Hole
    {
        /// <summary>
        /// Defines which side the hole happeaned on.
        /// </summary>
        Side side;

        /// <summary>
        /// Distance in X away from Origin.
        /// 
        /// </summary>
        double x;

        /// <summary>
        /// HoleType with subproperties.
        /// </summary>
        HoleTypeBase holeType;

        /// <summary>
        /// Offset read from the first column of each hole group; it passes through CleanMeasure and
        /// GetPiedPouce just like X.
        /// </summary>
        double yGageLine;


        public Side Side { get => side; set => side = value; }

        public double X { get => x; set => x = value; }

        public HoleTypeBase HoleType { get => holeType; set => holeType = value; }

        public double YGageLine { get => yGageLine; set => yGageLine = value; }

        public Hole()
        {

        }

        public static Hole? FromFile(
            string yGageLine,
            string holeType,
            string holeSize,
            string side,
            string location)
        {
            // A location of NA marks an unused hole and returns null before any other column is
            // read, so the other four strings are not checked in that case.
            if (location.Trim() == "NA")
            {
                return null;
            }

            var result = new Hole();



            try
            {
                // CleanMeasure turns hyphens into spaces before conversion, so "2-6" reaches
                // GetPiedPouce as "2 6".
                result.X = ConversionFunctions.GetPiedPouce(FileHelper.CleanMeasure(location));
            }
            catch (Exception ex)
            {
                throw new ArgumentException("Location not a [feet] measure, or a not a valid [feet] measure.", ex);
            }
            try
            {
                result.Side = FileHelper.ToSide(side);
            }
            catch (Exception ex)
            {
                throw new ArgumentException("Invalid Side value.", ex);
            }

            try
            {
                result.HoleType = HoleTypeBase.FromFile(holeType, holeSize);
            }
            catch (Exception ex)
            {
                throw new ArgumentException("Invalid HoleType, might be due to bad SideOfHole.", ex);
            }

            try
            {
                result.YGageLine = ConversionFunctions.GetPiedPouce(FileHelper.CleanMeasure(yGageLine));
            }
            catch (Exception ex)
            {
                throw new ArgumentException("Invalid measure for YGageLine.", ex);
            }


            return result;
        }
    }
}
