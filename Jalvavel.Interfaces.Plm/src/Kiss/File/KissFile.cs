/*
 * Parses a line-oriented text file into typed line objects, checks the file's structure, then runs
 * each line's own Check. ReadFrom reads UTF-8 lines, skips blank ones, trims them, builds each one
 * through KissFileLine.CreateFrom, applies ordering and duplicate rules, and appends it. A shared
 * cursor, current, is moved with SetCurrent before each rule and each Check. This lets
 * SetInvalidFile report a 1-based position and lets a line inspect its neighbours through
 * GetPreviousLine, GetNextLines and the related methods. Every failure goes through
 * SetInvalidFile, which appends to Logs and latches IsValid to false.
 */
using ValvoNia.Base;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Core = ValvoNia;

namespace Jalvavel.Interfaces.Plm.Kiss.File
{
    internal class KissFile
    {
        public const char FieldSeparator = ',';
        public const char CommentChar = '*';
        /// <summary>
        /// Compared with the trimmed line length, so 254 characters pass and 255 fail.
        /// </summary>
        public const int MaxLineCharCount = 254;

        public const string DateFormat = "MM/dd/yy";
        public const string AlternativeDateFormat = "MM/dd/yyyy";
        /// <summary>
        /// The escaped colons follow TimeSpan custom format rules, where literal characters must be
        /// escaped.
        /// </summary>
        public const string TimeFormat = "hh\\:mm\\:ss";


        /// <summary>
        /// Kept in file order; an index into this list is what the cursor holds.
        /// </summary>
        private readonly List<IKissFileLine> lines;

        private bool isValid = true;

        private List<string>? logs;

        /// <summary>
        /// -1 means no current line, and GetCurrentLine then returns null.
        /// </summary>
        private int current = -1;

        public KissFile()
        {
            lines = new List<IKissFileLine>();
            isValid = true;
        }

        public List<IKissFileLine> Lines => lines;
        public bool IsValid
        {
            get => isValid;
            // Latching setter: true can become false, but once false no assignment restores true.
            // For example, setting false and then true leaves it false.
            set
            {
                if (isValid && isValid != value)
                {
                    isValid = value;
                }
            }
        }

        public List<string>? Logs => logs;


        /// <summary>
        /// Returns the first match, or null when there is none; ReadFrom reports any duplicates.
        /// </summary>
        public FileIdentificationLine? Identification => lines?.Count > 0 && lines.OfType<FileIdentificationLine>().Count() > 0 ? lines.OfType<FileIdentificationLine>().First() : null;
        public HeaderLine? Header => lines?.Count > 0 && lines.OfType<HeaderLine>().Count() > 0 ? lines.OfType<HeaderLine>().First() : null;
        /// <summary>
        /// Each of these getters rescans Lines and builds a new list, so changing the returned list
        /// does not change the file.
        /// </summary>
        public List<AssemblyLine> Assemblies => lines.OfType<AssemblyLine>().ToList();
        public List<DrawingLine> Drawings => lines.OfType<DrawingLine>().ToList();
        public List<DetailLine> Parts => lines.OfType<DetailLine>().ToList();
        public List<AddressLine> Addresses => lines.OfType<AddressLine>().ToList();
        public List<SequenceLine> Sequences => lines.OfType<SequenceLine>().ToList();
        public List<AbmLine> Abms => lines.OfType<AbmLine>().ToList();

