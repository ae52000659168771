using System;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Cam;

namespace Jalvavel.Interfaces.Ralnenex.Import.File
{
    internal static class FileHelper 
    {

        /// <exception cref="ArgumentNullException"></exception>
        public static Side ToSide(this string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                throw new ArgumentNullException(nameof(value));
            }

            value = value.Trim();

            // The match is exact and case-sensitive after trimming. Only "LE" and "RI" are
            // accepted, so "le" fails.
            if (value == "LE")
            {
                return Side.A;
            }
            else if (value == "RI")
            {
                return Side.B;
            }

            // An unknown code throws the same exception type as an empty value. Callers cannot
            // tell the two cases apart by type.
            throw new ArgumentNullException(nameof(value));
        }

        /// <summary>
        /// Convert a Side in a Niveau
        /// </summary>
        /// <exception cref="ArgumentOutOfRangeException"></exception>
        public static Niveau ToCam(this Side side)
        {
            switch (side)
            {
                // Left maps to the lower flange and right to the upper one. Changing this flips every hole and notch
                // to the other flange.
                case Side.A: return Niveau.AILE_INF;
                case Side.B: return Niveau.AILE_SUP;
            }
            throw new ArgumentOutOfRangeException(nameof(side));
        }

        /// <summary>
        /// Cleans the measure string, removing the hyphens replacing them with spaces
        /// </summary>
        /// <param name="measure"></param>
        /// <returns></returns>
        public static string CleanMeasure(string measure)
        {
            // Null, empty or blank input is returned as it is, so the converter sees it unchanged.
            // For example, "1-6 1/2" becomes "1 6 1/2".
            if (!string.IsNullOrWhiteSpace(measure))
                return measure.Replace('-', ' ');
            else
                return measure;
        }
    }
}
