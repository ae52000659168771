/*
 * Builds a WayOfProcess from a semicolon-separated line whose first four fields hold the rest
 * piece position, the two minimum piece lengths and the nesting position. Each conversion sits in
 * its own try block, so a bad or missing field leaves its property at the default and the block is
 * still returned.
 */
using System;
using System.Diagnostics;
using System.Globalization;

namespace Jalvavel.Interfaces.Feedback.DstvPlus.File
{
    [DebuggerDisplay("RestPiecePosition={this.RestPiecePosition}, MinimumFrontPiece={this.MinimumFrontPiece}, MinimumEndPiece={this.MinimumEndPiece}, NestingPosition={this.NestingPosition}")]
    public class WayOfProcess
    {
        public RestPiecePosition RestPiecePosition { get; set; }
        public NestingPosition NestingPosition { get; set; }
        public Single MinimumFrontPiece { get; set; }
        public Single MinimumEndPiece { get; set; }

        public WayOfProcess()
        {
        }
        
        public static WayOfProcess Create(String line)
        {
            WayOfProcess block = null;
            // A null or empty line gives null; otherwise Split yields at least one field, so a
            // block is always created.
            if (!String.IsNullOrEmpty(line))
            {
                String[] fields = line.Trim().Split(';');
                if (fields.Length != 0)
                {
                    block = new WayOfProcess();
                    try
                    {
                        // Parsing ignores case, and Enum.Parse also accepts a numeric string.
                        block.RestPiecePosition = (RestPiecePosition)Enum.Parse(typeof(RestPiecePosition), fields[0], true);
                    }
                    catch { }
                    try
                    {
                        // Commas are turned into points before conversion, and the invariant
                        // culture is used, so the result does not depend on the current culture.
                        block.MinimumFrontPiece = Convert.ToSingle(fields[1].Replace(",", "."), CultureInfo.InvariantCulture);
                        // Shares its try block with the front value, so if the front field fails,
                        // this field is never read and stays 0; for example "1,5" becomes 1.5.
                        block.MinimumEndPiece = Convert.ToSingle(fields[2].Replace(",", "."), CultureInfo.InvariantCulture);
                    }
                    catch { }
                    try
                    {
                        block.NestingPosition = (NestingPosition)Enum.Parse(typeof(NestingPosition), fields[3], true);
                    }
                    catch { }
                }
            }
            return block;
        }
    }
}
