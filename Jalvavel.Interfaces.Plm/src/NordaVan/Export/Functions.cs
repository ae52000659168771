using System;
using System.Text;
using devDept.Geometry;
using devDept.Graphics;

namespace Jalvavel.Interfaces.Plm.NordaVan.Export
{
    /// <summary>
    /// Provides functions for NORDAVAN component creation.
    /// </summary>
    class Functions
    {
        /// <summary>
        /// Filters a string to withdraw Illegal characters
        /// </summary>
        /// <param name="input">the string to be filtered</param>
        /// <returns></returns>
        public static string FilterString(string input)
        {
            // This throws if input is null. An input made only of removed characters returns "_",
            // so the result is never empty.
            StringBuilder sb = new StringBuilder(input);

            int charIndex = 0;
            char charFromText;

            while (charIndex < sb.Length)
            {
                charFromText = sb[charIndex];
                // The character code 163 is removed together with spaces.
                if ((charFromText == ' ') || (charFromText == 163))
                {
                    sb.Remove(charIndex, 1);
                    // After a removal, the index is stepped back so that the character that moved
                    // into this position is checked on the next pass.
                    charIndex--;
                }
                else if (charFromText == '*')
                {
                    sb[charIndex] = 'X';
                }
                else if (((charFromText == '+') || (charFromText == '/') ||
                          (charFromText == '\\') || (charFromText == '|') || (charFromText == '-')) ||
                          (charFromText == '.'))
                {
                    sb[charIndex] = '_';
                }
                charIndex++;
            }

            if (sb.Length == 0)
            {
                sb.Append('_');
            }

            return sb.ToString();
        }

        /// <summary>
        /// Translates a axis
        /// </summary>
        /// <param name="coordinate">coordinate to translate</param>
        /// <param name="sideWidth">width of the piece</param>
        /// <returns></returns>
        public static double TranslateAxis(double coordinate, double sideWidth)
        {
            // This gives the distance from the centre of the side, so it is never negative.
            // Example: coordinate 10 and sideWidth 100 give |10 - 50| = 40. The side of the centre
            // is lost.
            return Math.Abs(coordinate - (sideWidth / 2));
        }
    }
}
