/*
 * Reads a DSTV+ feedback file into one header block (FbBlock) and a list of PiBlocks, one per
 * later line, and offers static helpers that parse optional float fields and map profile codes to
 * chars. Read first checks the text for line breaks and logs a missing block tag or end tag. It
 * then walks the lines: all lines before the first one starting with the block tag feed
 * FbBlock.Create, and each later non-empty line other than the end tag or the bare block tag feeds
 * PiBlock.Create. When no line equals the block tag, the _isUnix flag makes Read build the header
 * from every collected line after the loop.
 */
using ValvoNia.Base;
using ValvoNia.Cad;
using ValvoNia.Cad.Dstv;
using Jalvavel.Interfaces.Feedback.DstvPlus.Import;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ValvoNia.Base.Enums;

namespace Jalvavel.Interfaces.Feedback.DstvPlus.File
{
    public class DstvPlusFile
    {
        #region fields

        /// <summary>
        /// It is also the separator inside DATE_FORMAT, so a formatted date and time fill two
        /// fields.
        /// </summary>
        public const char FIELDS_SEPARATOR = ';';

        internal const string DATE_FORMAT = "yyyyMMdd;hh:mm:ss";
        /// <summary>
        /// Colons are escaped because TimeSpan custom format strings need literal characters
        /// escaped, whereas TIME_FORMAT keeps them bare.
        /// </summary>
        internal const string PARSE_TIME_FORMAT = @"hh\:mm\:ss";
        internal const string TIME_FORMAT = "hh:mm:ss";
        
        #endregion fields

        #region private fields

        /// <summary>
        /// Read sets this when no line exactly equals the block tag, so the header is built after
        /// the loop from all collected lines.
        /// </summary>
        private bool _isUnix;

        #endregion private fields

        #region constants

        public const string END_TAG = "EN";
        #endregion constants

        #region public properties

        public FbBlock FbBlock { get; set; }

        public List<PiBlock> PiBlocks { get; set; }

        #endregion public properties

        #region ctor

        public DstvPlusFile()
        {
            // Both members start non-null, so a file that Read cannot find still yields an empty
            // header and no pieces.
            FbBlock = new FbBlock();
            PiBlocks = new List<PiBlock>();
        }

        #endregion ctor

        #region public methods

        /// <summary>
        /// This returns 0 when the index is past the list, the field is blank, or conversion fails.
        /// Commas become dots before Convert.ToSingle, which uses the invariant culture, so "12,5"
        /// and "12.5" both read as 12.5 whatever the current culture is.
        /// </summary>
        public static float GetOptionalFloat(List<string> lines, int index)
        {
            float result = 0f;

            if (index < lines.Count)
            {
                if (!string.IsNullOrEmpty(lines[index])
                    && lines[index].Trim().Length > 0)
                {
                    try
                    {
                        // Because every comma is replaced, a value such as "1,234.5" becomes
                        // "1.234.5", fails to convert and gives 0.
                        result = Convert.ToSingle(lines[index].Replace(",", "."), System.Globalization.CultureInfo.InvariantCulture);
                    }
                    catch
                    {
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// The member name is built from the members' prefix (PRF_) plus the code, and undefined names fall
        /// back to DstvProfil.PRF_T. The returned char is the enum's numeric value.
        /// </summary>
        public static char GetProgarlaVelChar(string progarlaVel)
        {
            DstvProfil dstvProfil = DstvProfil.PRF_T;

            // Enum.IsDefined matches this built name case-sensitively, so only a code whose case
            // matches a member's is mapped.
            var val = "PRF_" + progarlaVel;
            if (Enum.IsDefined(typeof(DstvProfil), val))
            {
                dstvProfil = (DstvProfil)Enum.Parse(
                    typeof(DstvProfil),
                    val,
                    true);
            }

            // The cast takes the enum's underlying numeric value, not its name.
            return (char)dstvProfil;
        }

        public static DstvPlusFile Read(string filePath,
            Jalvavel.Interfaces.Feedback.DstvPlus.Import.ImportOptions options)
        {
            var file = new DstvPlusFile();

            // A missing file gives the freshly constructed, empty instance.
            if (System.IO.File.Exists(filePath))
            {
                string[] lines = System.IO.File.ReadAllLines(filePath);

                #region format error

                // A file whose text holds no line break is not a DSTV+ file (its lines never hold one, so the text is read).
                if (!System.IO.File.ReadAllText(filePath).Contains(Environment.NewLine))
                {
                    throw new DSTVFormatException(filePath);
                }

                #endregion format error

                #region file not empty

                // Contains compares whole lines, so a line such as "FB x" does not count here,
                // although the loop below accepts it through StartsWith.
                if (!lines.Contains(FbBlock.BlockTag))
                {
                    file._isUnix = true;
                    Log.WriteLog(
                        LogEventType.Error,
                        "Le fichier :" + filePath + " est vide " + Environment.NewLine +
                            "Manque tag fin de programme => EN",
                        "",
                        "");
                }

                #endregion file not empty

                #region last line not EN

                // Text that passed the line-break check makes ReadAllLines return at least one
                // line, so Last() has an element; here "EN" anywhere in the last line is enough,
                // while the loop skips only a line that is exactly "EN".
                if (!lines.Last().Contains(END_TAG))
                {
                    Log.WriteLog(
                        LogEventType.Error,
                        "Le fichier :" + filePath + " n'a pas de ligne de fin " + Environment.NewLine +
                            "Manque tag fin de programme => EN",
                        "",
                        "");
                }

                #endregion last line not EN


                List<string> fbLines = new List<string>();
                var found = false;

                string[] finalLines = lines;

                for (int i = 0; i < finalLines.Length; i++)
                {
                    string line = finalLines[i];

                    if (line.StartsWith(FbBlock.BlockTag))
                    {
                        // The header needs at least 29 preceding lines: with 29 header lines, then
                        // the tag, 3 piece lines and "EN", the result has one FbBlock and 3
                        // PiBlocks.
                        if (fbLines.Count < 29)
                        {
                            throw new DSTVFormatException(filePath);
                        }

                        found = true;
                        file.FbBlock = FbBlock.Create(fbLines);
                    }

                    if (found)
                    {
                        if (!string.IsNullOrEmpty(line))
                        {
                            // The end tag and the bare block tag are markers and produce no
                            // PiBlock.
                            if (line != END_TAG)
                            {
                                if (line != FbBlock.BlockTag)
                                {
                                    file.PiBlocks.Add(PiBlock.Create(line));
                                }
                            }
                        }
                    }
                    else
                    {
                        fbLines.Add(line);
                    }
                }

                // In this case the loop may never have built a header, so fbLines, which then
                // holds every line, becomes the header.
                if (file._isUnix)
                {
                    file.FbBlock = FbBlock.Create(fbLines);
                }

            }

            return file;
        }

        #endregion public methods
    }

}
