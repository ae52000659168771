/*
 * Copies a Part into the sections of an ElrarelPart (header, profile, holes, cuts, info and
 * contour), maps between PartPlane and ElrarelFaces, and turns a bar nesting into ElrarelBar
 * records. Each writer fills the ElrarelPart it is given. The list sections (Holes, Cuts) and the
 * caller's bar list are appended to, so calling a writer twice on the same target adds its entries
 * twice. Writers that return bool report false when an exception stopped them; WriteHoles and
 * WriteCut report nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Optimizing;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Elrarel.Export;
using ValvoNia.Cad.Elrarel.Sections;


namespace ValvoNia.Cad.Elrarel
{
    /// <summary>
    /// Static helpers that copy a Part into an ElrarelPart section by section. Each writer catches
    /// every exception, so a failing section stays partly filled instead of stopping the export.
    /// </summary>
    public static class ElrarelConverter
    {
        public static ElrarelFaces GetElrarelFace(PartPlane plane)
        {
            ElrarelFaces face = ElrarelFaces.Unknown;
            switch (plane)
            {
                // FrontWeb and BackWeb both map to FrontWeb, so the mapping loses which web was
                // meant. GetPartPlane turns FrontWeb back into FrontWeb, so a BackWeb round trip
                // ends as FrontWeb.
                case PartPlane.FrontWeb:
                case PartPlane.BackWeb:
                    face = ElrarelFaces.FrontWeb;
                    break;
                case PartPlane.TopFlange:
                    face = ElrarelFaces.TopFlange;
                    break;
                case PartPlane.BottomFlange:
                    face = ElrarelFaces.BottomFlange;
                    break;

                default:
                    face = ElrarelFaces.Unknown;
                    break;
            }
            return face;
        }
        /// <summary>
        /// Only the three faces listed map to a plane; any other face, Unknown included, gives
        /// PartPlane.Unknown.
        /// </summary>
        public static PartPlane GetPartPlane(ElrarelFaces face)
        {
            PartPlane plane = PartPlane.Unknown;
            switch (face)
            {
                case ElrarelFaces.FrontWeb:
                    plane = PartPlane.FrontWeb;
                    break;
                case ElrarelFaces.TopFlange:
                    plane = PartPlane.TopFlange;
                    break;
                case ElrarelFaces.BottomFlange:
                    plane = PartPlane.BottomFlange;
                    break;
                default:
                    plane = PartPlane.Unknown;
                    break;
            }
            return plane;
        }
        /// <summary>
        /// Plate becomes "Pl"; every other section is written as its enum member name via ToString.
        /// </summary>
        public static string GetElrarelPlateType(SectionType section)
        {
            if (section == SectionType.Plate)
                return "Pl";
            return section.ToString();
        }
        /// <summary>
        /// Fills project, drawing, name, profile, length and quantity. Returns true only when every
        /// assignment ran; fields set before an exception keep their values.
        /// </summary>
        public static bool WriteHeader(Part part, ElrarelPart elrarel, ElrarelExportOptions options)
        {
            bool flag = false;
            try
            {
                // Sum up quantities from all assemblies that contain this part
                int totalQty = 0;
                // Quantity is each assembly drawing's quantity times the part's quantity in that
                // assembly, summed. Example: part qty 2 in an assembly whose drawings have
                // quantities 3 and 1 gives (3+1)*2 = 8. A second assembly with part qty 1 and one
                // drawing of qty 5 adds 5, for a total of 13.
                foreach (var spt in part.Assemblies)
                    foreach (var asm in spt.GetAssembly().Drawings)
                        totalQty += asm.Quantity * spt.Quantity;

                elrarel.Header.Project = part.GetProject().Name;
                // For bar exports the drawing name is left blank. Otherwise it is taken from the
                // first drawing of the part's first assembly.
                if (options.File.ExportBars)
                {
                    elrarel.Header.Drawing = "";
                }
                else
                {
                    elrarel.Header.Drawing = part.GetFirstAssembly().GetFirstDrawing().Name;
                }
                elrarel.Header.Name = part.Name;
                elrarel.Header.Profile = part.GetProfile().Name;
                elrarel.Header.Length = part.GetPartProfileItem().Length;
                // The header stores the quantity as text.
                elrarel.Header.ToDoQuantity = totalQty.ToString();
                flag = true;
            }
            catch
            {

            }
            return flag;
        }
        public static bool WriteProfile(Part part, ElrarelPart elrarel)
        {
            bool flag = false;
            try
            {
                elrarel.Profile.Form = part.GetProfile().Type;
                // Plates take their width from the part's own profile item, while other sections
                // use the profile's width. Height and both thicknesses come from the profile in
                // every case.
                if (part.GetProfile().Type == SectionType.Plate)
                {
                    elrarel.Profile.Width = part.GetProfileItem().Width;
                }else
                {
                    elrarel.Profile.Width = part.GetProfile().GetWidth();
                }
                elrarel.Profile.Height = part.GetProfile().GetHeight();
                elrarel.Profile.WebThickness = part.GetProfile().GetWebThickness(false);
                // The single flange thickness field is filled from the bottom flange.
                elrarel.Profile.FlangeThickness = part.GetProfile().GetBottomFlangeThickness(false);

                flag = true;
            }
            catch
            {
              
            }
            return flag;
        }
        public static void WriteHoles(Part part, ElrarelPart elrarel, ElrarelExportOptions options)
        {
            try
            {
                if (part.GetToolings() != null)
                {
                    if (part.GetToolings().Count > 0) // value 0 meaning no PartHole finded into the Gemcad model
                    {
                        // Only PartHole and PartMarking toolings become hole records; other
                        // tooling kinds are skipped. SetElrarelHoles fills each record using the
                        // export options.
                        foreach (PartTooling tool in part.GetToolings())
                        {
                            if (tool is PartHole || tool is PartMarking)
                            {
                                ElrarelHole elrarelHole = new ElrarelHole();
                                elrarelHole.SetElrarelHoles(tool, options);
                                elrarel.Holes.Add(elrarelHole);
                            }
                        }
                    }
                }
                if (part.GetProfile().Type == SectionType.Plate)
                {
                    // Coordinates at or below 0.0001 count as unset, so X 0 and Y 0.00005 add no
                    // entry. X 250 with any Y adds an UNL entry at (250, Y). That entry goes on
                    // face 2 and is appended after the tooling holes.
                    if (options.File.UnloadingX > 0.0001 || options.File.UnloadingY > 0.0001)
                    {
                        ElrarelHole elrarelHoleUnloading = new ElrarelHole();
                        elrarelHoleUnloading.TypeOfWork = "UNL"; // unloading of the plate
                        elrarelHoleUnloading.Centre1.X = options.File.UnloadingX; // coordinate X of the unloading points
                        elrarelHoleUnloading.Centre1.Y = options.File.UnloadingY; // coordinate Y of the unloading points
                        elrarelHoleUnloading.Face = 2;
                        elrarel.Holes.Add(elrarelHoleUnloading);
                    }
                }
            }
            catch
            {
             
            }
        }
        public static void WriteCut(Part part, ElrarelPart elrarel)
        {
            try
            {
                // Adds one cut per PartBreak. When there are no toolings, no break list, or an
                // empty one, a single default cut is added instead.
                if (part.GetToolings() != null && part.GetToolings().Breaks != null && part.GetToolings().Breaks.Count != 0)
                {
                    foreach (PartBreak asm in part.GetToolings().Breaks)
                    {
                        ElrarelCut cut = new ElrarelCut();
                        cut.SetElrarelCut(asm);
                        elrarel.Cuts.Add(cut);
                    }
                }else
                {
                    ElrarelCut cut = new ElrarelCut();
                    elrarel.Cuts.Add(cut);
                }
            }
            catch
            {
                
            }
        }
        public static bool WriteCutout()
        {
            try
            {
                return true;
            }
            catch
            {

            }
            return false;
        }
        public static bool WriteFreeCutting()        
        {
            try
            {
                return true;

            }
            catch
            {

            }
            return false;
        }
        public static bool WriteMacro()
        {
            try
            {
                return true;

            }
            catch
            {

            }
            return false;
        }
        /// <summary>
        /// Only the part's Comment1 is copied into the info section.
        /// </summary>
        public static bool WriteInfos(Part part, ElrarelPart elrarel)
        {
            try
            {
                elrarel.Info.Comment = part.Comment1; // put information from Gemcad part => comment to TMP info zone line1;

                return true;

            }
            catch
            {

            }
            return false;
        }
        /// <summary>
        /// The contour section builds itself from the part through SetElrarelContour. True means
        /// that call returned without throwing.
        /// </summary>
        public static bool WriteContour(Part part, ElrarelPart elrarel) // it is the drawing output of the part
        {
            try
            {
                // export the 2D drawing to the elrarel format
                elrarel.Contour.SetElrarelContour(part);
                return true;
            }
            catch
            {

            }
            return false;
        }
        public static bool WriteNibblings()
        {
            try
            {
                return true;
            }
            catch
            {

            }
            return false;
        }
        /// <summary>
        /// Adds one ElrarelBar per nesting item to the caller's list, passing the nesting and
        /// wsName to each. If an item throws, the bars already added stay in the list and the
        /// method returns false.
        /// </summary>
        public static bool WriteBar(BarNesting barNesting, List<ElrarelBar> elrarelBars, string wsName)
        {
            try
            {
                foreach (BarNestingItem bar in barNesting.BarNestingItems)
                {
                    ElrarelBar elrarelBar = new ElrarelBar();
                    elrarelBar.SetElrarelBar(bar, barNesting, wsName);
                    elrarelBars.Add(elrarelBar);
                }
                return true;
            }
            catch
            {

            }
            return false;
        }

    }
}