        /// <summary>
        /// Appends to whatever Lines already holds; nothing is cleared first.
        /// </summary>
        public void ReadFrom(string inputFilePath)
        {
            using (StreamReader sr = new StreamReader(inputFilePath, Encoding.UTF8))
            {
                while (!sr.EndOfStream)
                {
                    string? fileln = sr.ReadLine();

                    // Skipped blank lines are not counted, so reported positions count only the
                    // lines kept.
                    if (string.IsNullOrWhiteSpace(fileln))
                        continue;

                    fileln = fileln.Trim();
                    var line = KissFileLine.CreateFrom(this, fileln);
                    // A null result from CreateFrom drops the line without any error here.
                    if (line != null)
                    {
                        // Points the cursor at the index this line will get, so errors below
                        // report its position. The line is not added yet, so Identification,
                        // Header, Drawings and Assemblies reflect only earlier lines.
                        this.SetCurrent(this.lines.Count);
                        if (line.LineId == FileLineId.KISS)
                        {
                            if (this.Identification != null)
                                SetInvalidFile(line.LineId, ih.ffq(10340));

                            // The identification line must come first: if none has been seen yet
                            // but earlier lines exist, it is out of place.
                            if (this.Identification == null && this.Lines.Count > 0)
                                SetInvalidFile(line.LineId, ih.ffq(10289));

                        }

                        if (line.LineId == FileLineId.H)
                        {
                            if (this.Header != null)
                                SetInvalidFile(line.LineId, ih.ffq(10483));

                            // The header must be second: arriving with Count 1 passes, while Count
                            // 2 or more fails.
                            if (this.Header == null && this.Lines.Count > 1)
                                SetInvalidFile(line.LineId, ih.ffq(10422));

                        }

                        if (line.LineId == FileLineId.W)
                        {
                            // Lines with a null Number are never compared; break limits the result
                            // to one error per duplicate line.
                            if (this.Drawings?.Count > 0 && ((DrawingLine)line).Number != null)
                            {
                                foreach (var drawing in this.Drawings)
                                {
                                    if (drawing.Number == ((DrawingLine)line).Number)
                                    {
                                        SetInvalidFile(line.LineId, ih.ffq(11111));
                                        break;
                                    }
                                }
                            }
                        }

                        if (line.LineId == FileLineId.M)
                        {
                            // Same duplicate rule as for drawings, keyed on Mark.
                            if (this.Assemblies?.Count > 0 && ((AssemblyLine)line)?.Mark != null)
                            {
                                foreach (var assembly in this.Assemblies)
                                {
                                    if (assembly.Mark == ((AssemblyLine)line).Mark)
                                    {
                                        SetInvalidFile(line.LineId, ih.ffq(11057));
                                        break;
                                    }
                                }
                            }
                        }


                        // Added before the length check, and the cursor already points here, so
                        // the length error is reported against this line.
                        this.lines.Add(line);

                        if (fileln.Length > KissFile.MaxLineCharCount)
                            SetInvalidFile(line.LineId, ih.ffq(11139));
                    }


                }
                sr.Close();
            }
            // With the cursor at -1, file-level errors below report position 0.
            this.SetCurrent(-1);

            if (this.lines.Count == 0)
                SetInvalidFile(FileLineId.KISS, ih.ffq(11185));

            if (this.Identification == null)
                SetInvalidFile(FileLineId.KISS, ih.ffq(10840));

            if (this.Header == null)
                SetInvalidFile(FileLineId.KISS, ih.ffq(10776));

            if (Parts.Count == 0)
                SetInvalidFile(FileLineId.KISS, ih.ffq(10944));

            //Lines controls
            if (this.lines.Count > 0)
            {
                // Second pass: each Check runs with the cursor on its own line, so it can reach
                // its neighbours and its errors carry its position. This runs even if the file is
                // already invalid.
                for (int i = 0; i < this.lines.Count; i++)
                {
                    this.SetCurrent(i);
                    GetCurrentLine().Check();
                }
            }
        }

        /// <summary>
        /// No bounds check; an out-of-range value just makes the line getters return null.
        /// </summary>
        public void SetCurrent(int current)
        {
            if (this.current != current)
            {
                this.current = current;
            }
        }

        public IKissFileLine? GetCurrentLine()
        {
            if (this.lines?.Count > 0 && current > -1 && current < lines.Count)
                return lines[current];
            return null;
        }

        public IKissFileLine? GetPreviousLine()
        {
            if (this.lines?.Count > 0 && current > 0 && current < lines.Count)
                return lines[current - 1];
            return null;
        }

