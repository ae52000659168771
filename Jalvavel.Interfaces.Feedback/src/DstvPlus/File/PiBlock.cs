/*
 * Parses one semicolon-separated PI record line into part data and turns any block back into
 * Name=value text. Create reads fields by position with a running index, so one optional field
 * shifts every later field. ToString uses reflection over the public properties and keeps the
 * property list on the instance after its first call.
 */
using System.Collections.Generic;
using System.Diagnostics;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using System;
using System.Reflection;
using System.Text;

namespace Jalvavel.Interfaces.Feedback.DstvPlus.File
{
    [DebuggerDisplay("DstvPartPath={this.DstvPartPath}, DstvPartFilename={this.DstvPartFilename}, Project={this.Project}, Drawing={this.Drawing}, PartOrPhase={this.PartOrPhase}")]
    public class PiBlock
    {
        public const String IDENTIFIER_TAG = "PI";

        /// <summary>
        /// Filled on the first ToString call and reused afterwards; it belongs to each instance, so
        /// every new block does its own reflection lookup once.
        /// </summary>
        private PropertyInfo[] cachedProperties;

        public String DstvPartPath { get; set; }
        public String DstvPartFilename { get; set; }
        public String Project { get; set; }
        public String Drawing { get; set; }
        public String PartOrPhase { get; set; }
        public String Position { get; set; }
        public Int32 RequiredNumbers { get; set; }
        public String Turn { get; set; }
        public Single Length { get; set; }

        public Single FrontAngle { get; set; }
        public Single EndAngle { get; set; }
        public String Lot { get; set; }
        public String Batch { get; set; }
        public String Load { get; set; }
        public Int32 RunTimePart { get; set; }
        public Int32 UtilTimePart { get; set; }

        public PiBlock()
        {
        }

        /// <summary>
        /// Returns null only when the field list is empty, and String.Split always yields at least
        /// one element, so any non-null line gives a block. Each field is trimmed as it is read.
        /// </summary>
        public static PiBlock Create(string line)
        {
            PiBlock block = null;
            List<String> fields = new List<String>(line.Trim().Split(';'));
            int i = 0;
            if (fields.Count > 0)
            {
                block = new PiBlock();
                block.DstvPartPath = fields[i++].ToTrimmedString();
                block.DstvPartFilename = fields[i++].ToTrimmedString();
                block.Project = fields[i++].ToTrimmedString();
                block.Drawing = fields[i++].ToTrimmedString();
                // With 16 or more fields the fifth field is PartOrPhase; with fewer it becomes
                // Position and every later index drops by one. For example, with 16 fields the two
                // time fields are at indices 14 and 15, while with 15 fields they are at 13 and
                // 14.
                if (fields.Count >= 16)
                {
                    block.PartOrPhase = fields[i++].ToTrimmedString();
                }
                block.Position = fields[i++].ToTrimmedString();
                block.RequiredNumbers = fields[i++].ToInt32();
                block.Turn = fields[i++].ToTrimmedString();
                block.Length = DstvPlusFile.GetOptionalFloat(fields, i++);
                block.FrontAngle = DstvPlusFile.GetOptionalFloat(fields, i++);
                block.EndAngle = DstvPlusFile.GetOptionalFloat(fields, i++);
                block.Lot = fields[i++].ToTrimmedString();
                block.Batch = fields[i++].ToTrimmedString();
                block.Load = fields[i++].ToTrimmedString();
                // Both time fields stay text until DateTimeFunctions.TimeToInt converts them into
                // the integers stored in RunTimePart and UtilTimePart.
                String turnTime = fields[i++].ToTrimmedString();
                block.RunTimePart = DateTimeFunctions.TimeToInt(turnTime);
                String utilTime = fields[i++].ToTrimmedString();
                block.UtilTimePart = DateTimeFunctions.TimeToInt(utilTime);
            }
            return block;
        }

        public override string ToString()
        {
            if (cachedProperties == null)
            {
                cachedProperties = GetType().GetProperties();
            }
            PropertyInfo[] properties = cachedProperties;
            StringBuilder sb = new StringBuilder();
            int i = 0;
            // Writes one Name=value line per public property, with null shown as empty text; the
            // order is whatever GetProperties returns, which reflection does not promise to be
            // declaration order.
            while (i < properties.Length)
            {
                PropertyInfo pi = properties[i];
                Object value = pi.GetValue(this, null);
                if (value == null) { value = String.Empty; }
                sb.AppendLine(pi.Name + "=" + value.ToString());
                i++;
            }
            return sb.ToString();
        }
    }
}
