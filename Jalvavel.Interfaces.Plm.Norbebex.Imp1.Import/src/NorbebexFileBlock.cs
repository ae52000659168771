/*
 * Base for the fixed-length text blocks of the import file. ReadFrom optionally takes a begin tag
 * line, then reads LineCount lines from the shared reader into Lines, and WriteTo writes them back
 * in the same layout. Subclasses must set LineCount before ReadFrom runs.
 */
namespace Jalvavel.Interfaces.Plm.Norbebex.Imp1.Import
{
    using System.IO;
    using System.Collections.Generic;

    using ValvoNia.Base;
    using ValvoNia.Base.Extensions;
	using ValvoNia.Base.Tools;
	
	internal abstract class NorbebexFileBlock
    {
        public bool HasBeginTag { get; set; }
        public string BeginTag { get; protected set; }

        public int LineCount { get; protected set; }

        public virtual List<string> Lines { get; protected set; }

        public NorbebexFileBlock()
        {
            this.Lines = new List<string>();
        }

        public void AddLine(string line)
        {
            // Null or whitespace lines are dropped, but ReadFrom still counts them, so Lines can
            // end up shorter than LineCount.
            if (!string.IsNullOrWhiteSpace(line))
            {
                this.Lines.Add(line);
            }
        }

        public void AddLine(string format, params object[] args)
        {
            this.Lines.Add(string.Format(format, args));
        }

        public string GetLineAt(int index)
        {
            // Returns null instead of throwing when index is past the end.
            if (this.Lines != null && this.Lines.Count > index)
            {
                return this.Lines[index].ToTrimmedString();
            }
            return null;
        }

        public virtual void WriteTo(StreamWriter writer)
        {
            // A blank or unread tag writes nothing, so output then starts directly with the lines.
            if (!string.IsNullOrWhiteSpace(this.BeginTag))
            {
                writer.WriteLine(this.BeginTag);
            }

            this.Lines.ForEach(s => writer.WriteLine(s));
        }

        public virtual void ReadFrom(StreamReader reader)
        {
            if (reader != null)
            {
                int count = 0;

                if (this.HasBeginTag)
                {
                    this.BeginTag = reader.ReadLine();
                }

                while (count < this.LineCount)
                {
                    this.AddLine(reader.ReadLine());
            
                    count++;
                }
            }
        }
    }
}
