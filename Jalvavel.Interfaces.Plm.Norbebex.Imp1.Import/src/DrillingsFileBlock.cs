/*
 * Parses a block of drilling records, one per stored line. ReadFrom takes the record count from
 * the block's first line and lets the base class read that many lines. Each line is parsed into a
 * DrillingInfo only when it is fetched by index or enumerated. A line that doesn't split into
 * exactly six tokens gives null.
 */
namespace Jalvavel.Interfaces.Plm.Norbebex.Imp1.Import
{
	using System;
	using System.IO;
	using System.Collections;
	using System.Collections.Generic;
	using System.Diagnostics;

	using ValvoNia.Base;
	using ValvoNia.Base.Extensions;

    internal class DrillingsFileBlock
        : NorbebexFileBlock
        , IEnumerable<DrillingInfo>
    {
        /// <summary>
        /// Re-parses the stored line on every access, and returns null past the end of Lines or for
        /// an invalid line.
        /// </summary>
        public DrillingInfo this[int index]
        {
            get
            {
                string line = null;
                DrillingInfo info = null;

                if (Lines != null && Lines.Count > index)
                {
                    line = Lines[index];
                    info = GetDrillingInfo(line);
                }

                return info;
            }
        }

        private DrillingInfo GetDrillingInfo(string text)
        {
            DrillingInfo info = null;

            if (!string.IsNullOrEmpty(text))
            {
                // Runs of spaces act as one separator, so '1  2' gives two tokens.
                string[] parts = (text.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));

                if (parts.Length == 6)
                {
                    info = new DrillingInfo();

                    // Tokens 0, 1 and 3 are X, Y and diameter, so '12.5 40 r 8 d f' gives X=12.5,
                    // Y=40 and Diameter=8.
                    info.X = parts[0].ToDouble();
                    info.Y = parts[1].ToDouble();
                    info.Diameter = parts[3].ToDouble();

                    try
                    {
                        // Case is ignored here. A failed parse is only logged and Reference keeps
                        // its default enum value, so the record is still returned.
                        info.Reference = (Reference)Enum.Parse(typeof(Reference), parts[2], true);
                    }
                    catch (Exception exception)
                    {
                        Log.WriteLog(exception);
                    }

                    try
                    {
                        info.Face = (Face)Enum.Parse(typeof(Face), parts[5], true);
                    }
                    catch (Exception exception)
                    {
                        Log.WriteLog(exception);
                    }
                }
            }

            return info;
        }

        public override void ReadFrom(StreamReader reader)
        {
            if (reader != null)
            {
                // The count must be set before base.ReadFrom runs, because that call reads exactly
                // LineCount lines.
                LineCount = reader.ReadLine().ToInt32();
                base.ReadFrom(reader);
            }
        }

        #region IEnumerable

        public IEnumerator<DrillingInfo> GetEnumerator()
        {
            if (this.Lines != null)
            {
                DrillingInfo info = null;
                foreach (string line in this.Lines)
                {
                    info = GetDrillingInfo(line);

                    // Lines that don't parse yield null items, so callers must check each one.
                    yield return info;
                }
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        #endregion
    }

    [DebuggerDisplay("X={this.X}, Y={this.Y}, Ref={this.Reference}, Dia={this.Diameter}, Face={this.Face}")]
    internal class DrillingInfo
    {
        public double X { get; set; }

        public double Y { get; set; }

        public Reference Reference { get; set; }

        public double Diameter { get; set; }

        public Face Face { get; set; }
    }
}
