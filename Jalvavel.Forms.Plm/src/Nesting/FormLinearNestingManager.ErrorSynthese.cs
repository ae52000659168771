/*
 * Assembles the French diagnostic text for one linear cutting row and holds the linear nesting
 * manager's setup, T-management background work and event handlers. ErrorSynthese reads the row,
 * its first child, the stock profile mapping, the equivalence filter, the cached T/I
 * correspondence table from GetCorrespondanceTAndI, the workstation parameter tables and the
 * storage/workstation cut table, and appends sections in a fixed order. It also writes
 * NestBarRow.BAR_CTL on the row as a side effect. GestionTThread runs as a BackgroundWorker DoWork
 * handler: it runs the T-management object on the UI thread and relays its progress through
 * gestionTObject_Progress.
 */
using DevComponents.DotNetBar;
using DlhSoft.Windows.Controls;
using Jalvavel.Solrozo.Base;
using ElnoRa.Data;
using ValvoNia;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.UI.Cad;
using NormeLin;
using NormeLin.Base.Equivalence;
using NormeLin.Base.Profile;
using NormeLin.Base.Project;
using static NormeLin.Constants;
using NormeLin.Plm.LinearNesting;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.Nesting;
using NormeLin.Plm.OptimizeCuttingView;
using NormeLin.Plm.Part;
using NormeLin.Plm.WSPARAM;
using Jalvavel.Forms.Base;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm;
using Jalvavel.Forms.Plm.WorkloadScheduling;
using Jalvavel.Logic;
using ZalneBex;
using Jalvavel.Processes;
using Jalvavel.Processes.Base;
using Jalvavel.Processes.Plm;
using Jalvavel.Processes.Plm.Stock;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Forms;
using MethodInvoker = System.Windows.Forms.MethodInvoker;

namespace Jalvavel.Forms.Plm.Nesting {
    public partial class FormLinearNestingManager : FormNestingManager<FormLinearNesting> {

        #region Methods

