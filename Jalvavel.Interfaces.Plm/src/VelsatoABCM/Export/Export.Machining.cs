/*
 * Turns either a single CAM part or the first bar nesting of a CAM project into a list of leadcuts
 * and writes them out as an NC program. Both overloads check their arguments and copy profile and
 * stock sizes into instance fields. They convert each break, hole, leadcut and macro into leadcuts
 * collected in bty, then show a manual setup dialog that can change four settings of bro. They
 * then sort and optionally group bty, create the .nc file with Windows-1250 encoding, and write it
 * in the order ProgramHeader, one WriteLeadcut per leadcut, then ProgramEnd.
 */
using ValvoNia.Base.Attributes;
using ValvoNia.Cad.Cam3D;
using Jalvavel.Processes.Api.Model.AssemblyStructure;
using Jalvavel.Processes.Base.AssemblyStructure;
using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using System.Data;
using ValvoNia.Cad.Cam3D.Optimizing;
using Jalvavel.Forms.Plm;
using Jalvavel.Processes.Base.Link;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using Jalvavel.Processes.Api.Model.Link;
using NormeLin.Plm;
using NormeLin.Plm.Cam3D;
using Jalvavel.Interfaces.Plm.Common;
using ValvoNia.Base.RunProcess;
using Jalvavel.Processes.Base.Messages;
using Jalvavel.Processes.Api.Model.Materials;
using ValvoNia.Base.Tools;
using Jalvavel.Forms;

