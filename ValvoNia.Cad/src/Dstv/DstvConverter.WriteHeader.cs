/*
 * Fills the header records of DSTV export objects from project data. WriteHeader walks from a part
 * to its project, contract, drawings, assemblies, material, treatment and painting, and copies
 * their names into four identification rows, a material field, a quantity and four comment fields.
 * The export options choose which source feeds each row or comment. WriteBarHeader fills a bar
 * record from a bar nesting: cutting sheet and bar identifiers, machine name, quantity and saw and
 * scrap figures. Both methods throw on null arguments before doing any work, then report any later
 * failure as false rather than as an exception.
 */
using System;
using System.Collections.Generic;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.Optimizing;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Dstv.Entity;
using ValvoNia.Cad.Dstv.Export;

namespace ValvoNia.Cad.Dstv
{
    /// <summary>
    /// Static class used to convert project data instructions to DSTV format (NC1) instruction stream.
    /// </summary>
    public static partial class DstvConverter
    {
        #region DSTV (NC1 files) : Part Structure

        /// <summary>
        /// Fills dstv.StEntity for one part and returns true once every field has been handled. It
        /// returns false if the part has no named project, or if anything inside the try block
        /// throws. Fields whose chosen source is missing or empty are left as they were, so any
        /// value set beforehand survives.
        /// </summary>
        internal static Boolean WriteHeader(Part part, Dstv dstv, DstvExportOptions options)
        {
            // These checks sit outside the try block, so a null argument reaches the caller as
            // ArgumentNullException instead of being turned into false.
            if (part is null) throw new ArgumentNullException("part");
            if (dstv is null) throw new ArgumentNullException("dstv");
            if (options is null) throw new ArgumentNullException("options");

            // Any exception from here on is swallowed by the bare catch. Assignments made before
            // the failure stay on dstv, so a false result can leave a partly filled header.
            try
            {
                // A named project is the one hard requirement: without it the method returns false
                // before writing any field.
                Project project = part.GetProject();

                // Because this check passed, every Project case below can assign project.Name
                // knowing it is non-empty.
                if ((project is null) || String.IsNullOrEmpty(project.Name))
                {
                    return false;
                }

                // The contract, drawing list and assembly list may be null. They are read once
                // here and shared by all four row switches below.
                Contract? contract = part.GetContract();

                List<Drawing>? drawings = part.GetDrawings();
                List<Assembly>? assemblies = part.GetAssemblies();

                // Each of the four header rows picks its source independently, so the same name
                // can appear in several rows. The mapping is Row1 to Affaire, Row2 to Plan, Row3
                // to Assemblage and Row4 to Piece.
                DstvHeaderStructure headerRow1 = options.Header.Row1;

                switch (headerRow1)
                {
                    // With no contract the field is left unchanged rather than cleared.
                    case DstvHeaderStructure.Contract:
                        if (contract != null)
                        {
                            dstv.StEntity.Affaire = contract.Name;
                        }
                        break;
                    case DstvHeaderStructure.Project:
                        dstv.StEntity.Affaire = project.Name;
                        break;
                    // A name is taken only when the part belongs to exactly one drawing. With zero
                    // or several drawings there is no single name to use, and the field is left
                    // unchanged. The same rule applies to the Assembly case.
                    case DstvHeaderStructure.Drawing:
                        if ((drawings != null) && (drawings.Count > 0) && (drawings.Count == 1))
                        {
                            dstv.StEntity.Affaire = drawings[0].Name;
                        }
                        break;
                    case DstvHeaderStructure.Assembly:
                        if ((assemblies != null) && (assemblies.Count > 0) && (assemblies.Count == 1))
                        {
                            dstv.StEntity.Affaire = assemblies[0].Name;
                        }
                        break;
                    // The part name is assigned without an emptiness check, unlike the comment
                    // sources further down.
                    case DstvHeaderStructure.Part:
                        dstv.StEntity.Affaire = part.Name;
                        break;
                    // Any other option value leaves Affaire untouched.
                    default:
                        break;
                }

                // Same source selection as Row1, writing into Plan.
                DstvHeaderStructure row2 = options.Header.Row2;
                switch (row2)
                {
                    case DstvHeaderStructure.Contract:
                        if (contract != null)
                        {
                            dstv.StEntity.Plan = contract.Name;
                        }
                        break;
                    case DstvHeaderStructure.Project:
                        dstv.StEntity.Plan = project.Name;
                        break;
                    case DstvHeaderStructure.Drawing:
                        if ((drawings != null) && (drawings.Count > 0) && (drawings.Count == 1))
                        {
                            dstv.StEntity.Plan = drawings[0].Name;
                        }
                        break;
                    case DstvHeaderStructure.Assembly:
                        if ((assemblies != null) && (assemblies.Count > 0) && (assemblies.Count == 1))
                        {
                            dstv.StEntity.Plan = assemblies[0].Name;
                        }
                        break;
                    case DstvHeaderStructure.Part:
                        dstv.StEntity.Plan = part.Name;
                        break;
                    default:
                        break;
                }

                // Same source selection as Row1, writing into Assemblage.
                DstvHeaderStructure row3 = options.Header.Row3;
                switch (row3)
                {
                    case DstvHeaderStructure.Contract:
                        if (contract != null)
                        {
                            dstv.StEntity.Assemblage = contract.Name;
                        }
                        break;
                    case DstvHeaderStructure.Project:
                        dstv.StEntity.Assemblage = project.Name;
                        break;
                    case DstvHeaderStructure.Drawing:
                        if ((drawings != null) && (drawings.Count > 0) && (drawings.Count == 1))
                        {
                            dstv.StEntity.Assemblage = drawings[0].Name;
                        }
                        break;
                    case DstvHeaderStructure.Assembly:
                        if ((assemblies != null) && (assemblies.Count > 0) && (assemblies.Count == 1))
                        {
                            dstv.StEntity.Assemblage = assemblies[0].Name;
                        }
                        break;
                    case DstvHeaderStructure.Part:
                        dstv.StEntity.Assemblage = part.Name;
                        break;
                    default:
                        break;
                }

                // Same source selection as Row1, writing into Piece.
                DstvHeaderStructure row4 = options.Header.Row4;
                switch (row4)
                {
                    case DstvHeaderStructure.Contract:
                        if (contract != null)
                        {
                            dstv.StEntity.Piece = contract.Name;
                        }
                        break;
                    case DstvHeaderStructure.Project:
                        dstv.StEntity.Piece = project.Name;
                        break;
                    case DstvHeaderStructure.Drawing:
                        if ((drawings != null) && (drawings.Count > 0) && (drawings.Count == 1))
                        {
                            dstv.StEntity.Piece = drawings[0].Name;
                        }
                        break;
                    case DstvHeaderStructure.Assembly:
                        if ((assemblies != null) && (assemblies.Count > 0) && (assemblies.Count == 1))
                        {
                            dstv.StEntity.Piece = assemblies[0].Name;
                        }
                        break;
                    case DstvHeaderStructure.Part:
                        dstv.StEntity.Piece = part.Name;
                        break;
                    default:
                        break;
                }

                // The material field is written only when a material exists and its name is
                // non-empty; otherwise Nuance keeps its prior value.
                Material? material = part.GetMaterial();
                if (material != null)
                {
                    if (!String.IsNullOrEmpty(material.Name))
                    {
                        dstv.StEntity.Nuance = material.Name;
                    }
                }

                // Total count of this part: for each assembly that holds the part, multiply the
                // part's quantity in that assembly by the assembly's quantity on each drawing, and
                // sum the products. Example: 2 per assembly A, with A placed 3 times on one
                // drawing and once on another, gives 2*3 + 2*1 = 8.
                Int32 partQuantity = 0;
                if ((part.Assemblies != null) && (part.Assemblies.Count > 0))
                {
                    // Links whose assembly has no drawings add nothing to the total.
                    foreach (PartAssembly partAssemblies in part.Assemblies)
                    {
                        Int32 quantity = partAssemblies.Quantity;
                        Assembly assembly = partAssemblies.GetAssembly();
                        if ((assembly.Drawings != null) && (assembly.Drawings.Count > 0))
                        {
                            foreach (AssemblyDrawing assemblyDrawings in assembly.Drawings)
                            {
                                Int32 qty = assemblyDrawings.Quantity;
                                partQuantity += quantity * qty;
                            }
                        }
                    }
                }
                // A part with no assembly links, or whose products all sum to zero, is still
                // exported with a quantity of one.
                if (partQuantity == 0) partQuantity = 1;
                dstv.StEntity.Qty = partQuantity;

                // The four comment switches share one local. Each option selects a part field, or
                // the treatment or painting name, and copies it only when it is non-empty. The
                // mapping is Comment1 to Cmt1 through Comment4 to Cmt4.
                DstvHeaderComment comment = options.Header.Comment1;
                switch (comment)
                {
                    // An empty or null description leaves Cmt1 unchanged rather than blanking it.
                    case DstvHeaderComment.Description:
                        if (!String.IsNullOrEmpty(part.Description))
                        {
                            dstv.StEntity.Cmt1 = part.Description;
                        }
                        break;
                    case DstvHeaderComment.Comment1:
                        if (!String.IsNullOrEmpty(part.Comment1))
                        {
                            dstv.StEntity.Cmt1 = part.Comment1;
                        }
                        break;
                    case DstvHeaderComment.Comment2:
                        if (!String.IsNullOrEmpty(part.Comment2))
                        {
                            dstv.StEntity.Cmt1 = part.Comment2;
                        }
                        break;
                    case DstvHeaderComment.Comment3:
                        if (!String.IsNullOrEmpty(part.Comment3))
                        {
                            dstv.StEntity.Cmt1 = part.Comment3;
                        }
                        break;
                    case DstvHeaderComment.Comment4:
                        if (!String.IsNullOrEmpty(part.Comment4))
                        {
                            dstv.StEntity.Cmt1 = part.Comment4;
                        }
                        break;
                    // GetTreatment is called up to three times here, and the name written comes
                    // from the last call.
                    case DstvHeaderComment.Treatment:
                        if ((part.GetTreatment() != null) && (!String.IsNullOrEmpty(part.GetTreatment().Name)))
                        {
                            dstv.StEntity.Cmt1 = part.GetTreatment().Name;
                        }
                        break;
                    // Painting follows the same pattern: the field is written only when a painting
                    // exists and its name is non-empty.
                    case DstvHeaderComment.Painting:
                        if (part.GetPainting() != null)
                        {
                            if (!String.IsNullOrEmpty(part.GetPainting().Name))
                            {
                                dstv.StEntity.Cmt1 = part.GetPainting().Name;
                            }
                        }
                        break;
                    default:
                        break;
                }

                // Same selection as Comment1, writing into Cmt2.
                comment = options.Header.Comment2;
                switch (comment)
                {
                    case DstvHeaderComment.Description:
                        if (!String.IsNullOrEmpty(part.Description))
                        {
                            dstv.StEntity.Cmt2 = part.Description;
                        }
                        break;
                    case DstvHeaderComment.Comment1:
                        if (!String.IsNullOrEmpty(part.Comment1))
                        {
                            dstv.StEntity.Cmt2 = part.Comment1;
                        }
                        break;
                    case DstvHeaderComment.Comment2:
                        if (!String.IsNullOrEmpty(part.Comment2))
                        {
                            dstv.StEntity.Cmt2 = part.Comment2;
                        }
                        break;
                    case DstvHeaderComment.Comment3:
                        if (!String.IsNullOrEmpty(part.Comment3))
                        {
                            dstv.StEntity.Cmt2 = part.Comment3;
                        }
                        break;
                    case DstvHeaderComment.Comment4:
                        if (!String.IsNullOrEmpty(part.Comment4))
                        {
                            dstv.StEntity.Cmt2 = part.Comment4;
                        }
                        break;
                    case DstvHeaderComment.Treatment:
                        if (part.GetTreatment() != null)
                        {
                            if (!String.IsNullOrEmpty(part.GetTreatment().Name))
                            {
                                dstv.StEntity.Cmt2 = part.GetTreatment().Name;
                            }
                        }
                        break;
                    case DstvHeaderComment.Painting:
                        if (part.GetPainting() != null)
                        {
                            if (!String.IsNullOrEmpty(part.GetPainting().Name))
                            {
                                dstv.StEntity.Cmt2 = part.GetPainting().Name;
                            }
                        }
                        break;
                    default:
                        break;
                }

                // Same selection as Comment1, writing into Cmt3.
                comment = options.Header.Comment3;
                switch (comment)
                {
                    case DstvHeaderComment.Description:
                        if (!String.IsNullOrEmpty(part.Description))
                        {
                            dstv.StEntity.Cmt3 = part.Description;
                        }
                        break;
                    case DstvHeaderComment.Comment1:
                        if (!String.IsNullOrEmpty(part.Comment1))
                        {
                            dstv.StEntity.Cmt3 = part.Comment1;
                        }
                        break;
                    case DstvHeaderComment.Comment2:
                        if (!String.IsNullOrEmpty(part.Comment2))
                        {
                            dstv.StEntity.Cmt3 = part.Comment2;
                        }
                        break;
                    case DstvHeaderComment.Comment3:
                        if (!String.IsNullOrEmpty(part.Comment3))
                        {
                            dstv.StEntity.Cmt3 = part.Comment3;
                        }
                        break;
                    case DstvHeaderComment.Comment4:
                        if (!String.IsNullOrEmpty(part.Comment4))
                        {
                            dstv.StEntity.Cmt3 = part.Comment4;
                        }
                        break;
                    case DstvHeaderComment.Treatment:
                        if (part.GetTreatment() != null)
                        {
                            if (!String.IsNullOrEmpty(part.GetTreatment().Name))
                            {
                                dstv.StEntity.Cmt3 = part.GetTreatment().Name;
                            }
                        }
                        break;
                    case DstvHeaderComment.Painting:
                        if (part.GetPainting() != null)
                        {
                            if (!String.IsNullOrEmpty(part.GetPainting().Name))
                            {
                                dstv.StEntity.Cmt3 = part.GetPainting().Name;
                            }
                        }
                        break;
                    default:
                        break;
                }

                // Same selection as Comment1, writing into Cmt4.
                comment = options.Header.Comment4;
                switch (comment)
                {
                    case DstvHeaderComment.Description:
                        if (!String.IsNullOrEmpty(part.Description))
                        {
                            dstv.StEntity.Cmt4 = part.Description;
                        }
                        break;
                    case DstvHeaderComment.Comment1:
                        if (!String.IsNullOrEmpty(part.Comment1))
                        {
                            dstv.StEntity.Cmt4 = part.Comment1;
                        }
                        break;
                    case DstvHeaderComment.Comment2:
                        if (!String.IsNullOrEmpty(part.Comment2))
                        {
                            dstv.StEntity.Cmt4 = part.Comment2;
                        }
                        break;
                    case DstvHeaderComment.Comment3:
                        if (!String.IsNullOrEmpty(part.Comment3))
                        {
                            dstv.StEntity.Cmt4 = part.Comment3;
                        }
                        break;
                    case DstvHeaderComment.Comment4:
                        if (!String.IsNullOrEmpty(part.Comment4))
                        {
                            dstv.StEntity.Cmt4 = part.Comment4;
                        }
                        break;
                    case DstvHeaderComment.Treatment:
                        if (part.GetTreatment() != null)
                        {
                            if (!String.IsNullOrEmpty(part.GetTreatment().Name))
                            {
                                dstv.StEntity.Cmt4 = part.GetTreatment().Name;
                            }
                        }
                        break;
                    case DstvHeaderComment.Painting:
                        if (part.GetPainting() != null)
                        {
                            if (!String.IsNullOrEmpty(part.GetPainting().Name))
                            {
                                dstv.StEntity.Cmt4 = part.GetPainting().Name;
                            }
                        }
                        break;
                    default:
                        break;
                }
            }
            catch
            {
                // The exception is discarded and the caller sees only false.
                return false;
            }
            // Reached only when every switch and the quantity sum completed without throwing.
            return true;
        }