        /// <summary>
        /// Returns the accumulated text and, under PLM stock, may set row.NestBarRow.BAR_CTL to 4
        /// or 0. The sections come in this order: equivalence filter, stock substitutions, usable
        /// remnant, T/I closure notes, workstation, treatment, painting, then Solrozo.
        /// </summary>
        private string ErrorSynthese(OptimizeCutting row) {
            // A missing or unconvertible profile id becomes 0, and that value is used unless a
            // stock substitution below replaces it.
            int idProfile = ((OptimizeCuttingViewRow)row).PRF_ID.ToInt32(0);
            if (Jalvavel.Forms.Plm.Stock.StockInterfaceHelper.HasPlmStock())
            {
                // Only a row that already has child parts can take its profile from its first
                // child.
                if (row.ChildRows.Count > 0)
                {
                    foreach (var pair in profileTable.DicStock)
                    {
                        // A DicStock pair is relevant when either side equals the row's profile.
                        // The loop does not break, so every matching pair re-applies the same
                        // assignment.
                        if (pair.Key == ((OptimizeCuttingViewRow)row).PRF_ID.ToInt32(0) || pair.Value == ((OptimizeCuttingViewRow)row).PRF_ID.ToInt32(0))
                        {
                            // Example: row profile 12, first child 15, pair (12,15). The key
                            // matches, 12≠15 and 15>0, so BAR_CTL becomes 4 and the message is
                            // built for profile 15. ToInt32(-1) makes a missing child profile fail
                            // the >0 test.
                            if (pair.Key != pair.Value && ((OptimizeCuttingViewRow)row).PRF_ID.ToInt32(0) != ((OptimizeCuttingViewRow)row.ChildRows[0]).PRF_ID.ToInt32(0) && ((OptimizeCuttingViewRow)row.ChildRows[0]).PRF_ID.ToInt32(-1) > 0)
                            {
                                row.NestBarRow.BAR_CTL = 4;
                                idProfile = ((OptimizeCuttingViewRow)row.ChildRows[0]).PRF_ID.ToInt32(0);
                            }
                        }
                    }
                }
            }
            // Kept separate so the loop below compares against the profile used for the message,
            // not against later changes.
            var idProfileAfterStock = idProfile;
            // The message starts with the equivalence and equality filter for the chosen profile
            // and the row's material. The distinct-material parameter decides whether material
            // takes part.
            string errorMsg = Equivalence_Table.GetEquivalenceAndEqualityProfileFilter(idProfileAfterStock, ((OptimizeCuttingViewRow)row).MAT_ID, this.GetProfileEquivTable(), this.GetMaterialEquivTable(), profileEqualityTable, bradavanMaterialEquality, Param.MebDistinctMaterial);

            if (Jalvavel.Forms.Plm.Stock.StockInterfaceHelper.HasPlmStock())
            {
                // For an empty row, it looks for other detail profiles that map to this stock
                // profile.
                if (row.ChildRows.Count == 0)
                {
                    // The list is seeded with the row's own profile so that it is never reported
                    // as a new code. Each other profile is tested once.
                    List<int> idProfiles = new List<int>() { idProfileAfterStock };
                    foreach (Nestdet_Row item in nestdetTable)
                    {
                        var idProfile1 = item.PRF_ID.ToInt32(0);
                        if (!idProfiles.Contains(idProfile1))
                        {
                            // Example: details with profiles 7, 7, 9 and stock profile 9. Profile
                            // 7 maps to 9, so one line is appended and 7 is then remembered. The
                            // second 7 and the 9 are skipped.
                            var idProfileAfterStock1 = profileTable.GetProfileForStock(idProfile1);
                            if (idProfileAfterStock1 == idProfileAfterStock)
                            {
                                // Finding a substitute resets BAR_CTL to 0 for this row.
                                row.NestBarRow.BAR_CTL = 0;
                                errorMsg += ("\nNouveau code profil en stock : " + Equivalence_Table.GetEquivalenceAndEqualityProfileFilter(idProfile1, ((OptimizeCuttingViewRow)row).MAT_ID, this.GetProfileEquivTable(), this.GetMaterialEquivTable(), profileEqualityTable, bradavanMaterialEquality, Param.MebDistinctMaterial));
                            }

                            idProfiles.Add(idProfile1);
                        }
                    }
                }
            }

            // Example: a valid remnant of 1.5 plus a tolerance of 0.25 prints as 1.75, always with
            // two decimals.
            if (_isUpdatingStock)
                errorMsg += $"\nRemanant total utilisable : {row.LinearNestingManager.GetValidRemmain() + Param.MebTolerance:F2}";
            errorMsg += "\n\n";
            if (GetGestionT() == PartBarState.T)
            {
                if (row.SplitT != ValvoNia.Base.Enums.SplitT.Regroup || row.NestingHaunch || row.ChildRows.Count == 0)
                {
                    if (row.NestDorrevikRow.IsI())
                    {
                        var table_correspondanceTandI = GetCorrespondanceTAndI();
                        // A null table (no correspondence loaded) and an empty match both skip the
                        // whole block.
                        System.Data.DataRow[] list_correspondanceTandI = table_correspondanceTandI?.Select("PRF_ID_I=" + ((OptimizeCuttingViewRow)row).PRF_ID);
                        if (list_correspondanceTandI != null)
                        {
                            if (list_correspondanceTandI.Length > 0)
                            {
                                // Selects the detail parts that carry this row's profile and
                                // rewrites their BOO_HAUNCH column with the value read through the
                                // typed row.
                                var haunchPartRowsNotUsedInNesting = nestdetTable.SelectDataRows(
                                    $"{Nestdet_Base_Fields.PRF_ID} = {((OptimizeCuttingViewRow)row).PRF_ID.ToInt32(0)}"
                                );
                                foreach (DataRow haunchDataRow in haunchPartRowsNotUsedInNesting)
                                {
                                    var haunchPartRow = haunchDataRow.ToSpRow<Nestdet_Row>();
                                    haunchPartRow[Nestdet_Base_Fields.BOO_HAUNCH] = haunchPartRow.BOO_HAUNCH;
                                }

                                // Workstations flagged WPM_S='1' produce the forbidden-day note.
                                var table_wsParam = wsParamTable.SelectDataRows("WHERE WPM_S=\'1\'");
                                if (table_wsParam.Length > 0)
                                {
                                    errorMsg += "\nLe profil matière ";
                                    errorMsg += list_correspondanceTandI[0]["PRF_ID_T"].ToString();

                                    // The matching T profile ids are joined with "/". For example,
                                    // 21 and 22 give "21/22". The workstation ids below are joined
                                    // the same way.
                                    for (int j = 1; j < list_correspondanceTandI.Length; j++)
                                    {
                                        errorMsg += "/" + list_correspondanceTandI[j]["PRF_ID_T"].ToString();
                                    }
                                    errorMsg += " est en cours d\'une journée interdite pour le WS ";
                                    errorMsg += table_wsParam[0][WSPARAM_Base_Fields.WS_ID].ToString();

                                    for (int j = 1; j < table_wsParam.Length; j++)
                                    {
                                        errorMsg += "/" + table_wsParam[j][WSPARAM_Base_Fields.WS_ID].ToString();
                                    }

                                    errorMsg += ".\r\n";
                                    if (Param.MebDistinctMaterial)
                                        errorMsg += $"Sur {((OptimizeCuttingViewRow)row).MAT_ID}";
                                    errorMsg += "\r\n";
                                }

                                // Workstations flagged WPM_P='1' produce a separate closure-day
                                // note with the same layout.
                                var table_wsParam2 = wsParamTable.SelectDataRows("WHERE WPM_P=\'1\'");
                                if (table_wsParam2.Length > 0)
                                {
                                    errorMsg += "\nLe profil matière ";
                                    errorMsg += list_correspondanceTandI[0]["PRF_ID_T"].ToString();
                                    for (int j = 1; j < list_correspondanceTandI.Length; j++)
                                    {
                                        errorMsg += "/" + list_correspondanceTandI[j]["PRF_ID_T"].ToString();
                                    }
                                    errorMsg += " est en cours d\'une journée de fermeture pour le WS ";
                                    errorMsg += table_wsParam2[0][WSPARAM_Base_Fields.WS_ID].ToString();
                                    for (int j = 1; j < table_wsParam2.Length; j++)
                                    {
                                        errorMsg += "/" + table_wsParam2[j][WSPARAM_Base_Fields.WS_ID].ToString();
                                    }
                                    errorMsg += ".\r\n";
                                    if (Param.MebDistinctMaterial)
                                        errorMsg += $"Sur {((OptimizeCuttingViewRow)row).MAT_ID}";
                                    errorMsg += "\r\n";
                                }
                            }
                        }
                    }
                }
            }
            errorMsg += "\r\n";
            // A row with children reports its own workstation and that station's workshop offcuts
            // as storage. Otherwise the eligible stations are worked out from the stock row's
            // storage id.
            if (row.ChildRows.Count > 0) {
                errorMsg += (
                    "Poste: " + ((OptimizeCuttingViewRow)row).WS_ID +
                    "\r\nLieu du stockage du poste chargé: Chute d'atelier du poste " + ((OptimizeCuttingViewRow)row).WS_ID +
                    "\r\n\r\n"
                );
            } else if (((NormeLin.Plm.Neststk.Neststk_Base_Row)row.NestDorrevikRow).STR_ID != DBNull.Value) {
                // With no cut table or an empty one, nothing is added about workstations.
                var bradavanWsCut = dtStockageWsCut;
                if (bradavanWsCut != null && bradavanWsCut.Rows.Count > 0) {
                    List<int> bradavanWS = new List<int>();
                    DataRow[] dtRow;
                    // Only cut-table rows for the stock row's storage id are considered.
                    if ((dtRow = bradavanWsCut.Select("STR_ID = " + ((NormeLin.Plm.Neststk.Neststk_Base_Row)row.NestDorrevikRow).STR_ID.ToInt32(0)))?.Length > 0) {
                        var listWorkstation = dtRow;
                        foreach (DataRow drRow in listWorkstation) {
                            // A row applies when it has no location or when its location equals
                            // the stock row's. Example: rows (WS 3, no location), (WS 5, location
                            // 2), (WS 3, location 4) with stock location 4 give the single station
                            // 3.
                            if (drRow["TRC_LOC_ID"] == DBNull.Value || drRow["TRC_LOC_ID"].ToInt32(0) == ((NormeLin.Plm.Neststk.Neststk_Base_Row)row.NestDorrevikRow).LOC_ID.ToInt32(0)) {
                                // Duplicate workstation ids are dropped so that each station is
                                // listed once.
                                if (bradavanWS.IndexOf(drRow["WS_ID"].ToInt32(0)) == -1) {
                                    bradavanWS.Add(drRow["WS_ID"].ToInt32(0));
                                }
                            }
                        }

                        // One station prints "Poste: n" with no line break. Several stations are
                        // printed comma-separated and followed by a line break.
                        if (bradavanWS.Count == 1) {
                            errorMsg += "Poste: " + bradavanWS[0];
                        } else if (bradavanWS.Count > 1) {
                            errorMsg += "Postes éligibles: " + bradavanWS[0];
                            for (int wsCounter = 1; wsCounter < bradavanWS.Count; wsCounter++) {
                                errorMsg += ", " + bradavanWS[wsCounter];
                            }

                            errorMsg += "\r\n";
                        }
                    }
                }
            }

            // With distinct treatment, the row's own treatment wins. Otherwise, when treatment
            // comes before cutting, the first child's treatment is used, or every part when there
            // are no children. In the remaining case, the material label is shown.
            if (Param.MebDistinctTreatment) {
                errorMsg += "==Traitement\r\n";
                if (!row.TRT_ID.NullOrDbNull() && row.TRT_ID.ToString() != "") {
                    errorMsg += ("Traitement complémentaire: " + row.TRT_ID.ToString());
                } else if (Param.MebTreatmentBeforeCut) {
                    if (row.ChildRows.Count > 0) {
                        OptimizeCuttingItem item = row.ChildRows[0];
                        if (item != null) {
                            if (!item.NestDetRow.TRT_ID.NullOrDbNull())
                                errorMsg += ("Traitement: " + item.NestDetRow.TRT_ID.ToString());
                            else
                                errorMsg += $"Sur {ProjectUtilitary.GetMaterialLabel((int)row.MAT_ID)}\r\n";
                        }
                    } else {
                        // A row with no child parts reports that the treatment covers all parts.
                        errorMsg += "Sur toutes les pièces\r\n";
                    }
                } else {
                    errorMsg += $"Sur {ProjectUtilitary.GetMaterialLabel((int)row.MAT_ID)}\r\n";
                }
            } else {
                // When treatment is not distinct, a section appears only if treatments are
                // regrouped and the row has a first child to read from.
                if (Param.MebRegroupTreatment && row.ChildRows.Count > 0) {
                    var item = row.ChildRows[0];
                    if (item != null) {

                        errorMsg += "==Traitement\r\n";
                        
                        if (!item.NestDetRow.TRT_ID.NullOrDbNull())
                            errorMsg += ("Traitement complémentaire: " + item.NestDetRow.TRT_ID.ToString());
                        else
                            errorMsg += $"Sur {ProjectUtilitary.GetMaterialLabel((int)row.MAT_ID)}\r\n";

                    }
                }
            }

            // The painting section follows the same rule: regrouped painting and a first child. It
            // shows the child's paint or falls back to the material label.
            if (Param.MebRegroupPainting && row.ChildRows.Count > 0) {
                var item = row.ChildRows[0];
                if (item != null) {
                    errorMsg += "==Peinture\r\n";
                    if (!item.NestDetRow.PNT_ID.NullOrDbNull())
                        errorMsg += ("Peinture: " + item.NestDetRow.PNT_ID.ToString());
                    else
                        errorMsg += $"Sur {ProjectUtilitary.GetMaterialLabel((int)row.MAT_ID)}\r\n";
                }
            }

            if (ExportSolrozoNestingButtonEnabled(false)) {
                // Workstations whose WPM_N is 9999 are listed as having no Solrozo machine. The note
                // is marked as non-priority.
                var results = _wsParamTableCopy.Where(ws => ws.WPM_N.ToString() == "9999").Select(ws => ws.WS_ID.ToInt32(0)).ToList();
                if (results != null && results.Count > 0)
                {
                    string msgSolrozo = $"Sans machine Solrozo sur {string.Join(", ", results)}";
                    errorMsg += "==Solrozo (non prioritaire)\r\n" + msgSolrozo + "\r\n";
                }
            }
            return errorMsg;
        }

