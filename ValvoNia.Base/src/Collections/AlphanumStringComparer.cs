using System;
using System.Collections;
using System.Collections.Generic;

namespace ValvoNia.Base.Collections
{
    /// <summary>
    /// Natural string order: splits both strings into runs of digits and non-digits and compares
    /// run by run, numbers by value, so "2" comes before "11".
    /// </summary>
    public class AlphanumStringComparer : IComparer
    {
        /// <summary>
        /// Compare two object, string "2000" is more that string "1000" (very usefull to sort a column both strings into a DataGrid)
        /// </summary>
        /// <param name="x">String to compare with y</param>
        /// <param name="y">String to compare with x</param>
        /// <returns></returns>
        public int Compare(object x, object y)
        {
            string xx = (x as string);
            // A non-string or null sorts before any string; two of them are equal.
            string yy = (y as string);
            if (xx == null || yy == null)
                return (xx == null ? 0 : 1) - (yy == null ? 0 : 1);

            int xLen = xx.Length;
            int yLen = yy.Length;


            int xIndex = 0;
            int yIndex = 0;

            while (xIndex < xLen && yIndex < yLen)
            {
                char xChar = xx[xIndex];
                char yChar = yy[yIndex];


                // Buffers have the full string length, so each run is padded with '\0' chars; x1
                // for "ab1" is "ab\0".
                char[] xTmpSb = new char[xLen];
                char[] yTmpSb = new char[yLen];

                int i = 0;
                xTmpSb[0] = xChar;
                // Extends the run while each char is a digit exactly when the run's first char is
                // one.
                for (; xIndex < xLen && char.IsDigit(xChar = xx[xIndex]) == char.IsDigit(xTmpSb[0]); xIndex++)
                {
                    xTmpSb[i++] = xChar;
                }

                string x1 = new String(xTmpSb);

                int j = 0;
                yTmpSb[0] = yChar;
                for (; yIndex < yLen && char.IsDigit(yChar = (yy)[yIndex]) == char.IsDigit(yTmpSb[0]); yIndex++)
                {
                    yTmpSb[j++] = yChar;
                }

                string y1 = new String(yTmpSb);

                int cmpRes = -1;

                if (char.IsDigit(xTmpSb[0]) && char.IsDigit(yTmpSb[0]))
                {
                    // Digit runs are parsed as long; a run too long for long throws, which
                    // PropertyComparer turns into 0.
                    long thisNumericChunk = long.Parse(x1);
                    long thatNumericChunk = long.Parse(y1);

                    cmpRes = thisNumericChunk.CompareTo(thatNumericChunk);
                }
                else
                {
                    // Text runs use culture-sensitive string comparison, including the '\0'
                    // padding.
                    cmpRes = x1.CompareTo(y1);
                }

                if (cmpRes != 0)
                {
                    return cmpRes;
                }
            }
            // When all compared runs match, the shorter string comes first; "a1" before "a1b".
            return xLen - yLen;
        }
    }
}