namespace Jalvavel.Interfaces.Plm.VelsatoABCM.Export
{
    public partial class Export : IProjectExport
	{
        /// <summary>
        /// Builds the NC program for one part: it transforms the part, converts its toolings into
        /// bty and writes the leadcuts under the name held in brq.
        /// </summary>
        private void ToMachining(Cam3DPartRowManager partRowManager, string outputFolder, DataTable table)
        {
            List<RotationType> rotationType;
            // This is set before the argument checks, so it stays true even when one of the checks
            // throws.
            bro.SaveAfterRun = true;
            if (string.IsNullOrEmpty(outputFolder))
            {
                throw new ArgumentNullException("Output folder is not setted.");
            }

            if (partRowManager == null)
            {
                throw new ArgumentNullException("Cam3D Part object is not valid!");
            }

            try
            {
                Cam3D cam3D = partRowManager.Cam3D;
                if (cam3D != null && cam3D.Type == Cam3DType.Part)
                {
                    // Only the first part of the project structure is processed.
                    Part part = cam3D.ProjectStructure.Parts.GetFirst();

                    // Height, width and length go both into brz, brw and bsg and into bsa, brx and
                    // bsh.
                    btg = part.GetProfile();
                    brz = btg.GetHeight();
                    brw = btg.GetWidth();
                    bsg = part.GetProfileItem().Length;
                    bsa = brz;
                    brx = brw;
                    bsh = bsg;
                    // Only the first rotation returned is applied; when the list is empty the part
                    // gets no rotation.
                    rotationType = GetRotationFromControl(btg).ToList();
                    if (rotationType != null)
                    {
                        if (rotationType.Count > 0)
                        {
                            part.AddRotation(rotationType[0]);
                        }
                    }
                    // Rotation, quadrant and the FirstLeft origin are first registered in that
                    // order and then applied together by ApplyAllTransformations.
                    part.AddQuadrant(bro.Quadrant);
                    btr = bro.Quadrant;
                    OriginType originType = OriginType.FirstLeft;
                    part.AddOrigin(originType);
                    part.ApplyAllTransformations();
                    if (part != null)
                    {
                        if (part.GetProject() != null)
                        {
                            if (!string.IsNullOrEmpty(part.GetProject().Name))
                            {
                                string outFolder = outputFolder;
                                StringFunctions.ReplaceInvalidFileChars(part.GetProject().Name, "");
                                // The part name with invalid file characters removed becomes the
                                // base name of the .nc file below.
                                brq = StringFunctions.ReplaceInvalidFileChars(part.Name, "");
                                UnitConverter unitConverter = new UnitConverter();
                                unitConverter.SP_Type = MeasurementType.Length;
                                unitConverter.SP_Unite = part.Unit;
                                bud();
                                bsv = 0;
                                if (bsv != 0)
                                {
                                    if (bsv <= 600)
                                    {
                                        bsu = 22800;
                                    }
                                    else if (bsv <= 1000)
                                    {
                                        bsu = 20000;
                                    }
                                    else if (bsv <= 2500)
                                    {
                                        bsu = 15000;
                                    }
                                    else if (bsv <= 5000)
                                    {
                                        bsu = 10000;
                                    }
                                    else
                                    {
                                        bsu = 5000;
                                    }
                                }
                                else
                                {
                                    bsu = 20000;
                                }
                                PartToolings toolings = part.GetToolings();
                                List<PartHole> highDrills = new List<PartHole>();
                                List<PartBreak> cuts = toolings.Where((PartTooling t) => t.ToolingType == ToolingType.Break).Cast<PartBreak>().ToList();

                                // Holes are compared with the bro.Diameter held before the setup
                                // dialog below can change it: smaller holes become leadcuts and
                                // the others go into highDrills.
                                foreach (PartTooling tooling in toolings)
                                {
                                    switch (tooling.ToolingType)
                                    {
                                        case ToolingType.Break:
                                            // A single part passes a distance of 0, whereas the
                                            // nesting overload passes each tooling's position.
                                            double cCutDistance = 0.0;
                                            bty.AddRange(BreakToLeadcut((PartBreak)tooling, cCutDistance));
                                            break;

                                        case ToolingType.Hole:
                                            if (((PartHole)tooling).Diameter < bro.Diameter)
                                            {
                                                bty.Add(HoleToLeadcut((PartHole)tooling));
                                            }
                                            else
                                            {
                                                highDrills.Add((PartHole)tooling);
                                            }
                                            break;

                                        case ToolingType.Leadcut:
                                            PartLeadcut originalLeadcut = (PartLeadcut)tooling;
                                            // Existing leadcuts are numbered from the current btw,
                                            // so with btw at 4 the next one gets Sequence 5.
                                            btw++;
                                            originalLeadcut.Sequence = btw;
                                            bty.Add(originalLeadcut);
                                            break;

                                        case ToolingType.Macro:
                                            bty.AddRange(MacroToLeadcut((PartMacro)tooling));
                                            break;
                                    }
                                }

                                // OK copies Generate, Diameter, ViceH and Meas into bro, and
                                // Cancel throws UserCanceledOperationException, so no file is
                                // created.
                                using (var parent = new FormManualSetupManager(bro, false))
                                {
                                    parent.Load();
                                    if (parent.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                                    {
                                        bro.Generate = parent.StpCN.Generate;
                                        bro.Diameter = parent.StpCN.Diameter;
                                        bro.ViceH = parent.StpCN.ViceH;
                                        bro.Meas = parent.StpCN.Meas;
                                    }
                                    else
                                    {
                                        throw new ValvoNia.Base.Exceptions.UserCanceledOperationException();
                                    }
                                }

                                // Order the cuts and break
                                SortLeadcuts(bty);

                                // Leadcuts are only grouped when bro.Simultaneous is set, after
                                // sorting.
                                if (bro.Simultaneous)
                                {
                                    GroupSimultaneousLeadcuts(bty);

                                }
                                // With append set to false this creates the file, or empties an
                                // existing one, in the output folder.
                                using (var writer = new StreamWriter(Path.Combine(outFolder, brq + ".nc"), false, System.Text.Encoding.GetEncoding(1250)))
                                {
                                    
                                }
                                bsr = 0;
                                bsw = 0;
                                // bsx and bsy come from bss, which this overload does not assign,
                                // so they follow the value the instance already holds.
                                bsx = bss == 1;
                                bsy = bss == -1;
                                bsz = false;
                                bta = false;
                                ProgramHeader();
                                int last;
                                int sequence = 0;
                                btt = 0;
                                while (btt < bty.Count)
                                {

                                    // The highest Sequence is found again on each pass.
                                    last = bty.Max(p => p.Sequence);
                                    
                                    // With bss of -1 the first sequence gets 'D' and the last gets
                                    // 'F'; any other bss value swaps them.
                                    if (bty[btt].Sequence == 1)
                                    {
                                        bua = bss == -1 ? 'D' : 'F';
                                    }
                                    else if (bty[btt].Sequence == last)
                                    {
                                        bua = bss == -1 ? 'F' : 'D';
                                    }
                                    else
                                    {
                                        // Sequences that are neither first nor last get '*'.
                                        bua = '*';
                                    }
                                    // bug runs each time the Sequence differs from that of the
                                    // previous leadcut; because sequence starts at 0, sequences 1,
                                    // 1, 2 call it twice.
                                    if (sequence != bty[btt].Sequence)
                                    {
                                        bug();
                                    }
                                    sequence = bty[btt].Sequence;
                                    WriteLeadcut(bty[btt]);
                                    ++btt;
                                }
                                ProgramEnd();
                            }
                        }
                    }
                }
            }
            catch
            {
                // Exceptions, including the user cancel, reach the caller unchanged.
                throw;
            }
        }

        /// <summary>
        /// Builds the NC program for the first bar nesting: it reads stock and scrap data, collects
        /// distinct toolings by position and writes the leadcuts to cuttingFolder.
        /// </summary>
        private void ToMachining(Cam3DNestBarRowManager nestBarRowManager, string cuttingFolder, string cuttingOrderDescription, string beamMaterialDescription, List<string> qrCodeNames, List<string> sortedQrCodes)
        {
            bro.SaveAfterRun = true;
            if (string.IsNullOrEmpty(cuttingFolder))
            {
                throw new ArgumentNullException("The cutting folder is not setted.");
            }

            if (nestBarRowManager == null)
            {
                throw new ArgumentNullException("Cam3D object is not valid!");
            }

            try
            {
                // bso is the folder the .nc file is written to below.
                this.bso = cuttingFolder;
                Cam3D cam3D = nestBarRowManager.Cam3D;
                if (cam3D != null && cam3D.Type == Cam3DType.Nest1D)
                {
                    bool exportProfile = this.bst;
                    // When bst is false the method returns without writing anything.
                    if (exportProfile)
                    {
                        // If the first cutting is not a BarNesting, the cast yields null and
                        // nothing is written.
                        BarNesting barNesting = cam3D.Optimizing.Cuttings.GetFirst() as BarNesting;
                        this.btp = barNesting;
                        if (barNesting != null)
                        {
                            this.bsn = ValvoNia.Base.Param.sBaseFolder;
                            // A MoveDirection of 0 gives bss 1 and any other value gives -1; the
                            // tooling order, the flags and the compensation letters below depend
                            // on this sign.
                            this.bss = (bro.MoveDirection == 0) ? 1 : -1;
                            this.bsq = bro.FormatInt;
                            this.btg = barNesting.GetStock().GetProfileItem().GetProfile();
                            this.bru = btg.GetDstvProgarlaVel().ToString();
                            this.bsf = barNesting.GetStock().GetProfileItem().Length;
                            this.brv = btg.GetWidth();
                            this.bry = btg.GetHeight();
                            this.bsb = btg.GetThickness();
                            this.bsc = btg.Name;
                            this.bsd = barNesting.GetStock().GetMaterial().Name;
                            this.bsp = barNesting.GetNesting().CuttingSheet.ToString();
                            this.bse = barNesting.Order.ToString();
                            this.bsi = barNesting.Quantity;
                            this.bsj = barNesting.FirstCut;
                            this.bsk = barNesting.SawThickness;
                            this.bsl = barNesting.CutsDistance;
                            this.bsm = barNesting.EndScrap;
                            // bro receives the stock length, quantity and first cut; the first cut
                            // is read before the swap below.
                            bro.Length = this.bsf;
                            bro.Quantity = this.bsi;
                            bro.LeadingScrap = this.bsj;
                            this.brt = barNesting.ScrapLength;
                            this.bsf = barNesting.GetStock().GetProfileItem().Length;
                            // The file name joins cutting sheet and order, so sheet 3 and order 12
                            // give "3_12".
                            this.brq = bsp + "_" + bse;

                            // Outside quadrants 2 and 3 the nesting's first cut and scrap length
                            // are swapped; for example FirstCut 10 and ScrapLength 250 become
                            // FirstCut 250 and ScrapLength 10.
                            this.btu = (bro.QuadrantInt == 2 || bro.QuadrantInt == 3);
                            if (!this.btu)
                            {
                                double dScrapLength = this.brt;
                                barNesting.ScrapLength = this.bsj;
                                barNesting.FirstCut = dScrapLength;
                            }
                            this.bsa = this.bry;
                            this.brx = this.brv;
                            this.bsh = this.bsf;
                            bud();

                            var box = barNesting.GetProfile().GetContourArea();
                            var density = barNesting.GetStock().GetMaterial().Density;
                            // Contour area times stock length times density, divided by 1,000,000;
                            // area 1000, length 6000 and density 7.85 give 47.1.
                            this.bts = (box * this.bsf * density) / 1000000;
                            this.bsv = this.bts;
                            // The weight picks bsu from bands: up to 600 gives 22800, up to 1000
                            // gives 20000, up to 2500 gives 15000, up to 5000 gives 10000,
                            // anything higher gives 5000, and exactly 0 gives 20000; 47.1 lands in
                            // the first band.
                            if (this.bsv != 0)
                            {
                                if (this.bsv <= 600)
                                {
                                    bsu = 22800;
                                }
                                else if (this.bsv <= 1000)
                                {
                                    bsu = 20000;
                                }
                                else if (this.bsv <= 2500)
                                {
                                    bsu = 15000;
                                }
                                else if (this.bsv <= 5000)
                                {
                                    bsu = 10000;
                                }
                                else
                                {
                                    bsu = 5000;
                                }
                            }
                            else
                            {
                                bsu = 20000;
                            }

                            // Here the dialog runs before the toolings are converted, so the hole
                            // check below uses the Diameter chosen in it.
                            using (var parent = new FormManualSetupManager(bro, true))
                            {
                                parent.Load();
                                if (parent.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                                {
                                    bro.Generate = parent.StpCN.Generate;
                                    bro.Diameter = parent.StpCN.Diameter;
                                    bro.ViceH = parent.StpCN.ViceH;
                                    bro.Meas = parent.StpCN.Meas;
                                }
                                else
                                {
                                    throw new ValvoNia.Base.Exceptions.UserCanceledOperationException();
                                }
                            }


                            barNesting.GetNesting().AddQuadrant(bro.Quadrant);
                            ValvoNia.Cad.Cam3D.OriginType originType = OriginType.FirstLeft;
                            List<PartHole> list = new List<PartHole>();
                            this.btr = bro.Quadrant;
                            // The nesting tooling data gets the same rotation, quadrant and
                            // FirstLeft origin that the single-part overload applies to its part.
                            NestingToolingData nestingToolingData = new NestingToolingData(barNesting, this.GetRotationFromControl(this.btg), bro.Quadrant, originType, null);
                            var distinctToolings = nestingToolingData.NestingDistinctToolings;
                            // Toolings are sorted by ascending position and reversed to descending
                            // when bss is 1.
                            distinctToolings = distinctToolings.OrderBy(tp => tp.Item2).ToList();
                            if (this.bss == 1)
                            {
                                distinctToolings.Reverse();
                            }

                            foreach (var tooling in distinctToolings)
                            {
                                switch (tooling.Item1.ToolingType)
                                {
                                    case ToolingType.Break:
                                        // Each break gets its position along the bar as its
                                        // distance.
                                        bty.AddRange(BreakToLeadcut((PartBreak)tooling.Item1, tooling.Item2));
                                        break;

                                    case ToolingType.Hole:
                                        if (((PartHole)tooling.Item1).Diameter < bro.Diameter)
                                        {
                                            bty.Add(HoleToLeadcut((PartHole)tooling.Item1));
                                        }
                                        else
                                        {
                                            // Large holes are kept in bte as JalnoRa together
                                            // with their position instead of becoming leadcuts.
                                            this.bte.Add(new JalnoRa(tooling, bro));
                                        }
                                        break;

                                    // Leadcuts from the nesting continue the btw numbering in the
                                    // same way as in the single-part overload.
                                    case ToolingType.Leadcut:
                                        PartLeadcut originalLeadcut = (PartLeadcut)tooling.Item1;
                                        btw++;
                                        originalLeadcut.Sequence = btw;
                                        bty.Add(originalLeadcut);
                                        break;

                                    case ToolingType.Macro:
                                        bty.AddRange(MacroToLeadcut((PartMacro)tooling.Item1));
                                        break;
                                }
                            }
                            // The sort runs before the optional grouping, as in the single-part
                            // overload.
                            SortLeadcuts(bty);
                            if (bro.Simultaneous)
                            {
                                GroupSimultaneousLeadcuts(bty);
                            }
                            // The file named after cutting sheet and order is created, or emptied,
                            // in bso.
                            using (var writer = new StreamWriter(Path.Combine(this.bso, brq + ".nc"), false, System.Text.Encoding.GetEncoding(1250)))
                            {
                            }
                            bsr = 0;
                            bsw = 0;
                            this.bsx = (this.bss == 1);
                            this.bsy = (this.bss == -1);
                            this.bsz = false;
                            this.bta = false;
                            ProgramHeader();
                            int last;
                            int sequence = 0;
                            btt = 0;
                            while (btt < this.bty.Count)
                            {
                                // The highest Sequence is found again on each pass, as in the
                                // single-part overload.
                                last = this.bty.Max(p => p.Sequence);
                                if (this.bty[btt].Sequence == 1)
                                {
                                    bua = bss == -1 ? 'D' : 'F';
                                }
                                else if (this.bty[btt].Sequence == last)
                                {
                                    bua = bss == -1 ? 'F' : 'D';
                                }
                                else
                                {
                                    // Unlike the single-part overload, middle sequences get the
                                    // same letter as the first one instead of '*'.
                                    bua = bss == -1 ? 'D' : 'F';
                                }
                                // Only leadcuts without compensation are changed: 'D' gives Left
                                // and 'F' gives Right, so with bss of 1 a middle leadcut becomes
                                // Right.
                                if (this.bty[btt].Compensation == PartLeadcutCompensationType.None)
                                {
                                    this.bty[btt].Compensation = bua == 'D' ? PartLeadcutCompensationType.Left : PartLeadcutCompensationType.Right;
                                }

                                // bug runs at every change of Sequence, with the same
                                // first-leadcut behaviour as above.
                                if (sequence != this.bty[btt].Sequence)
                                {
                                    bug();
                                }
                                sequence = this.bty[btt].Sequence;
                                WriteLeadcut(this.bty[btt]);
                                ++btt;
                            }
                            ProgramEnd();
                        }
                    }
                }
            }
            catch
            {
                // Exceptions propagate to the caller with their original stack trace.
                throw;
            }
        }
    }
}