        /// <summary>
        /// Sets up the form for linear nesting: sets its label, fixes the nesting type, points
        /// ecCle0's query at linear nestings of the current company, and calls aaia(false).
        /// </summary>
        private void PrepareLinearNesting() {
            this.form.LabelKey1 = "Poststation de découpe linéaire";

            nestingType = NestingType.Linear;
            this.form.ecCle0.Requete = Nesting_Factory.RequeteNestingType(NestingType.Linear, ValvoNia.Base.CurrentCompany.ID);
            aaia(false);

            // The offcut import button is hidden whenever scrap options management is off. It is
            // never shown again here.
            if (!Param.NstScrapOptionsManagement)
                ((BaseItem)base.Form.btnImportOffcuts).Visible = false;
        }

        /// <summary>
        /// Repeats the type and query setup of PrepareLinearNesting without changing the label or
        /// calling aaia.
        /// </summary>
        private void ApplyLinearNestingType() {
            nestingType = NestingType.Linear;
            this.form.ecCle0.Requete = Nesting_Factory.RequeteNestingType(NestingType.Linear, ValvoNia.Base.CurrentCompany.ID);

            if (!Param.NstScrapOptionsManagement)
                ((BaseItem)base.Form.btnImportOffcuts).Visible = false;
        }

        /// <summary>
        /// Lazily caches the T/I profile correspondence in _stockSourceTable. A null result is not
        /// cached, so it is fetched again on the next call.
        /// </summary>
        private NormeLin.SP_DataTable GetCorrespondanceTAndI() {
            if (_stockSourceTable == null) {
                _stockSourceTable = Profile_Factory.GetCorrespondanceTAndI();
            }

            return _stockSourceTable;
        }

