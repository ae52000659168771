/*
 * Reads a text file line by line and turns it into a list of tool rows for one kind of machine.
 * Parse loads the lines, resets the kind and the row list, and hands each non-empty line to
 * ParseLine. A header line holding the segment marker sets mFileKind. That kind then decides which
 * FncToolFileRow subclass is built for each later TOOL_ROW line, so a header must come before the
 * rows it governs. Parse returns a negative code for path or read problems, and otherwise the
 * summed per-line results.
 */
using ValvoNia.Base.Enums;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Jalvavel.Fnc.Tools
{
    public class FncToolFile
    {
        /// <summary>
        /// Kind set by the latest recognised header line. It stays Unknown until one is read, and
        /// TOOL_ROW lines read while it is Unknown are rejected.
        /// </summary>
        private FncToolFileHeader mFileKind;
        private string mFilePath = "";
        /// <summary>
        /// Null until the first valid row is added, so after a parse with no valid rows Rows
        /// returns null rather than an empty list.
        /// </summary>
        private List<FncToolFileRow> mRows;

        public FncToolFile()
        {
        }

        public FncToolFile(string filePath)
        {
            mFilePath = filePath;
        }

        public string FilePath
        {
            get { return mFilePath; }
            set { mFilePath = value; }
        }

        public FncToolFileHeader FileKind => mFileKind;
        public List<FncToolFileRow> Rows => mRows;

        /// <summary>
        /// Returns -1 for an empty path, -2 when the file does not exist and -3 when reading
        /// throws. Otherwise each line adds 0 or -1, so the result is zero or minus the number of
        /// rejected lines. For example, one unknown header plus one invalid row gives -2.
        /// </summary>
        public int Parse()
        {
            int count = 0;
            string[] lines = null;
            if (mFilePath.Length > 0)
            {
                if (File.Exists(mFilePath))
                {
                    try
                    {
                        lines = File.ReadAllLines(mFilePath);
                    }
                    catch
                    {
                        return -3;
                    }

                    // Reset before the lines are read, so a second call keeps no rows or kind from
                    // an earlier file.
                    mRows = null;
                    mFileKind = FncToolFileHeader.Unknown;
                    for (int idx = 0; idx < lines.Length; idx++)
                    {
                        // Empty lines are skipped and add nothing to the count.
                        if (lines[idx].Length > 0)
                            count += ParseLine(lines[idx]);
                    }

                    return count;
                }
                else return -2;
            }
            return -1;
        }

        /// <summary>
        /// Returns 0 for a handled or ignored line and -1 for a rejected one. The header check runs
        /// first, so a line holding both the marker and TOOL_ROW is taken as a header only and adds
        /// no row.
        /// </summary>
        private int ParseLine(string pLine)
        {
            //BLOC
            if (pLine.Contains("[MM Segmento BLOCCO"))
            {
                // The segment name is the text right after the marker, up to ']' or the line end.
                // For example, "[MM Segmento BLOCCOPsn]" gives "Psn" and sets Punching, while a
                // space after BLOCCO would make the name match no case.
                int lIdx = pLine.IndexOf("[MM Segmento BLOCCO") + "[MM Segmento BLOCCO".Length;
                StringBuilder lkk = new StringBuilder();
                while (lIdx < pLine.Length && pLine[lIdx] != ']')
                {
                    lkk.Append(pLine[lIdx++]);
                }
                string lSeg = lkk.ToString();
                switch (lSeg)
                {
                    case "JOB":
                    case "SEG":
                        mFileKind = FncToolFileHeader.Cutting;
                        return 0;

                    case "PRG":
                    case "JOBSHP":
                    case "WORKEX":
                        mFileKind = FncToolFileHeader.Plasma;
                        return 0;

                    case "MPF":
                        mFileKind = FncToolFileHeader.Drilling;
                        return 0;

                    case "Psn":
                        mFileKind = FncToolFileHeader.Punching;
                        return 0;

                    // An unrecognised segment name counts as a rejected line and leaves mFileKind
                    // unchanged.
                    default:
                        return -1;
                }
            }

            if (pLine.Contains("TOOL_ROW"))
            {
                FncToolFileRow lRow = null;
                // The row kind comes from the row's own line if it carries a recognised segment
                // marker, otherwise from mFileKind as set by the header lines.
                FncToolFileHeader lKind = ParseBloc(pLine);
                if (lKind == FncToolFileHeader.Unknown)
                    lKind = mFileKind;
                switch (lKind)
                {
                    case FncToolFileHeader.Cutting:
                        lRow = new FncToolFileRowOxy(pLine);
                        break;

                    case FncToolFileHeader.Drilling:
                        lRow = new FncToolFileRowDrill(pLine);
                        break;

                    case FncToolFileHeader.Plasma:
                        lRow = new FncToolFileRowPlasma(pLine);
                        break;

                    case FncToolFileHeader.Punching:
                        lRow = new FncToolFileRowPunch(pLine);
                        break;
                }

                // lRow stays null when the kind is Unknown, so rows before any recognised header
                // are rejected.
                if (lRow == null || !lRow.IsValid)
                    return -1;

                if (mRows == null)
                    mRows = new List<FncToolFileRow>();
                mRows.Add(lRow);
                return 0;
            }

            return 0;
        }

        /// <summary>
        /// Returns Unknown when the line has no marker or the collected text matches none of the
        /// listed names. The collected text is capped at 10 characters and stops before ']' or the
        /// final character of the line.
        /// </summary>
        private FncToolFileHeader ParseBloc(string pLine)
        {
            FncToolFileHeader lKind = FncToolFileHeader.Unknown;
            int lIdx = pLine.IndexOf("[MM Segmento BLOCCO");
            if (lIdx < 0)
                return lKind;

            lIdx++;
            StringBuilder lkk = new StringBuilder();
            for (int lCount = 0; lIdx < pLine.Length - 1 && pLine[lIdx] != ']' && lCount < 10; lCount++)
            {
                lkk.Append(pLine[lIdx++]);
            }
            string lSeg = lkk.ToString();
            switch (lSeg)
            {
                case "JOB":
                case "SEG":
                    lKind = FncToolFileHeader.Cutting;
                    break;

                case "PRG":
                case "JOBSHP":
                case "WORKEX":
                    lKind = FncToolFileHeader.Plasma;
                    break;

                case "MPF":
                    lKind = FncToolFileHeader.Drilling;
                    break;

                case "Psn":
                    lKind = FncToolFileHeader.Punching;
                    break;

                default:
                    lKind = FncToolFileHeader.Unknown;
                    break;
            }

            return lKind;
        }
    }
}
