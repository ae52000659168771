/*
 * Helper routines for the project import manager. SetComplexParts flags imported complex parts as
 * having graphics and saves them. It then passes their IDs to DeleteRefresh3D and writes one
 * part-graphics row for each imported part that carries brep geometry and matches a saved row.
 * RecupParams loads import settings into fields, and GetIds loads the contract and project
 * identifiers for the current import. The Recup* lookups turn names or keys into database IDs,
 * returning 0 or DBNull.Value when nothing matches. CalcTotalProgress rebuilds the per-category
 * counts and returns their sum, while BeginStep and setModified reset and bump the step counters.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using Jalvavel.Processes.Base;
using NormeLin;
using NormeLin.Plm;
using NormeLin.Plm.Import;
using NormeLin.Base;
using NormeLin.Base.Project;
using NormeLin.Base.Param;
using NormeLin.Base.Tooling;
using NormeLin.Base.Funct_Fam;
using ValvoNia.Base;
using NormeLin.Plm.Part;
using NormeLin.Plm.Phase;
using NormeLin.Plm.Job;
using NormeLin.Plm.Assembly;
using NormeLin.Plm.Drawing;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.Import.Bridador_Project;
using NormeLin.Plm.PartGraphics;
using Microsoft.SqlServer.Server;
using Jalvavel.Processes.Plm.Import.Objects;

namespace Jalvavel.Processes.Plm.Import.ImportManager
{
    public partial class ProjectImportManagerBase
    {
        private void SetComplexParts()
        {
            // Nothing happens unless complex-part management is on and both importFillingManager
            // and linkImportResult are set; linkImportResult is only checked here, never used
            // below.
            if (Param.ComplexPartManagement)
            {
                if (importFillingManager != null && linkImportResult != null)
                {
                    // Fetches the complex parts recorded for this import number.
                    var _complexParts = NormeLin.Plm.Part.Part_Factory.GetComplexPartImported(importFillingManager.NoImport);
                    var complexPartsFinal = new List<Part_Row>();

                    if (_complexParts != null && _complexParts.Count > 0)
                    {
                        List<SqlDataRecord> listeId = new List<SqlDataRecord>();
                        SqlDataRecord listePartIdParam;

                        foreach (Part_Row _part in _complexParts.GetItemRows())
                        {
                            // Only rows flagged complex with a PCE_ID above 0 are kept; the other
                            // rows stay in _complexParts unchanged but are still passed to Save
                            // below.
                            if (_part.IsComplex && _part.PCE_ID.ToInt32(0) > 0)
                            {
                                _part.PCE_GRAPHICS = 1;

                                // Each ID is wrapped in a one-column Int record named BradavanALLIDs,
                                // so the list can be passed as a table-valued parameter.
                                listePartIdParam = new SqlDataRecord(
                                        new SqlMetaData("BradavanALLIDs", System.Data.SqlDbType.Int));

                                listePartIdParam.SetInt32(0, _part.PCE_ID.ToInt32(0));
                                listeId.Add(listePartIdParam);
                                // complexPartsFinal and listeId grow together, so each kept part
                                // has exactly one ID record, in the same order.
                                complexPartsFinal.Add(_part);
                            }
                        }

                        // If no part qualified, nothing is saved and no graphics rows are written.
                        if (complexPartsFinal.Count > 0)
                        {
                            // The whole fetched table is saved, which persists the PCE_GRAPHICS
                            // values set above.
                            NormeLin.Plm.Part.Part_Factory.Save(_complexParts);

                            NormeLin.Plm.Part.Part_Factory.DeleteRefresh3D(listeId, Cam3DUpdateToolingsSource.Part);

                            // The graphics table is loaded for the same IDs passed to
                            // DeleteRefresh3D, gains new rows below and is saved once at the end.
                            PartGraphics_Table graphicsTable = NormeLin.Plm.PartGraphics.PartGraphics_Factory.GetFromParts(listeId);

                            foreach (var project in importFillingManager.BradavanProject)
                            {
                                foreach (var part in project.BradavanPart)
                                {
                                    if (part.IsComplex && part.brepGeometries != null)
                                    {
                                        // Imported parts are matched to saved rows by company ID
                                        // and part name, e.g. project COM_ID 12 with part "P1"
                                        // matches the row with COM_ID 12 and PCE_NAM "P1".
                                        // FirstOrDefault means only the first of several matching
                                        // rows gets graphics; parts with no match are skipped.
                                        var import1 = complexPartsFinal.Where(x => x.COM_ID.ToInt32(0) == project.COM_ID && x.PCE_NAM.ToString() == part.PCE_NAM.ToString()).FirstOrDefault();
                                        if (import1 != null)
                                        {
                                            var graphicsRow = PartGraphics_Factory.GetDataRow(graphicsTable, import1, part.brepGeometries);
                                            // Creator and modifier are both the current user, both
                                            // dates come from dtDateModif, and the order PGR_ORD
                                            // is 0.
                                            graphicsRow.USR_IDC = CurrentUser.ID;
                                            graphicsRow.USR_IDM = CurrentUser.ID;
                                            graphicsRow.DATM = ConnexionManager.PlmMain.dtDateModif;
                                            graphicsRow.PGR_ORD = 0;
                                            graphicsRow.DATC = ConnexionManager.PlmMain.dtDateModif;
                                            graphicsTable.NewRow(graphicsRow);
                                        }
                                    }
                                }
                            }

                            NormeLin.Plm.PartGraphics.PartGraphics_Factory.Save(graphicsTable);
                        }
                    }
                }
            }
        }

        private void GetIds()
        {
            using (DbDataReader dr = Bridador_Project_Factory.drIdProjectImport(noImport))
            {
                // Only the first row is read. If there are no rows, contractElement and projectElement keep their
                // previous values.
                if (dr.Read())
                {
                    // Both elements take the same ARE_ID_O and a null GUID; the contract gets
                    // PRJ_ID and the project gets OPT_ID.
                    contractElement.Set(dr["ARE_ID_O"].ToString(), ProjectGuid.Null, Convert.ToInt32(dr["PRJ_ID"]));
                    projectElement.Set(dr["ARE_ID_O"].ToString(), ProjectGuid.Null, Convert.ToInt32(dr["OPT_ID"]));
                }
            }
        }

        private void RecupParams()
        {
            Log.WriteLog(LogEventType.Info, "RecupParams ImportManager");

            // flag2 is true only when the stored ParamMaitreOeuvre value converts to 1; a missing
            // value falls back to 0, giving false.
            flag2 = Convert.ToInt32(Param_Factory.ValeurParam(ParamMaitreOeuvre, 0)) == 1;

            // flag1 is true when at least one default automatic profile ID (plate, tube, checker
            // plate or grating, metric or imperial) is positive.
            flag1 = (Param.DefaultPrfAutoPlateMetricId > 0 || Param.DefaultPrfAutoPlateImperialId > 0 ||
                Param.DefaultPrfAutoSquarTubeId > 0 || Param.DefaultPrfAutoRectTubeId > 0 || Param.DefaultPrfAutoRoundTubeId > 0 ||
                Param.DefaultPrfAutoCheckerPlateMetricId > 0 || Param.DefaultPrfAutoCheckerPlateImperialId > 0 ||
                Param.DefaultPrfAutoGratingMetricId > 0 || Param.DefaultPrfAutoGratingImperialId > 0);

            // Settings are keyed by abc.lch strings; the calls that pass CurrentCompany.ID read
            // company-scoped values. jqs defaults to 2 and the rest to 0, and some are overridden
            // just below.
            jqs = Convert.ToInt32(Param_Factory.ValeurParam(global::abc.lch(175893), 2));
            counter4 = Convert.ToInt32(Param_Factory.ValeurParam(CurrentCompany.ID, global::abc.lch(175917), 0));
            doubleValue1 = Convert.ToDouble(Param_Factory.ValeurParam(global::abc.lch(175899), 0));
            doubleValue2 = Convert.ToDouble(Param_Factory.ValeurParam(global::abc.lch(175928), 0));
            counter6 = Convert.ToInt32(Param_Factory.ValeurParam(CurrentCompany.ID, global::abc.lch(175922), 0));
            counter5 = Convert.ToInt32(Param_Factory.ValeurParam(CurrentCompany.ID, global::abc.lch(175823), 0));

            // When flag4 holds and lnkId2 is negative, automatic profiles and the three company
            // settings are switched off regardless of the stored values.
            if (flag4 && lnkId2 < 0)
            {
                flag1 = false;
                counter4 = 0;
                counter5 = 0;
                counter6 = 0;
            }

            // counter7 is read after the override block, so that block never changes it.
            counter7 = Funct_Fam_Factory.FamilleSystemeBoulon();

            Log.WriteLog(LogEventType.Info, global::abc.lch(175815));
        }

        /// <summary>
        /// Finds AttribIn in listKeys with IndexOf, so the match follows Base_Key equality for a
        /// probe built with ID 0. Null, blank or unknown names return DBNull.Value with res false.
        /// A found key returns its ID; res is true when its NAM equals NAM_BASE, otherwise AttribIn
        /// is replaced by NAM_BASE. Example: a key with NAM "A2" and NAM_BASE "A" sets AttribIn to
        /// "A", res to false, and returns that key's ID.
        /// </summary>
        private object RecupID(ref string AttribIn, List<Base_Key> listKeys, out bool res)
        {
            res = false;

            if (AttribIn != null && AttribIn.Trim() != "")
            {
                Base_Key _baseKey = new Base_Key(AttribIn, 0);

                int iPos = listKeys.IndexOf(_baseKey);

                if (iPos >= 0)
                {
                    res = listKeys[iPos].NAM == listKeys[iPos].NAM_BASE;

                    if (!res)
                        AttribIn = listKeys[iPos].NAM_BASE;

                    return listKeys[iPos].ID;
                }

                return DBNull.Value;
            }
            return DBNull.Value;
        }

        /// <summary>
        /// Discards res; the rewrite to NAM_BASE only touches this method's own parameter, so the
        /// caller's string is unchanged.
        /// </summary>
        private object RecupID(string AttribIn, List<Base_Key> listKeys)
        {
            bool res;

            return RecupID(ref AttribIn, listKeys, out res);
        }

        /// <summary>
        /// Looks the project up by primary key; returns 0 when it is not in projectTable.
        /// </summary>
        private int RecupComID(string projectId)
        {
            Project_Row _projectRow = projectTable.FindPrimaryKey(projectId);

            if (_projectRow != null)
                return Convert.ToInt32(_projectRow.COM_ID);

            return 0;
        }

        /// <summary>
        /// Drawing lookup keyed by ookey and drawing ID; 0 when absent.
        /// </summary>
        private int RecupDWGId(int ookey, string drawingID)
        {
            Drawing_Row _drawingRow = drawingTable.FindPrimaryKey(ookey, drawingID);

            if (_drawingRow != null)
                return Convert.ToInt32(_drawingRow.DWG_ID);

            return 0;
        }

        /// <summary>
        /// Assembly lookup keyed by ookey and assembly ID; 0 when absent.
        /// </summary>
        private int RecupAssemblyId(int ookey, string assemblyID)
        {
            Assembly_Row _assemblyRow = assemblyTable
                .FindPrimaryKey(ookey, assemblyID);

            if (_assemblyRow != null)
                return Convert.ToInt32(_assemblyRow.ASS_ID);

            return 0;
        }

        /// <summary>
        /// Returns a boxed int, either PCE_ID or 0, never DBNull.Value, unlike RecupID.
        /// </summary>
        private object RecupPartId(int ookey, string partID)
        {
            Part_Row _partRow = partTable.FindPrimaryKey(ookey, partID);

            if (_partRow != null)
                return Convert.ToInt32(_partRow.PCE_ID);

            return 0;
        }

        /// <summary>
        /// Finds the phase by name within jobID; 0 when no phase matches.
        /// </summary>
        private int RecupPhaseId(int jobID, string phase)
        {
            Phase_Row _phaseRow = phaseTable.FindName(jobID, phase);

            if (_phaseRow != null)
                return (int)_phaseRow.FAS_ID;

            return 0;
        }

        /// <summary>
        /// Finds the job by name within jobID; 0 when no job matches.
        /// </summary>
        private int RecupJobId(int jobID, string job)
        {
            Job_Row _jobRow = jobTable.FindName(jobID, job);

            if (_jobRow != null)
                return (int)_jobRow.JOB_ID;

            return 0;
        }

        private int CalcTotalProgress()
        {
            // Both dictionaries are rebuilt on every call, so repeated calls never hit
            // duplicate-key errors from keyIndexes.Add.
            keyIndexes = new Dictionary<string, int>();
            keyCounts = new Dictionary<string, int>();

            Action<string, int> addDico = __logMessage;

            // Global category counts go straight into keyIndexes, each key once per call; the
            // product count is included only when GestionProduit is on.
            keyIndexes.Add(Ctes.Material, importFillingManager.BradavanMaterial.Count);
            keyIndexes.Add(Ctes.Profile, importFillingManager.BradavanProfile.Count);
            keyIndexes.Add(Ctes.Customer, importFillingManager.BradavanCustomer.Count);
            keyIndexes.Add(Ctes.Treatment, importFillingManager.BradavanTreatment.Count);
            if (Param.GestionProduit)
                keyIndexes.Add(Ctes.Product, importFillingManager.BradavanProduct.Count);
            keyIndexes.Add(Ctes.Painting, importFillingManager.BradavanPainting.Count);
            keyIndexes.Add(Ctes.Tooling, importFillingManager.BradavanTooling.Count);
            keyIndexes.Add(Ctes.Project, importFillingManager.BradavanProject.Count);

            foreach (var project in importFillingManager.BradavanProject)
            {
                // addDico (__logMessage) is used for per-project counts because the same key recurs once
                // per project; calling keyIndexes.Add directly would throw on the second project.
                addDico(Ctes.Assembly, project.BradavanAssembly.Count);
                addDico(Ctes.Drawing, project.BradavanDrawing.Count);
                addDico(Ctes.Key, project.BradavanKeyAss.Count);
                addDico(Ctes.KeyDwg, project.BradavanKeyDwg.Count);
                addDico(Ctes.Part, project.BradavanPart.Count);
                addDico(Ctes.PartTool, project.BradavanPartTool.Count);
                addDico(Ctes.KeyDwgItem, project.BradavanKeyDwgItem.Count);
                addDico(Ctes.KeyAssItem, project.BradavanKeyAssItem.Count);
                addDico(Ctes.KeyGuidHarmo, project.BradavanKeyAssGuid.Count);

                // Weld-related counts are added only when welds are enabled and a weld tooling
                // correspondence exists; this check runs again for every project.
                if (Param.Welds && Tooling_Factory.GetToolingForCorrespondance(CurrentCompany.ID, ValvoNia.Base.Enums.Usinage.Soudure) > 0) // Cherche si un tooling existe pour la correspondance blocage
                {
                    addDico(Ctes.KeyGuidWeldHarmo, project.BradavanAssWeldGuid.Count);
                    addDico(Ctes.KeyWeldItem, project.BradavanAssWeld.Count);
                    addDico(Ctes.KeyBlockTooling, project.BradavanAssBlockTooling.Count);
                    addDico(Ctes.Assembly, project.BradavanAssembly.Count);
                }
            }

            // Phase, job and job-detail counts are included only when bPhase is on.
            if (Param.bPhase)
            {
                keyIndexes.Add(Ctes.Phase, importFillingManager.BradavanPhase.Count);
                keyIndexes.Add(Ctes.Job, importFillingManager.BradavanJob.Count);
                keyIndexes.Add(Ctes.JobDetail, importFillingManager.BradavanJobDet.Count);
            }

            // The total is the sum of the values in keyIndexes; keyCounts is reset above but not
            // summed here. Example: 5 materials, 3 profiles and 2 projects with nothing else in
            // keyIndexes give 10.
            return keyIndexes.Sum(item => item.Value);
        }

        private void BeginStep(string logs)
        {
            // Counters restart at each step so setModified's tallies of modified and other rows
            // cover only the current step; the log line joins a translated word, the step text and
            // a newline.
            counter1 = 0;
            counter2 = 0;
            counter3 = 0;
            OnLogMessageAdded(Traduction.TradWord(global::abc.lch(175520)) + " " + logs + Environment.NewLine);
        }

        /// <summary>
        /// Rows in the Modified state increment counter2. Every other state, including Added and
        /// Unchanged, increments counter3.
        /// </summary>
        private bool setModified(Row theRow)
        {
            if (theRow.State == System.Data.DataRowState.Modified)
            {
                counter2++;
                return true;
            }
            else
            {
                counter3++;
                return false;
            }
        }
    }
}
