/*
 * Writes one semicolon-separated text file per part that lists its holes and web breaks for
 * drilling. The target folder is chosen from the options, and a total count is derived from the
 * part's assemblies and their drawings. The part's toolings are wrapped in Usi objects, sorted by
 * X, then Y, then Z, and split into one list of breaks and three lists of holes by plane. The file
 * then gets a header line, one section for each non-empty hole list, a web section and a closing
 * END line, in that order.
 */
using System;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using System.Collections.Generic;
using System.IO;
using ValvoNia.Cad.Cam3D.ProfileItems;
using System.Linq;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Base.Tools;

namespace Jalvavel.Interfaces.Plm.NordaVan.Export
{
    internal class DrillingLine
    {
        public static void Run(Part part, ExportOptions options, string exportFolderPath)
        {

            // Files go straight into exportFolderPath unless the branch below switches plmKey to a
            // subfolder.
            string plmKey = exportFolderPath;

            string projectName = null;
            if (!options.DirectoryAff)
            {
                projectName = StringFunctions.ReplaceInvalidFileChars(part.Name);
                // CreateDirectory does nothing if the subfolder already exists, so repeated
                // exports reuse it.
                plmKey = Path.Combine(exportFolderPath, projectName);
                Directory.CreateDirectory(plmKey);
            }
            else
            {
                projectName = StringFunctions.ReplaceInvalidFileChars(part.GetProject().Name);
            }


            ValvoNia.Base.Tools.UnitConverter converter = new ValvoNia.Base.Tools.UnitConverter();
            converter.SP_Type = ValvoNia.Base.Enums.MeasurementType.Distance;
            converter.SP_Unite = part.Unit;
            // Each assembly's quantity is multiplied by each of its drawing quantities and the
            // products are summed. For example, an assembly with quantity 2 and drawings of
            // quantity 3 and 1 gives 8; adding an assembly with quantity 1 and one drawing of
            // quantity 2 gives 10.
            int result = 0;
            if (part.Assemblies != null && part.Assemblies.Count > 0)
            {
                foreach (PartAssembly assemblyPart in part.Assemblies)
                {
                    int quantity = assemblyPart.Quantity;
                    Assembly assembly = assemblyPart.GetAssembly();

                    if (assembly.Drawings != null && assembly.Drawings.Count > 0)
                    {
                        foreach (AssemblyDrawing draw in assembly.Drawings)
                        {
                            var drawQt = draw.Quantity;
                            result += (quantity * drawQt);

                        }
                    }
                }
            }

            // A part with no assemblies or drawings, or with zero quantities, is still written
            // with a count of 1.
            if(result ==0)
                result = 1;



            List<Usi> toolings;

            toolings= new List<Usi>();

            foreach (PartTooling tooling in part.GetToolings().Toolings)
            {
                toolings.Add(new Usi(tooling));
            }




            // The X, Y, Z order carries into every filtered list below. The hole lists are
            // re-sorted by diameter and X, and because OrderBy is stable, ties keep this order.
            // The break list keeps this order unchanged.
            toolings = toolings.OrderBy(t => t.X).ThenBy(t => t.Y).ThenBy(t => t.Z).ToList();



            List<Usi> websBreaks = toolings.Where(t => t.Tooling.ToolingType == ToolingType.PartBreak).ToList();


            List<Usi> flange = toolings.Where(t => t.Tooling.ToolingType == ToolingType.PartHole && t.Tooling.Plane == PartPlane.XYMax).OrderBy(t => t.Diameter).ThenBy(t => t.X).ToList();



            List<Usi> clampShim = toolings.Where(t => t.Tooling.ToolingType == ToolingType.PartHole && (t.Tooling.Plane == PartPlane.YZMin || t.Tooling.Plane == PartPlane.YZMax)).OrderBy(t => t.Diameter).ThenBy(t => t.X).ToList();
            


            List<Usi> clampChannel = toolings.Where(t => t.Tooling.ToolingType == ToolingType.PartHole && t.Tooling.Plane == PartPlane.XYMin).OrderBy(t => t.Diameter).ThenBy(t => t.X).ToList();



            PartProfileItem profileItem = part.GetPartProfileItem();
            Profile ponderal = part.GetProfile();
            double height = ponderal.GetHeight();
            double width = ponderal.GetWidth();
            double length = (double)profileItem.Length;


            // Builds a custom numeric format from "0." followed by options.RoundValue. If
            // RoundValue renders as "00", the format is "0.00" and 3.14159 is written as 3.14.
            string stringFormat = string.Format("0.{0}", options.RoundValue);

            // The file name is the part's string form plus ".txt". The false argument overwrites
            // an existing file, and the text is written in code page 1250.
            using (StreamWriter sw = new StreamWriter(Path.Combine(plmKey, String.Concat(part, ".txt")), false, System.Text.Encoding.GetEncoding(1250)))
            {

                // The header line holds width, height, length and count. These values use default
                // formatting, not stringFormat.
                sw.WriteLine($"{width};{height};{length};{result}");




                if (clampShim != null && clampShim.Count > 0)
                {
                    sw.WriteLine("[CLAMP SHIM]");


                    // The -1 start value makes the first hole write an RS line. Because the list
                    // is sorted by diameter, each diameter then gets one RS line before its POS
                    // lines.
                    double diameterPrec = -1;
                    foreach (Usi CS in clampShim)
                    {
                        if(CS.Diameter !=diameterPrec)
                            sw.WriteLine("RS;" + CS.Diameter.ToString(stringFormat));

                        // The second coordinate is the profile height plus the hole's Y.
                        sw.WriteLine("POS;" + CS.X.ToString(stringFormat) + ";" + (height + CS.Y).ToString(stringFormat));
                        diameterPrec = CS.Diameter;
                    }
                }


                if (clampChannel != null && clampChannel.Count > 0)
                {
                    sw.WriteLine("[CLAMP CHANNEL]");
                    double diameterPrec = -1;
                    foreach (Usi CC in clampChannel)
                    {

                        if (CC.Diameter != diameterPrec)
                            sw.WriteLine("RS;" + CC.Diameter.ToString(stringFormat));

                        // The second coordinate is the profile width plus the hole's Z.
                        sw.WriteLine("POS;" + CC.X.ToString(stringFormat) + ";" + (width + CC.Z).ToString(stringFormat));

                        diameterPrec = CC.Diameter;
                    }
                }


                if (flange != null && flange.Count > 0)
                {
                    sw.WriteLine("[FLANGE]");
                    double diameterPrec = -1;
                    foreach (Usi F in flange)
                    {
                        if (F.Diameter != diameterPrec)
                            sw.WriteLine("RS;" + F.Diameter.ToString(stringFormat));

                        // The second coordinate is the profile width plus the hole's Z.
                        sw.WriteLine("POS;" + F.X.ToString(stringFormat) + ";" + (width + F.Z).ToString(stringFormat));
                        diameterPrec = F.Diameter;
                    }
                }

                // The WEB header is always written. With more than two breaks, no case matches and
                // only END follows.
                sw.WriteLine("[WEB]");

                switch (websBreaks.Count)
                {
                    case 0:
                        {
                            sw.WriteLine("ANGLE0");
                            sw.WriteLine($"L;{length}");
                            break;
                        }
                    // A single break puts its WebAngle on the ANGLE1 line if it is not Left, with
                    // 90 on the L line. A Left break gets 90 on the ANGLE1 line and its WebAngle
                    // on the L line.
                    case 1:
                        {
                            sw.WriteLine("ANGLE1;" + (((PartBreak)websBreaks[0].Tooling).Side != PartBreakSide.Left ? "90" : websBreaks[0].WebAngle.ToString()));
                            sw.WriteLine($"L;{length};" + (((PartBreak)websBreaks[0].Tooling).Side == PartBreakSide.Left ? "90" : websBreaks[0].WebAngle.ToString()));
                            break;
                        }
                    // Each Left break writes a T line and each other break writes an L line. The
                    // lines follow the X, Y, Z order of the breaks.
                    case 2:
                        {
                            foreach (Usi gr in websBreaks)
                            {

                                if (((PartBreak)gr.Tooling).Side == PartBreakSide.Left)
                                    sw.WriteLine($"T;{gr.WebAngle}");
                                if (((PartBreak)gr.Tooling).Side != PartBreakSide.Left)
                                    sw.WriteLine($"L;{length};{gr.WebAngle}");
                            }

                            break;
                        }
                }

                sw.WriteLine("END");
            }

        }
    }
}
