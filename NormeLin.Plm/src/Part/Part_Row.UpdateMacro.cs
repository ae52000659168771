/*
 * Applies a table of CAM macro remappings to the first part of this row's Cam3D project. Each part
 * macro whose name and A to T, alpha and beta values match a row's source macro is handled by the
 * row's destination technology: it is given a new process, converted into scribing or leadcut
 * toolings, or marked for deletion. UpdateMacro drives that double loop and, only when some branch
 * reports a change, rebuilds the part's contours and pushes the Cam3D back through the manager.
 * The scribing, leadcut and tapping outcomes call TryAddPartToolTransformation with Laser_E. That
 * method relies on HaveToAddPartToolFromUsiCor to look up a correspondence tooling for the current
 * company and insert a part-tool row, on the part view's table or on this part's own table,
 * without repeating a tooling id already present there.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using NormeLin.Plm.CamMacro;
using NormeLin.Plm.PartView;
using NormeLin.Plm.PartTool;

namespace NormeLin.Plm.Part
{
    using PartLeadcut = ValvoNia.Cad.Cam3D.Toolings.PartLeadcut;
    using PartMacro = ValvoNia.Cad.Cam3D.Toolings.PartMacro;
    using PartScribing = ValvoNia.Cad.Cam3D.Toolings.PartScribing;
    using Usinage = ValvoNia.Base.Enums.Usinage;
    public partial class Part_Row : Part_Base_Row, SOLVEVAN_MasterPartRow, SOLVEVAN_ProgressMonitorRow, SOLVEVAN_LateLoading
    {
        #region Update

        /// <summary>
        /// Pairs every CamMacro_Row with every macro of the part and returns true only when a
        /// branch below set change, in which case contours and the manager have been rebuilt. A
        /// false result means nothing was rebuilt, yet matching macros may still have had their
        /// status or process altered. A null or empty table returns false without touching any
        /// macro.
        /// </summary>
        public bool UpdateMacro(CamMacro_Table camMacroTable)
        {
            // The Cam3D is read at the Diagonal level, the same level passed to UpdateManager when
            // a change is pushed back at the end.
            ValvoNia.Cad.Cam3D.Cam3D cam = GetManager().GetCam3D(Cam3DUpdateLevel.Diagonal);
            // Only the first part of the project structure is examined; any further parts are left
            // as they are.
            ValvoNia.Cad.Cam3D.ProjectStructure.Part part = cam.ProjectStructure.Parts.GetFirst();
            // Starts empty so that both loops below simply do nothing when the part has no macros
            // to replace it with.
            List<PartMacro> macros = new List<PartMacro>();

            // Method-wide flag: set by any branch that acts, read by the per-branch continue
            // checks and by the final rebuild decision.
            bool change = false;


            // The mode is set before anything is compared, so the context stays in Full mode even
            // when the method ends up returning false.
            GetManager().Context.Mode = Cam3DUpdateMode.Full;

            // The null-conditional Count turns a null Macros list into a failed test, so the empty
            // list from above stays in place.
            if (part.GetToolings() != null && part.GetToolings().Macros?.Count > 0)
            {
                macros = part.GetToolings().Macros;
            }

            if (camMacroTable != null && camMacroTable.Count > 0)
            {
                // Rows are processed in table order; a part macro already changed by an earlier
                // row is compared again against later rows.
                foreach (CamMacro_Row macro in camMacroTable)
                {
                    if (macros != null && macros.Count > 0)
                    {
                        // The bound is read on every pass, so it follows the list's current count
                        // if the list changes size during the loop.
                        for (int i = 0; macros.Count > i; i++)
                        {
                            // A row without a MacroDest can never match, since its destination
                            // technology decides every branch below.
                            if (macro.MacroDest != null && macros[i] != null)
                            {
                                // Part macros are paired with a row by name against the row's
                                // source macro, so several part macros sharing that name are each
                                // handled in turn.
                                if (macros[i].Name == macro.MacroSrc.MacroName)
                                {
                                    // A row whose destination technology equals its source
                                    // technology is skipped entirely; rows act only when they ask
                                    // for a change of technology.
                                    if (macro.MacroDest.Process != macro.MacroSrc.Process)
                                    {
                                        // A parameter passes when its magnitude on the part macro
                                        // is within 0.0001 of the magnitude in MacroSrc. A key
                                        // missing from the part macro counts as 0, so it passes
                                        // whenever the source value is also 0. Signs are ignored.
                                        // For example, part A = -2.0 against source 2.00005 gives
                                        // 2.0 - 2.00005 = -0.00005, which passes. Every parameter
                                        // from A to T, plus alpha and beta, must pass before the
                                        // macro is touched.
                                        if (Math.Abs(Math.Abs(macros[i].Parameters.Dictionary.ContainsKey("A") ? macros[i].Parameters["A"] : 0) - Math.Abs(macro.MacroSrc.A)) < 0.0001)
                                        {
                                            if (Math.Abs(Math.Abs(macros[i].Parameters.Dictionary.ContainsKey("B") ? macros[i].Parameters["B"] : 0) - Math.Abs(macro.MacroSrc.B)) < 0.0001)
                                            {
                                                if (Math.Abs(Math.Abs(macros[i].Parameters.Dictionary.ContainsKey("C") ? macros[i].Parameters["C"] : 0) - Math.Abs(macro.MacroSrc.C)) < 0.0001)
                                                {
                                                    if (Math.Abs(Math.Abs(macros[i].Parameters.Dictionary.ContainsKey("D") ? macros[i].Parameters["D"] : 0) - Math.Abs(macro.MacroSrc.D)) < 0.0001)
                                                    {
                                                        if (Math.Abs(Math.Abs(macros[i].Parameters.Dictionary.ContainsKey("E") ? macros[i].Parameters["E"] : 0) - Math.Abs(macro.MacroSrc.E)) < 0.0001)
                                                        {
                                                            if (Math.Abs(Math.Abs(macros[i].Parameters.Dictionary.ContainsKey("F") ? macros[i].Parameters["F"] : 0) - Math.Abs(macro.MacroSrc.F)) < 0.0001)
                                                            {
                                                                if (Math.Abs(Math.Abs(macros[i].Parameters.Dictionary.ContainsKey("G") ? macros[i].Parameters["G"] : 0) - Math.Abs(macro.MacroSrc.G)) < 0.0001)
                                                                {
                                                                    if (Math.Abs(Math.Abs(macros[i].Parameters.Dictionary.ContainsKey("H") ? macros[i].Parameters["H"] : 0) - Math.Abs(macro.MacroSrc.H)) < 0.0001)
                                                                    {
                                                                        if (Math.Abs(Math.Abs(macros[i].Parameters.Dictionary.ContainsKey("I") ? macros[i].Parameters["I"] : 0) - Math.Abs(macro.MacroSrc.I)) < 0.0001)
                                                                        {
                                                                            if (Math.Abs(Math.Abs(macros[i].Parameters.Dictionary.ContainsKey("J") ? macros[i].Parameters["J"] : 0) - Math.Abs(macro.MacroSrc.J)) < 0.0001)
                                                                            {
                                                                                if (Math.Abs(Math.Abs(macros[i].Parameters.Dictionary.ContainsKey("K") ? macros[i].Parameters["K"] : 0) - Math.Abs(macro.MacroSrc.K)) < 0.0001)
                                                                                {
                                                                                    if (Math.Abs(Math.Abs(macros[i].Parameters.Dictionary.ContainsKey("L") ? macros[i].Parameters["L"] : 0) - Math.Abs(macro.MacroSrc.L)) < 0.0001)
                                                                                    {
                                                                                        if (Math.Abs(Math.Abs(macros[i].Parameters.Dictionary.ContainsKey("M") ? macros[i].Parameters["M"] : 0) - Math.Abs(macro.MacroSrc.M)) < 0.0001)
                                                                                        {
                                                                                            if (Math.Abs(Math.Abs(macros[i].Parameters.Dictionary.ContainsKey("N") ? macros[i].Parameters["N"] : 0) - Math.Abs(macro.MacroSrc.N)) < 0.0001)
                                                                                            {
                                                                                                if (Math.Abs(Math.Abs(macros[i].Parameters.Dictionary.ContainsKey("O") ? macros[i].Parameters["O"] : 0) - Math.Abs(macro.MacroSrc.O)) < 0.0001)
                                                                                                {
                                                                                                    if (Math.Abs(Math.Abs(macros[i].Parameters.Dictionary.ContainsKey("P") ? macros[i].Parameters["P"] : 0) - Math.Abs(macro.MacroSrc.P)) < 0.0001)
                                                                                                    {
                                                                                                        if (Math.Abs(Math.Abs(macros[i].Parameters.Dictionary.ContainsKey("Q") ? macros[i].Parameters["Q"] : 0) - Math.Abs(macro.MacroSrc.Q)) < 0.0001)
                                                                                                        {
                                                                                                            if (Math.Abs(Math.Abs(macros[i].Parameters.Dictionary.ContainsKey("R") ? macros[i].Parameters["R"] : 0) - Math.Abs(macro.MacroSrc.R)) < 0.0001)
                                                                                                            {
                                                                                                                if (Math.Abs(Math.Abs(macros[i].Parameters.Dictionary.ContainsKey("S") ? macros[i].Parameters["S"] : 0) - Math.Abs(macro.MacroSrc.S)) < 0.0001)
                                                                                                                {
                                                                                                                    if (Math.Abs(Math.Abs(macros[i].Parameters.Dictionary.ContainsKey("T") ? macros[i].Parameters["T"] : 0) - Math.Abs(macro.MacroSrc.T)) < 0.0001)
                                                                                                                    {
                                                                                                                        // Unlike the single uppercase letters above, these
                                                                                                                        // two parameters are looked up under the lowercase
                                                                                                                        // keys "alpha" and "beta" and compared with the
                                                                                                                        // Alpha and Beta properties.
                                                                                                                        if (Math.Abs(Math.Abs(macros[i].Parameters.Dictionary.ContainsKey("alpha") ? macros[i].Parameters["alpha"] : 0) - Math.Abs(macro.MacroSrc.Alpha)) < 0.0001)
                                                                                                                        {
                                                                                                                            if (Math.Abs(Math.Abs(macros[i].Parameters.Dictionary.ContainsKey("beta") ? macros[i].Parameters["beta"] : 0) - Math.Abs(macro.MacroSrc.Beta)) < 0.0001)
                                                                                                                            {
                                                                                                                                // Every macro reaching this point is marked toAdd
                                                                                                                                // before its destination is examined, so it keeps
                                                                                                                                // that status even when no branch below acts on it.
                                                                                                                                // Because change is not set here, a match that no
                                                                                                                                // branch handles still leaves the method free to
                                                                                                                                // return false.
                                                                                                                                macros[i].Status = ToolingStatus.toAdd;
                                                                                                                                // Unattended macros have their process reset to None
                                                                                                                                // up front. The Punch, Bending and Laser2D branches
                                                                                                                                // exclude them, so for such a macro only Scribing,
                                                                                                                                // Leadcut, None, Deburring and Tapping can act.
                                                                                                                                if (macros[i].Type == PartMacroType.Unattended)
                                                                                                                                {
                                                                                                                                    macros[i].Process = PartMacroProcess.None;
                                                                                                                                }
                                                                                                                                // Scribing replaces the macro: ConvertToScribing
                                                                                                                                // runs while the macro is still on the part, then
                                                                                                                                // RemoveTooling takes it off and the resulting
                                                                                                                                // scribings are added.
                                                                                                                                if (macro.MacroDest.Process == CamMacroTechnology.Scribing)
                                                                                                                                {
                                                                                                                                    List<PartScribing> lstprts = new List<PartScribing>();
                                                                                                                                    lstprts = macros[i].ConvertToScribing();
                                                                                                                                    part.RemoveTooling(macros[i]);
                                                                                                                                    // A null or empty conversion still leaves the macro
                                                                                                                                    // removed, so the part then holds neither the macro
                                                                                                                                    // nor any scribing in its place; change is set
                                                                                                                                    // either way.
                                                                                                                                    if (lstprts != null && lstprts.Count > 0)
                                                                                                                                    {
                                                                                                                                        part.AddToolings(lstprts);
                                                                                                                                    }
                                                                                                                                    change = true;
                                                                                                                                    // A Laser_E part tool is requested here; its bool
                                                                                                                                    // result is ignored, so the macro change stands
                                                                                                                                    // whether or not a part-tool row was actually
                                                                                                                                    // created.
                                                                                                                                    this.TryAddPartToolTransformation(Usinage.Laser_E);
                                                                                                                                    // Moves on to the next part macro index, skipping
                                                                                                                                    // every remaining technology check for this one.
                                                                                                                                    continue;

                                                                                                                                }
                                                                                                                                // Leadcut follows the same pattern as scribing:
                                                                                                                                // convert first, remove the macro, add any leadcuts,
                                                                                                                                // set change and request a Laser_E part tool.
                                                                                                                                if (macro.MacroDest.Process == CamMacroTechnology.Leadcut)
                                                                                                                                {
                                                                                                                                    List<PartLeadcut> lstprts = new List<PartLeadcut>();
                                                                                                                                    lstprts = macros[i].ConvertToLeadcuts();
                                                                                                                                    part.RemoveTooling(macros[i]);
                                                                                                                                    if (lstprts != null && lstprts.Count > 0)
                                                                                                                                    {
                                                                                                                                        part.AddToolings(lstprts);
                                                                                                                                    }
                                                                                                                                    change = true;
                                                                                                                                    this.TryAddPartToolTransformation(Usinage.Laser_E);
                                                                                                                                    continue;
                                                                                                                                }
                                                                                                                                // For None the process is reset only when
                                                                                                                                // ExistForOtherTechnology(PartMacroProcess.None)
                                                                                                                                // returns true; otherwise the macro keeps the toAdd
                                                                                                                                // status set above and its current process, and
                                                                                                                                // change is left as it was.
                                                                                                                                if (macro.MacroDest.Process == CamMacroTechnology.None)
                                                                                                                                {
                                                                                                                                    if (macros[i].ExistForOtherTechnology(PartMacroProcess.None))
                                                                                                                                    {
                                                                                                                                        macros[i].Status = ToolingStatus.toAdd;
                                                                                                                                        macros[i].Process = PartMacroProcess.None;

                                                                                                                                        change = true;
                                                                                                                                    }
                                                                                                                                    // change is the method-wide flag, so this continue
                                                                                                                                    // also runs when only an earlier macro set it; the
                                                                                                                                    // checks that follow test other technologies, so
                                                                                                                                    // falling through would reach none of them anyway.
                                                                                                                                    if (change) { continue; }
                                                                                                                                }
                                                                                                                                // Punch, Bending and Laser2D share one shape:
                                                                                                                                // non-unattended macros only, with the process
                                                                                                                                // switched to the matching PartMacroProcess when
                                                                                                                                // ExistForOtherTechnology for that process returns
                                                                                                                                // true, and nothing but the earlier toAdd status
                                                                                                                                // changed otherwise.
                                                                                                                                if (macro.MacroDest.Process == CamMacroTechnology.Punch && macros[i].Type != PartMacroType.Unattended)
                                                                                                                                {
                                                                                                                                    if (macros[i].ExistForOtherTechnology(PartMacroProcess.Punch))
                                                                                                                                    {
                                                                                                                                        macros[i].Status = ToolingStatus.toAdd;
                                                                                                                                        macros[i].Process = PartMacroProcess.Punch;

                                                                                                                                        change = true;
                                                                                                                                    }
                                                                                                                                    if (change) { continue; }
                                                                                                                                }
                                                                                                                                // Same rule as Punch, applied with
                                                                                                                                // PartMacroProcess.Bending.
                                                                                                                                if (macro.MacroDest.Process == CamMacroTechnology.Bending && macros[i].Type != PartMacroType.Unattended)
                                                                                                                                {
                                                                                                                                    if (macros[i].ExistForOtherTechnology(PartMacroProcess.Bending))
                                                                                                                                    {
                                                                                                                                        macros[i].Status = ToolingStatus.toAdd;
                                                                                                                                        macros[i].Process = PartMacroProcess.Bending;

                                                                                                                                        change = true;
                                                                                                                                    }
                                                                                                                                    if (change) { continue; }
                                                                                                                                }
                                                                                                                                // Same rule as Punch, applied with
                                                                                                                                // PartMacroProcess.Laser2D.
                                                                                                                                if (macro.MacroDest.Process == CamMacroTechnology.Laser2D && macros[i].Type != PartMacroType.Unattended)
                                                                                                                                {
                                                                                                                                    if (macros[i].ExistForOtherTechnology(PartMacroProcess.Laser2D))
                                                                                                                                    {
                                                                                                                                        macros[i].Status = ToolingStatus.toAdd;
                                                                                                                                        macros[i].Process = PartMacroProcess.Laser2D;

                                                                                                                                        change = true;
                                                                                                                                    }
                                                                                                                                    if (change) { continue; }
                                                                                                                                }
                                                                                                                                // Deburring overrides the toAdd status set above
                                                                                                                                // with toDelete; the macro stays on the part here
                                                                                                                                // and no part tool is requested.
                                                                                                                                if (macro.MacroDest.Process == CamMacroTechnology.Deburring)
                                                                                                                                {
                                                                                                                                    macros[i].Status = ToolingStatus.toDelete;
                                                                                                                                    change = true;
                                                                                                                                    // change was set on the line before, so this
                                                                                                                                    // continue always runs.
                                                                                                                                    if (change) { continue; }
                                                                                                                                }
                                                                                                                                // Tapping also marks the macro toDelete, but unlike
                                                                                                                                // deburring it requests a Laser_E part tool; as the
                                                                                                                                // last branch it needs no continue.
                                                                                                                                if (macro.MacroDest.Process == CamMacroTechnology.Tapping)
                                                                                                                                {
                                                                                                                                    macros[i].Status = ToolingStatus.toDelete;
                                                                                                                                    change = true;
                                                                                                                                    this.TryAddPartToolTransformation(Usinage.Laser_E);
                                                                                                                                }
                                                                                                                            }
                                                                                                                        }
                                                                                                                    }
                                                                                                                }
                                                                                                            }
                                                                                                        }
                                                                                                    }
                                                                                                }
                                                                                            }
                                                                                        }
                                                                                    }
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // The rebuild happens once, after all rows and macros have been processed, not once
            // per changed macro.
            if (change)
            {
                // Contours are rebuilt from the edited toolings before the Cam3D is handed back to
                // the manager, so the manager receives the part with its new contours.
                part.CreateContours();
                // The edited Cam3D is handed back to the manager, which is then updated in Full
                // mode at the Diagonal level, matching the mode and level used when the Cam3D was
                // read.
                GetManager().UpdateFromCam3D(cam);
                UpdateManager(Cam3DUpdateMode.Full, Cam3DUpdateLevel.Diagonal);

                // PCE_CHK is reset to 0 only after a change and only while Param.PartChecking is
                // on; in every other case it keeps its value.
                if (Param.PartChecking)
                {
                    PCE_CHK = 0;
                }

                return true;
            }
            else
            {
                return false;
            }
        }



        /// <summary>
        /// Returns true only when HaveToAddPartToolFromUsiCor created a row and a part view row
        /// exists, in which case the view row is also registered in rowHavePartTool. With no
        /// PartViewRow the helper may still insert a row into PartToolTable, yet false is returned.
        /// </summary>
        public bool TryAddPartToolTransformation(Usinage usiCor)
        {
            if (this.HaveToAddPartToolFromUsiCor(usiCor))
            {
                if (this.PartViewRow != null)
                {
                    // Add is called once per successful creation, so the view row is registered
                    // again for every new tooling id it receives.
                    this.PartViewRow.PartViewTable.rowHavePartTool.Add(this.PartViewRow);
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns true only after it has created and inserted a new part-tool row. It returns
        /// false when usinage lacks the Grinding_E flags, when no correspondence tooling above zero
        /// is found, or when a row with that tooling id already exists in the table being checked.
        /// </summary>
        private bool HaveToAddPartToolFromUsiCor(Usinage usinage)
        {
            // -1 means no tooling found, so when the specific lookup is skipped the fallback
            // lookup below still runs.
            int toolingUsiCor = -1;

            // Bitwise flag test: passes only when every bit of Grinding_E is set in usinage,
            // whether on its own or combined with other flags; any other value ends at the final
            // return false with nothing added.
            if ((usinage & Usinage.Grinding_E) == Usinage.Grinding_E)
            {
                // An exact Grinding_E skips the specific lookup, since the fallback asks for that
                // same value. For example, Grinding_E combined with a second flag first looks up
                // the combined value; if that gives 0, the fallback looks up Grinding_E alone, and
                // if that gives 12, tooling 12 is used.
                if (usinage != Usinage.Grinding_E)
                {
                    // The correspondence is looked up for the current company, so the same usinage
                    // can map to different toolings for different companies.
                    toolingUsiCor = (int)NormeLin.Base.Tooling.Tooling_Factory.GetToolingForCorrespondance(CurrentCompany.ID, usinage);
                }
                if (toolingUsiCor <= 0)
                {
                    toolingUsiCor = (int)NormeLin.Base.Tooling.Tooling_Factory.GetToolingForCorrespondance(CurrentCompany.ID, Usinage.Grinding_E);
                }
                // Results of zero or below count as no correspondence and lead to false with
                // nothing inserted.
                if (toolingUsiCor > 0)
                {
                    PartTool_Row ptr = null;
                    if (this.PartViewRow != null)
                    {
                        // The view's part tools are refreshed first; the duplicate check and the
                        // table used for the new row are both read after the refresh.
                        this.PartViewRow.UpdateParttool();
                        // A tooling id already present blocks the insert, so this method never
                        // adds the same correspondence tooling twice to the view's part-tool
                        // table.
                        if (this.PartViewRow.PartViewTable.GetParttoolTable().Any(row => Equals(row.TOL_ID, toolingUsiCor)))
                            return false;
                        // The row is built against the underlying table but inserted only further
                        // down, after its fields are filled.
                        ptr = new PartTool_Row(this.PartViewRow.PartViewTable.GetParttoolTable().GetTable());
                    }
                    else
                    {
                        // With no view row, duplicates are checked against this part's own
                        // PartToolTable, and no refresh is done first.
                        if (this.PartToolTable.Any(row => Equals(row.TOL_ID, toolingUsiCor)))
                        return false;
                        ptr = new PartTool_Row(this.PartToolTable.GetTable());
                    }
                    // The new row is tied to this part through PCE_ID and to the correspondence
                    // tooling through TOL_ID.
                    ptr.PCE_ID = this.PCE_ID;
                    ptr.TOL_ID = toolingUsiCor;
                    // PTO_QT1 to PTO_QT4 all start at 0 while PTO_QTY starts at 1.
                    ptr.PTO_QT1 = 0;
                    ptr.PTO_QT2 = 0;
                    ptr.PTO_QT3 = 0;
                    ptr.PTO_QT4 = 0;
                    ptr.PTO_QTY = 1;
                    // PTO_STD is set to 5 for every row created here.
                    ptr.PTO_STD = 5;

                    if (this.PartViewRow != null)
                    {
                        // On the view path the row goes into the view's part-tool table and into
                        // the view row's own list. Its tooling id is recorded in the BradavanUsi of
                        // GetPartRow() when that list exists.
                        this.PartViewRow.PartViewTable.GetParttoolTable().NewRow(ptr);
                        this.PartViewRow.PartToolList.Add(ptr);
                        if (this.GetPartRow().BradavanUsi != null)
                        {
                            this.GetPartRow().BradavanUsi.Add(toolingUsiCor);
                        }
                    }
                    else
                    {
                        // Without a view only PartToolTable receives the row, and
                        // GetPartRow().BradavanUsi is left untouched.
                        this.PartToolTable.NewRow(ptr);
                    }
                    // This part's own BradavanUsi is updated on both paths when it is not null.
                    if (this.BradavanUsi != null)
                    {
                        this.BradavanUsi.Add(toolingUsiCor);
                    }
                    // true is returned once the row is inserted, whether or not either BradavanUsi
                    // list existed to record the id.
                    return true;
                }
            }
            // Reached when usinage lacks the Grinding_E flags or when neither lookup produced a
            // tooling id above zero.
            return false;
        }
        #endregion
    }
}
