/*
 * Describes machining tools read from text lines and caches them in one static list. Initialize
 * can supply the text, but only before the list exists. The first read of ToolDescriptionList
 * calls Build, which uses the Tools resource when no text was supplied. Build parses each line
 * into size, face, diameter and length, and lines that fail are logged and left out.
 */
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Cam;
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace Jalvavel.Processes.Base.Interfaces.BeltaDex
{
    [DebuggerDisplay("{Size},{Face.ToString().ToUpperInvariant()} ({Diameter}X{Length})")]
    class ToolDescription
    {
        /// <summary>
        /// Nothing here resets the list once built, so Initialize calls made after the first read
        /// are ignored.
        /// </summary>
        private static List<ToolDescription> toolDescriptionList = null;
        private static string toolDescriptionData;

        public static List<ToolDescription> ToolDescriptionList
        {
            get
            {
                if (toolDescriptionList == null)
                    Build();

                return toolDescriptionList;
            }
        }
        private double size;
        private Niveau face;
        private double diameter;
        private double length;

        public ToolDescription()
        {
            Face = Niveau.NiveauSuperieur;
        }

        public double Size { get { return size; } set { size = value; } }
        public Niveau Face { get { return face; }set { face = value; } }
        public double Diameter { get { return diameter; } set{ diameter = value; } }
        public double Length { get { return length; } set { length = value;  } }

        /// <summary>
        /// Blank data is ignored. Calling this again before the first read replaces the data given
        /// earlier.
        /// </summary>
        internal static void Initialize(string data)
        {
            if (!string.IsNullOrWhiteSpace(data))
            {
                if (toolDescriptionList == null)
                    toolDescriptionData = data;
            }
        }

        private static void Build()
        {
            toolDescriptionList = new List<ToolDescription>();

            // Blank or never-initialized data falls back to the embedded Tools resource.
            if (string.IsNullOrWhiteSpace(toolDescriptionData))
                toolDescriptionData = Jalvavel.Processes.Base.Properties.Resources.Tools;
            
            // Splits only on Environment.NewLine and drops empty lines. Each line holds
            // semicolon-separated fields: size, face, dimension and an optional FRACTION flag.
            var data = toolDescriptionData.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);

            for (var index = 0; index < data.Length; index++)
            {
                try
                {
                    var datum = data[index].Split(new char[] { ';' });

                    var item = new ToolDescription();

                    item.Size = double.Parse(datum[0].ToTrim());
                    var face = datum[1].ToTrim();
                    // The comparison is after trimming and is case-sensitive, so any other face
                    // text maps to the upper level.
                    if (face == "DESSOUS")
                        item.Face = Niveau.NiveauInferieur;
                    else
                        item.Face = Niveau.NiveauSuperieur;

                    var val = datum[2].ToTrim().ToUpperInvariant();

                    int pos;
                    string dia, len;
                    // A dimension such as 0.5X2 splits at the first X, giving diameter text 0.5
                    // and length text 2. With no X, or an X in the first position, the text before
                    // a double quote becomes the diameter and the length stays null.
                    pos = val.IndexOf("X");
                    if (pos <= 0)
                    {
                        pos = val.IndexOf("\"");
                        if (pos > 0)
                            dia = val.Left(pos);
                        else
                            dia = null;
                        len = null;
                    }
                    else
                    {
                        dia = val.Left(pos);
                        len = val.Substring(pos + 1);
                    }

                    double value1;
                    double value2;

                    // FRACTION values go through GetPiedPouce and are rounded to 3 decimals, and a
                    // missing length becomes 0.
                    if (datum.Length > 3 && datum[3].ToTrim() == "FRACTION")
                    {
                        value1 = ValvoNia.Base.Tools.Math.Round(ValvoNia.Base.Tools.ConversionFunctions.GetPiedPouce(dia), 3, false);
                        if (!string.IsNullOrWhiteSpace(len))
                            value2 = ValvoNia.Base.Tools.Math.Round(ValvoNia.Base.Tools.ConversionFunctions.GetPiedPouce(len), 3, false);
                        else
                            value2 = 0;
                    }
                    else
                    {
                        value1 = dia.ToDouble(0);
                        value2 = len.ToDouble(0);
                    }

                    
                    item.Diameter = value1;
                    item.Length = value2;

                    toolDescriptionList.Add(item);
                }
                catch (Exception ex)
                {
                    Log.WriteLog(ex);
                }
            }
        }
    }
}