        /// <summary>
        /// DoWork handler whose sender is the worker that receives progress reports.
        /// </summary>
        private void GestionTThread(object sender, DoWorkEventArgs e) {
            // The subscription is made before execution so progress reaches the worker. The
            // finally below removes it, so repeated runs do not stack handlers and report each
            // step more than once.
            gestionTObject.Progress += gestionTObject_Progress;
            try {
                // The work runs inside the delegate passed to InvokeMethod on the form. The wait
                // cursor is restored even if ExecuteGestionT throws.
                base.InvokeMethod((MethodInvoker) delegate {
                    ((FormLinearNesting) base.Form).Cursor = System.Windows.Forms.Cursors.WaitCursor;
                    try {
                        ((FormLinearNesting) base.Form).sendingObject = sender;
                        // sendingObject is set first so that the form can reach the worker while
                        // the T management runs.
                        gestionTObject.ExecuteGestionT();
                    } finally {
                        ((FormLinearNesting) base.Form).Cursor = System.Windows.Forms.Cursors.Default;
                    }
                });
            } finally {
                gestionTObject.Progress -= gestionTObject_Progress;
            }
        }

        /// <summary>
        /// Forwards percentages only when the event's sender is a BackGroundWorkerForm. A
        /// non-convertible percentage is reported as 0.
        /// </summary>
        private void gestionTObject_Progress(object sender, NormeLin.Plm.LinearNesting.ProgressEventArgs e) {
            BackGroundWorkerForm backGroundWorkerForm;
            if ((backGroundWorkerForm = sender as BackGroundWorkerForm) != null) {
                backGroundWorkerForm.ReportProgress(e.Pourcent.ToInt32(0));
            }
        }

        /// <summary>
        /// Refreshes the manager of a cutting row after its computation finishes. Senders that are
        /// not OptimizeCutting are ignored.
        /// </summary>
        protected void OptimizeCuttingComputedHandler(object sender, EventArgs e) {
            if (sender is OptimizeCutting optimizeCuttind) {
                optimizeCuttind.UpdateManager();
            }
        }

        #endregion Methods
    }
}