        #endregion

        #region DSTV (NC1 files) : Bar Structure

        /// <summary>
        /// Fills dstv.BaEntity from one bar nesting. exportName is the fallback machine name.
        /// Returns false if any step throws, otherwise true.
        /// </summary>
        internal static Boolean WriteBarHeader(BarNesting barNesting, DstvBar dstv, DstvExportOptions options, String exportName)
        {
            // As in WriteHeader, null arguments throw before the try block. exportName is not
            // checked and may flow through as the machine name.
            if (barNesting == null) throw new ArgumentNullException("barNesting");
            if (dstv == null) throw new ArgumentNullException("dstv");
            if (options == null) throw new ArgumentNullException("options");

            try
            {
                // In Vacam mode the cutting sheet is the prefix, the nesting's cutting sheet and
                // the bar order joined with no separator. Example: prefix "V", sheet 12 and order
                // 3 give "V123"; otherwise the value is just "12".
                if (options.BarFile.Vacam == true)
                {
                    dstv.BaEntity.CuttingSheet = options.BarFile.VacamPrefix + barNesting.GetNesting().CuttingSheet.ToString() + barNesting.Order.ToString();
                }
                else
                {
                    dstv.BaEntity.CuttingSheet = barNesting.GetNesting().CuttingSheet.ToString();
                }

                // The bar identifier gains the cutting sheet prefix when either option is set, so
                // Vacam mode forces it. Example: sheet 12 and order 3 give "123", and without
                // either option just "3".
                if ((options.BarFile.BarCuttingSheet == true) || (options.BarFile.Vacam == true))
                {
                    dstv.BaEntity.BarIdt = barNesting.GetNesting().CuttingSheet.ToString() + barNesting.Order.ToString();
                }
                else
                {
                    dstv.BaEntity.BarIdt = barNesting.Order.ToString();
                }

                // Only the Custom value can lead to the custom name; ExportName and every other
                // value take the export name.
                DstvBarMachineName machineName = options.BarFile.MachineName;
                // The first test is redundant: any value other than Custom, ExportName included,
                // takes the export name; only Custom reads the custom name.
                if ((machineName == DstvBarMachineName.ExportName) || (machineName != DstvBarMachineName.Custom))
                {
                    // The export name is copied as given, with no emptiness check.
                    dstv.BaEntity.Machine = exportName;
                }
                else if (!String.IsNullOrEmpty(options.BarFile.CustomMachineName))
                {
                    dstv.BaEntity.Machine = options.BarFile.CustomMachineName;
                }
                else
                {
                    // Custom was selected but no custom name is set, so the export name is used
                    // instead.
                    dstv.BaEntity.Machine = exportName;
                }
                // Quantity, saw thickness and first cut are copied straight from the nesting with
                // no conversion or range check.
                dstv.BaEntity.Qty = barNesting.Quantity;
                dstv.BaEntity.Sl = barNesting.SawThickness;
                dstv.BaEntity.Sc = barNesting.FirstCut;

                // The flag is written as "T" when scrap is not on the leading edge and "B" when it
                // is. TecInvert swaps the two letters.
                if (options.BarNesting.TecInvert == false)
                {
                    dstv.BaEntity.Tec = barNesting.ScrapOnLeadingEdge == false ? "T" : "B";
                }
                else
                {
                    dstv.BaEntity.Tec = barNesting.ScrapOnLeadingEdge == false ? "B" : "T";
                }

                // The distance between cuts and the end scrap are also copied unchanged.
                dstv.BaEntity.Srs = barNesting.CutsDistance;
                dstv.BaEntity.Sp = barNesting.EndScrap;
            }
            catch
            {
                // Any failure, including one from GetNesting or from building the strings above,
                // ends here as false, and the fields already set stay on dstv.
                return false;
            }
            // True means every field of BaEntity listed above was assigned.
            return true;
        }
        #endregion
    }
}