        /// <summary>
        /// Walks backward from the line before current, skipping lines with other ids until the
        /// first match, then collecting matches until the next non-match. For ids A,B,B,C,X with
        /// current 4 and id B, it returns indexes 2 then 1, nearest first. The result is an empty
        /// list when nothing matches, and null when current is 0 or out of range.
        /// </summary>
        public List<IKissFileLine>? GetPreviousLines(FileLineId id)
        {
            if (this.lines?.Count > 0 && current > 0 && current < lines.Count)
            {
                var ret = new List<IKissFileLine>();

                for (int i = current - 1; i >= 0; i--)
                {
                    if (this.lines[i].LineId == id)
                    {
                        ret.Add(this.lines[i]);
                    }
                    else if (ret.Count > 0)
                        break;
                }
                return ret;
            }
            return null;
        }

        public IKissFileLine? GetNextLine()
        {
            if (this.lines?.Count > 0 && current > -1 && current < lines.Count - 1)
                return lines[current + 1];
            return null;
        }

        /// <summary>
        /// Forward mirror of GetPreviousLines, returned in file order; null when current is -1 or
        /// on the last line.
        /// </summary>
        public List<IKissFileLine>? GetNextLines(FileLineId id)
        {
            if (this.lines?.Count > 0 && current > -1 && current < lines.Count - 1)
            {
                var ret = new List<IKissFileLine>();

                for (int i = current + 1; i < lines.Count; i++)
                {
                    if (this.lines[i].LineId == id)
                    {
                        ret.Add(this.lines[i]);
                    }
                    else if (ret.Count > 0)
                        break;
                }
                return ret;
            }
            return null;
        }

        public void Add(IKissFileLine line)
        {
            this.lines.Add(line);
        }

        /// <summary>
        /// A negative index appends. An index above Count makes List.Insert throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        public void Insert(int index, IKissFileLine line)
        {
            if (index > -1)
            {
                this.lines.Insert(index, line);
            }
            else
                Add(line);
        }

        /// <summary>
        /// An offset of 0 inserts directly after current; with current -1 it inserts at index 0.
        /// The cursor is not moved, so later lines shift under it.
        /// </summary>
        public void InsertAfterCurrent(int offset, IKissFileLine line)
        {
            this.lines.Insert(current + 1 + offset, line);
        }

        /// <summary>
        /// IsValid is cleared even when error is empty, but only a non-empty error is logged. The
        /// position is current + 1, and value is appended only when non-empty. When an exception is
        /// given, Logs records ex.Message in place of error.
        /// </summary>
        internal void SetInvalidFile(FileLineId id, string error, string? value = null, Exception? ex = null)
        {
            if (!String.IsNullOrEmpty(error))
            {
                if (this.logs == null)
                    this.logs = new List<string>();

                if (ex == null)
                {
                    Log.WriteLog(Core.Base.Enums.LogEventType.Error, error, ih.ffq(12154) + id.ToString() + ih.ffq(12239) + (current + 1).ToString() + (string.IsNullOrEmpty(value)? "" : ih.ffq(12198) + value), "");
                    this.logs.Add(ih.ffq(11782) + id.ToString() + ih.ffq(12239) + (current + 1).ToString() + (string.IsNullOrEmpty(value) ? "" : ih.ffq(12198) + value) + ih.ffq(12026) + error);
                }
                else
                {
                    Log.WriteLog(ex, error, ih.ffq(12154) + id.ToString() + ih.ffq(12239) + (current + 1).ToString() + (string.IsNullOrEmpty(value) ? "" : ih.ffq(12198) + value), false); 
                    this.logs.Add(ih.ffq(11782) + id.ToString() + ih.ffq(12239) + (current + 1).ToString() + (string.IsNullOrEmpty(value) ? "" : ih.ffq(12198) + value) + ih.ffq(12026) + ex.Message);
                }
            }
            IsValid = false;

        }

    }

}
