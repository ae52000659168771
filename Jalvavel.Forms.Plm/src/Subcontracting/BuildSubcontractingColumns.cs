/*
 * Builds the column layouts of a subcontracting DataGridView and manages their display order and
 * visibility. Filter clears the grid and hands off to one of three small read-only layouts, while
 * Subcontracting builds the full layout, publishes four of its columns through static fields and
 * records the DisplayIndex of selected columns in a shared static dictionary.
 * UpdateNoFrozenSubContractingDisplayIndex refreshes those saved indexes,
 * RestoreSubContractingDisplayIndex writes them back after unfreezing, and
 * ApplySubContractingDisplayIndex moves and freezes grouping-specific columns just after the
 * leading frozen block. ShowHideColumns toggles the published columns per filter and does nothing
 * until Subcontracting has filled all four fields. Because all state is static, these methods act
 * on the columns of the last grid built by Subcontracting.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ElnoRa;
using ElnoRa.Data.Alridex.Subcontracting;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using NormeLin.Base.Supplier;
using NormeLin.Plm.Subcontracting;
using static ValvoNia.Base.Traduction;

namespace Jalvavel.Forms.Plm.Subcontracting
{
    internal static class BuildSubcontractingColumns
    {
        #region Fields

        /// <summary>
        /// Keys are columns of the grid last built by Subcontracting, which clears the dictionary
        /// at its start, and values are the DisplayIndex to put back.
        /// ApplySubContractingDisplayIndex also reaches the grid through the first key's
        /// DataGridView property, so the dictionary doubles as the link to that grid.
        /// </summary>
        private static Dictionary<DataGridViewColumn, int> previousDisplayIndexForRestore = new Dictionary<DataGridViewColumn, int>(); //save previous dataGridColumn displayIndex

        private const int ColumnWidth = 150;

        /// <summary>
        /// Assigned by Subcontracting to its physical file name column; ShowHideColumns hides it
        /// under the Fabjob filter. Being static, it always points at the last grid built.
        /// </summary>
        public static DataGridViewTextBoxColumn dgcSubcontractingFabjobName = null;

        /// <summary>
        /// Assigned by Subcontracting to its visible project name column; ShowHideColumns hides it
        /// under the Project and Subcontractor filters.
        /// </summary>
        public static DataGridViewTextBoxColumn dgcSubcontractingProjectName = null;

        /// <summary>
        /// Assigned by Subcontracting to a second ProjectName column that ShowHideColumns keeps
        /// hidden except under the Subcontractor filter.
        /// </summary>
        public static DataGridViewTextBoxColumn dgProjectNameForSubcontractorFilter = null;

        /// <summary>
        /// Assigned by Subcontracting to the subcontractor search column; ShowHideColumns hides it
        /// under the Subcontractor filter.
        /// </summary>
        public static ElnoRa.Data.DbSearchTextBoxColumn dgcSubcontractingSupName = null;

        #endregion Fields

        #region Methods

        /// <summary>
        /// Replaces the grid's columns with the read-only layout for one filter. Columns are
        /// cleared first so repeated calls never stack layouts. A filter with no case here, such as
        /// None, leaves the grid with no columns but still read-only.
        /// </summary>
        internal static void Filter(SP_DataGridView dgv, SubcontractingFilter filter, DrawingStatusCollection drawingStatusCollec)
        {
            dgv.ClearColumns();
            dgv.Function = Function.ReadOnlyFunction();
            // Only these three filters build columns here; Subcontracting is a separate entry
            // point and is never reached through Filter.
            switch (filter)
            {
                case SubcontractingFilter.Project:
                    ProjectFilter(dgv, drawingStatusCollec);
                    break;

                case SubcontractingFilter.Fabjob:
                    FabjobFilter(dgv, drawingStatusCollec);
                    break;

                case SubcontractingFilter.Subcontractor:
                    SubcontractorFiltered(dgv);
                    break;
            }
        }

        /// <summary>
        /// Read-only layout for the Subcontractor filter: a single split fabjob file column, also
        /// passed to SetColumnRecherche. Filter clears the columns first, but a direct call appends
        /// to whatever the grid already holds.
        /// </summary>
        internal static void SubcontractorFiltered(SP_DataGridView dgv)
        {
            dgv.AllowUserToAddRows = false;

            dgv.AllowUserToDeleteRows = false;

            dgv.AllowUserToResizeRows = false;

            var dgtxtSplitedFabjobNr = SP_DataGridViewColumn.AddTextBoxColumn((@"Fichier"), "FabjobSplittedURFN", true, true,
                        true);
            dgtxtSplitedFabjobNr.Width = 150;
            dgv.Columns.Add(dgtxtSplitedFabjobNr);
            dgv.SetColumnRecherche(dgtxtSplitedFabjobNr);
        }

        /// <summary>
        /// Layout for the Project filter: a project name column, plus a drawing status lookup
        /// column only when a status collection is given. With a null collection the grid shows
        /// project names alone. The project name column is passed to SetColumnRecherche after every
        /// column has been added.
        /// </summary>
        internal static void ProjectFilter(SP_DataGridView dgv, DrawingStatusCollection drawingStatusCollec)
        {
            dgv.AllowUserToAddRows = false;

            dgv.AllowUserToDeleteRows = false;

            dgv.AllowUserToResizeRows = false;

            DataGridViewTextBoxColumn dgProjectName = SP_DataGridViewColumn.AddTextBoxColumn((@"ProjectName"), ("ProjectName"), true, true, true);

            dgProjectName.Width = 150;
            dgv.Columns.Add(dgProjectName);

            if(drawingStatusCollec != null)
            {
                // The collection is passed with DrawingStatusID and Description as its member
                // names, and the header set by the factory is then replaced with the translated
                // word.
                var dgStatus = SP_DataGridViewColumn.AddCollectionLookupColumn((@"Statut Plan"),
                    "DrawingStatusID", drawingStatusCollec, ("DrawingStatusID"),
                    ("Description"));
                dgStatus.HeaderText = TradWord("Statut");
                dgv.Columns.Add(dgStatus);
            }

            dgv.SetColumnRecherche(dgProjectName);
        }

        /// <summary>
        /// Same shape as ProjectFilter but built around the job name, which is also frozen so it
        /// stays in view while the grid scrolls horizontally.
        /// </summary>
        internal static void FabjobFilter(SP_DataGridView dgv, DrawingStatusCollection drawingStatusCollec)
        {
            dgv.AllowUserToAddRows = false;
            dgv.AllowUserToDeleteRows = false;
            dgv.AllowUserToResizeRows = false;

            DataGridViewTextBoxColumn dgFabjobName = SP_DataGridViewColumn.AddTextBoxColumn((@"JobName"), ("JobName"), true,
                                                                                            true, true);
            dgFabjobName.Width = 150;
            dgFabjobName.Frozen = true;
            dgv.Columns.Add(dgFabjobName);

            if(drawingStatusCollec != null)
            {
                var dgStatus = SP_DataGridViewColumn.AddCollectionLookupColumn((@"Statut Plan"),
                    "DrawingStatusID", drawingStatusCollec, ("DrawingStatusID"),
                    ("Description"));
                dgStatus.HeaderText = TradWord("Statut");
                dgv.Columns.Add(dgStatus);
            }

            dgv.SetColumnRecherche(dgFabjobName);
        }

        /// <summary>
        /// Builds the full subcontracting layout onto the grid without clearing its columns first.
        /// Optional groups depend on Param.bPhase (four mesh columns) and ship (six signature, tag
        /// and quantity columns). The dictionary is cleared first so that only columns of this
        /// build are later refreshed, restored or used to find the grid.
        /// </summary>
        internal static void Subcontracting(SP_DataGridView dgv, bool ship)
        {
            previousDisplayIndexForRestore.Clear();
            // Set before the subcontractor search column is created, because that call receives
            // dgv.TradContext.
            dgv.TradContext = 1;

            #region nouvelles colonnes sous-traiance

            dgv.AllowUserToAddRows = false;

            dgv.AllowUserToDeleteRows = false;

            dgv.AllowUserToResizeRows = false;

            dgv.AllowExpandButtons = true;

            dgv.AllowUserToChangeEditGrid = true;

            dgv.AllowCellFormattingOnSort = true;

            // The image, node and subcontractor name columns are added first and frozen, forming
            // the leading frozen block that ApplySubContractingDisplayIndex counts to find its
            // first free slot. None of them is saved in the dictionary, so
            // RestoreSubContractingDisplayIndex never unfreezes them.
            var jobEnCoursImgColumn = SP_DataGridViewColumn.AddImageColumn(
                (@"Colonne job en cours"),
                SP_ImageColumnType.NESTJOBS,
                true,
                TradWord("Flux en cours"));
            ((DataGridViewColumn)jobEnCoursImgColumn).Frozen = true;
            dgv.Columns.Add(jobEnCoursImgColumn);

            NodeColumn expandColl = SP_DataGridViewColumn.AddNodeColumn();
            ((DataGridViewColumn)expandColl).Frozen = true;
            expandColl.IndentNextColumnText = true;
            dgv.Columns.Add(expandColl);

            // Published through the static field so ShowHideColumns can hide it. Its Name is set
            // explicitly because ApplySubContractingDisplayIndex looks it up as SubContractorName.
            dgcSubcontractingSupName = ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn(@"SubContractorName", @"SubContractor",
                @"SubContractingFabjob", ("SubContractor"),
                Supplier_Factory.GetSubContractor(null, true), dgv.TradContext);
            ((DataGridViewColumn)dgcSubcontractingSupName).Frozen = true;
            ((DataGridViewColumn)dgcSubcontractingSupName).Name = (@"SubContractorName");
            dgv.Columns.Add(dgcSubcontractingSupName);

            // This column uses the same ProjectName property as dgcSubcontractingProjectName. It
            // is hidden by default and swapped in for that column only under the Subcontractor
            // filter.
            dgProjectNameForSubcontractorFilter = SP_DataGridViewColumn.AddTextBoxColumn((@"Nom du projet"), ("ProjectName"), true, true, false);
            dgProjectNameForSubcontractorFilter.Width = 150;
            dgProjectNameForSubcontractorFilter.Name = (@"ProjectNameForSubcontractorFilter");
            dgv.Columns.Add(dgProjectNameForSubcontractorFilter);

            // ApplySubContractingDisplayIndex looks this column up as OriginalFile when grouping
            // by physical file.
            DataGridViewColumn dgTxtFaJobOriNrName = SP_DataGridViewColumn.AddTextBoxColumn((@"OriginalFile"), (@"FabjobOriginalURFN"));
            dgv.Columns.Add(dgTxtFaJobOriNrName);

            DataGridViewColumn dgTxtSplitedFabjobNr = SP_DataGridViewColumn.AddTextBoxColumn((@"Fichier"), "FabjobSplittedURFN");
            dgv.Columns.Add(dgTxtSplitedFabjobNr);

            dgcSubcontractingFabjobName = SP_DataGridViewColumn.AddTextBoxColumn((@"fichier physique"), ("physicalFileName"), true, true, false);
            dgcSubcontractingFabjobName.Width = 150;
            dgv.Columns.Add(dgcSubcontractingFabjobName);

            // Unlike the lookup column of the filter layouts, this is a plain text column given
            // DrawingStatusID.
            DataGridViewColumn dgDrawingStatusName = SP_DataGridViewColumn.AddTextBoxColumn((@"Statut Plan"), "DrawingStatusID", true, TradWord("Statut Plan"));
            dgDrawingStatusName.Width = 150;
            dgv.Columns.Add(dgDrawingStatusName);

            DataGridViewTextBoxColumn dgTxtFamilySymName = SP_DataGridViewColumn.AddTextBoxColumn((@"Famille"), ("familySymName"), true, true, false);
            dgTxtFamilySymName.Width = 150;
            dgv.Columns.Add(dgTxtFamilySymName);

            dgcSubcontractingProjectName = SP_DataGridViewColumn.AddTextBoxColumn((@"Nom du projet"), ("ProjectName"), true, true, false);
            dgcSubcontractingProjectName.Width = 150;
            dgv.Columns.Add(dgcSubcontractingProjectName);

            DataGridViewTextBoxColumn dgTxtDrawingObjectName = SP_DataGridViewColumn.AddTextBoxColumn((@"Fichier"), ("DrawingObjectName"), true, true, false);
            dgTxtDrawingObjectName.Width = 150;
            dgv.Columns.Add(dgTxtDrawingObjectName);

            DataGridViewTextBoxColumn dgFabjobName = SP_DataGridViewColumn.AddTextBoxColumn((@"Nom du fichier"), ("JobName"), true, true, false);
            dgFabjobName.Width = 150;
            dgv.Columns.Add(dgFabjobName);

            DataGridViewTextBoxColumn dgtxtStatestartingdtm = SP_DataGridViewColumn.AddTextBoxColumn((@"Date état"),("stateStartingDtm"), true, true, false);
            dgtxtStatestartingdtm.Width = 150;
            dgv.Columns.Add(dgtxtStatestartingdtm);

            // Each mesh measurement gets two columns, for millimetres and for inches. The second
            // of each pair gets a composed header; with unchanged translations, for example, it
            // reads Diam. maillage(mm), with no space before the parenthesis.
            if (Param.bPhase)
            {
                DataGridViewTextBoxColumn dgTxtMesh = SP_DataGridViewColumn.AddTextBoxColumn((@"Maillage"), ("MeshDiameter"), true, true, false);
                dgTxtMesh.Width = 150;
                dgv.Columns.Add(dgTxtMesh);

                DataGridViewTextBoxColumn dgTxtMeshDiameter = SP_DataGridViewColumn.AddTextBoxColumn((@"Diamètre du maillage"), ("MeshDiameter"), true, true, false);
                dgTxtMeshDiameter.Width = 150;
                dgTxtMeshDiameter.HeaderText = TradWord(@"Diam. maillage") + @"(" + TradWord(@"mm") + @")";
                dgv.Columns.Add(dgTxtMeshDiameter);

                DataGridViewTextBoxColumn dgTxtMeshInch = SP_DataGridViewColumn.AddTextBoxColumn((@"Maillage pouces"), ("MeshDiameterInch"), true, true, false);
                dgTxtMeshInch.Width = 150;
                dgv.Columns.Add(dgTxtMeshInch);

                DataGridViewTextBoxColumn dgTxtMeshDiameterInch = SP_DataGridViewColumn.AddTextBoxColumn((@"Diamètre du maillage pouces"), ("MeshDiameterInch"), true, true, false);
                dgTxtMeshDiameterInch.Width = 150;
                dgTxtMeshDiameterInch.HeaderText = TradWord(@"Diam. maillage") + @"(" + TradWord(@"pouces") + @")";
                dgv.Columns.Add(dgTxtMeshDiameterInch);

                // Only the first column of each mesh pair is saved, and its index is read after
                // all four are in the grid.
                previousDisplayIndexForRestore.Add(dgTxtMesh, dgTxtMesh.DisplayIndex);
                previousDisplayIndexForRestore.Add(dgTxtMeshInch, dgTxtMeshInch.DisplayIndex);
            }

            DataGridViewTextBoxColumn columnAvecPermis = SP_DataGridViewColumn.AddTextBoxColumn((@"Permis"), ("permis"), true, true, false);
            columnAvecPermis.HeaderText = TradWord("Permis");
            columnAvecPermis.Width = 150;
            dgv.Columns.Add(columnAvecPermis);

            DataGridViewTextBoxColumn dgTxtMatName = SP_DataGridViewColumn.AddTextBoxColumn((@"Nom matière"), ("MatName"),
              true, true, false);
            dgTxtMatName.Width = 150;
            dgv.Columns.Add(dgTxtMatName);

            DataGridViewColumn thickcolor = SP_DataGridViewColumn.AddTextBoxMesureColumn((@"Épaisseur à nester"), ("Thickness"), ("Unités.Unité"));
            dgv.Columns.Add(thickcolor);
            DataGridViewColumn thickcolor2 = SP_DataGridViewColumn.AddTextBoxMesureColumn((@"Épaisseur matière"), ("Thickness_matname"), ("Unités.Unité"));
            dgv.Columns.Add(thickcolor2);

            DataGridViewColumn clientIndexCol = SP_DataGridViewColumn.AddTextBoxColumn((@"Indice client"), ("ClientIndex"), true);
            dgv.Columns.Add(clientIndexCol);

            DataGridViewTextBoxColumn recyclingCol = SP_DataGridViewColumn.AddTextBoxColumn((@"Recyclage"), ("Recycling"), true);
            recyclingCol.HeaderText = TradWord("Recyclage");
            recyclingCol.Width = 150;
            dgv.Columns.Add(recyclingCol);
            // The ship columns are appended after Recycling, and all six are saved so that a
            // restore returns each one to the position it has here.
            if (ship)
            {
                DataGridViewTextBoxColumn singnatureTechnique = SP_DataGridViewColumn.AddTextBoxColumn((@"Sign. tech. ind."), ("TechByInd"),
                                                                      true);
                singnatureTechnique.HeaderText = TradWord("Sign. tech. ind.");
                singnatureTechnique.Width = 150;
                dgv.Columns.Add(singnatureTechnique);
                var isSignedImageColumn = SP_DataGridViewColumn.AddImageColumn((@"Colonne image conception indiv."),
                                                                               SP_ImageColumnType.SIGNE_VALIDE, true, TradWord("Sign. individuelle"));
                dgv.Columns.Add(isSignedImageColumn);
                var erasingOrRemovedCol = SP_DataGridViewColumn.AddTextBoxColumn((@"Suppr./Gomme..."), ("NestingOutputID"),true);
                erasingOrRemovedCol.DataPropertyName = ("NestingOutputID");
                erasingOrRemovedCol.Width = 150;
                dgv.Columns.Add(erasingOrRemovedCol);
                DataGridViewTextBoxColumn libelleTag = SP_DataGridViewColumn.AddTextBoxColumn((@"Libellé d'étiquette"), ("tag"), true);
                libelleTag.HeaderText = TradWord("Libellé d'étiquette");
                libelleTag.Width = 150;
                dgv.Columns.Add(libelleTag);
                var isNotSignedImageColumn = SP_DataGridViewColumn.AddImageColumn((@"Colonne image non conception indiv."),
                                                                                  SP_ImageColumnType.SIGNE_VALIDE,
                                                                                  true, TradWord("Pas de sign. individuelle"));
                dgv.Columns.Add(isNotSignedImageColumn);
                var dquantiteDisp = SP_DataGridViewColumn.AddTextBoxColumn((@"Quantité disp."), ("Qte"), true);
                dquantiteDisp.DataPropertyName = ("Qte");
                dquantiteDisp.Width = 150;
                dgv.Columns.Add(dquantiteDisp);

                previousDisplayIndexForRestore.Add(isSignedImageColumn, ((DataGridViewColumn)isSignedImageColumn).DisplayIndex);
                previousDisplayIndexForRestore.Add(singnatureTechnique, singnatureTechnique.DisplayIndex);
                previousDisplayIndexForRestore.Add(erasingOrRemovedCol, erasingOrRemovedCol.DisplayIndex);
                previousDisplayIndexForRestore.Add(isNotSignedImageColumn, ((DataGridViewColumn)isNotSignedImageColumn).DisplayIndex);
                previousDisplayIndexForRestore.Add(libelleTag, libelleTag.DisplayIndex);
                previousDisplayIndexForRestore.Add(dquantiteDisp, dquantiteDisp.DisplayIndex);
            }

            #endregion nouvelles colonnes sous-traiance

            // Search is enabled on the subcontractor and project name columns. In this method,
            // only the physical file column and the subcontractor-filter project column get the
            // hide-column context menu.
            dgv.SetColumnRecherche(dgcSubcontractingSupName);
            dgv.SetColumnRecherche(dgcSubcontractingProjectName);

            dgv.SetColumnContextMenu_HideColumn(dgcSubcontractingFabjobName);
            dgv.SetColumnContextMenu_HideColumn(dgProjectNameForSubcontractorFilter);

            //Save columns Display index here (tips to have all the columns initialised)
            previousDisplayIndexForRestore.Add(dgTxtFaJobOriNrName, dgTxtFaJobOriNrName.DisplayIndex);
            // These seven columns are recorded in every build, so after Subcontracting the
            // dictionary is never empty and the Count checks in the other methods pass.
            previousDisplayIndexForRestore.Add(dgTxtSplitedFabjobNr, dgTxtSplitedFabjobNr.DisplayIndex);
            previousDisplayIndexForRestore.Add(dgcSubcontractingProjectName, dgcSubcontractingProjectName.DisplayIndex);
            previousDisplayIndexForRestore.Add(dgTxtDrawingObjectName, dgTxtDrawingObjectName.DisplayIndex);
            previousDisplayIndexForRestore.Add(dgFabjobName, dgFabjobName.DisplayIndex);
            previousDisplayIndexForRestore.Add(dgtxtStatestartingdtm, dgtxtStatestartingdtm.DisplayIndex);
            previousDisplayIndexForRestore.Add(dgTxtMatName, dgTxtMatName.DisplayIndex);
        }

        /// <summary>
        /// Re-reads the current DisplayIndex of each saved column that is not frozen, so the user's
        /// reordering becomes the new restore point, while frozen saved columns keep their earlier
        /// value. Keys are copied with ToList so the loop can overwrite values without enumerating
        /// the live key collection. With an empty dictionary nothing happens.
        /// </summary>
        internal static void UpdateNoFrozenSubContractingDisplayIndex()
        {
            if(previousDisplayIndexForRestore != null && previousDisplayIndexForRestore.Count > 0)
            {
                foreach(var col in previousDisplayIndexForRestore.Keys.ToList())
                {
                    if(col.Frozen == false)
                    {
                        //update previous displayindex for no frozen column only to let preferences manages the frozen columns
                        previousDisplayIndexForRestore[col] = col.DisplayIndex;
                    }

                }
            }
        }
        /// <summary>
        /// Restore sub contracting columns displayIndex
        /// </summary>
        internal static void RestoreSubContractingDisplayIndex()
        {
            // Each saved column is unfrozen before it is moved, which undoes the grouping freezes
            // set by ApplySubContractingDisplayIndex. Columns that are never saved, such as the
            // leading image, node and subcontractor name columns, keep their Frozen state. The
            // keys are copied before looping, as in the update method.
            if(previousDisplayIndexForRestore != null && previousDisplayIndexForRestore.Count > 0)
            {
                foreach(var col in previousDisplayIndexForRestore.Keys.ToList())
                {
                    col.Frozen = false;
                    //set displayIndex for all available column in DataGridView even if not visible
                    col.DisplayIndex = previousDisplayIndexForRestore[col];
                }
            }
        }



        /// <summary>
        /// Moves grouping-specific columns to the first slots after the leading frozen block and
        /// freezes them. The grid is taken from the first saved column, so nothing happens before
        /// Subcontracting has run or once that column is no longer in a grid. Columns are looked up
        /// by Name.
        /// </summary>
        internal static void ApplySubContractingDisplayIndex(SubcontractingGrouping subcontractingGrouping)
        {
            if(previousDisplayIndexForRestore != null && previousDisplayIndexForRestore.Count > 0)
            {
                var col = previousDisplayIndexForRestore.Keys.FirstOrDefault();
                var dgv = col?.DataGridView;
                if(dgv != null)
                {
                    //HERE, DisplayIndex are not correct because frozen columns
                    int displayIndex = 0;
                    //tips to get the first index right after frozen columns
                    foreach(DataGridViewColumn column in dgv.Columns)
                    {
                        if(column.Frozen == false)
                            break;
                        displayIndex++;
                    }
                    switch(subcontractingGrouping)
                    {
                        // Traced from 3: OriginalFile moves to 3 and SubContractorName to 4, and
                        // then both are frozen.
                        case SubcontractingGrouping.PhysicalFile:
                            {
                                dgv.Columns[(@"OriginalFile")].DisplayIndex = displayIndex++;
                                dgv.Columns[(@"SubContractorName")].Frozen = true;
                                dgv.Columns[(@"SubContractorName")].DisplayIndex = displayIndex++;
                                dgv.Columns[(@"OriginalFile")].Frozen = true;
                                break;
                            }
                        // Traced from 3: the column named Fichier moves to 3 and fichier physique
                        // to 4, and then both are frozen so they stay beside the leading block.
                        case SubcontractingGrouping.File:
                            {
                                dgv.Columns[(@"Fichier")].DisplayIndex = displayIndex++;
                                dgv.Columns[(@"fichier physique")].DisplayIndex = displayIndex++;
                                dgv.Columns[(@"fichier physique")].Frozen = true;
                                dgv.Columns[(@"Fichier")].Frozen = true;
                                break;
                            }
                        // A single column named Reference phase takes the first free slot and is
                        // frozen.
                        case SubcontractingGrouping.Subcontractor:
                            {
                                dgv.Columns[(@"Reference phase")].DisplayIndex = displayIndex++;
                                dgv.Columns[(@"Reference phase")].Frozen = true;
                                break;
                            }
                        case SubcontractingGrouping.Projects:
                            {
                                // For project grouping the split file column takes the first free
                                // slot, then the physical file, then the job name. Each gets the next
                                // index because displayIndex++ advances after every assignment.
                                dgv.Columns[(@"Fichier")].DisplayIndex = displayIndex++;
                                dgv.Columns[(@"fichier physique")].DisplayIndex = displayIndex++;
                                dgv.Columns[(@"Nom du fichier")].DisplayIndex = displayIndex++;
                                // Only the physical file and job name columns are frozen here; the
                                // Fichier column is moved but its Frozen state is left as it was.
                                dgv.Columns[(@"fichier physique")].Frozen = true;
                                dgv.Columns[(@"Nom du fichier")].Frozen = true;
                                break;
                            }
                    }
                }
            }
        }

        /// <summary>
        /// gestion des colonne selon les filtres
        /// </summary>
        /// <param name="filterSelectorValue"></param>
        internal static void ShowHideColumns(SubcontractingFilter filterSelectorValue)
        {
            // Does nothing until Subcontracting has assigned all four static columns. Visibility
            // is reset to the default first so that hiding from an earlier filter never carries
            // over: the subcontractor, project and physical file columns are shown and the
            // subcontractor-filter project column is hidden.
            if(dgcSubcontractingFabjobName != null && dgcSubcontractingProjectName != null && dgcSubcontractingSupName != null && dgProjectNameForSubcontractorFilter != null)
            {
                ((DataGridViewColumn)dgcSubcontractingSupName).Visible = true;
                dgcSubcontractingProjectName.Visible = true;
                dgcSubcontractingFabjobName.Visible = true;
                dgProjectNameForSubcontractorFilter.Visible = false;

                // None keeps the default, Fabjob hides the physical file column, and Project hides
                // the main project column.
                switch(filterSelectorValue)
                {
                    case SubcontractingFilter.None:
                    {
                        break;
                    }

                    case SubcontractingFilter.Fabjob:
                    {
                        dgcSubcontractingFabjobName.Visible = false;
                        break;
                    }
                    case SubcontractingFilter.Project:
                    {
                        dgcSubcontractingProjectName.Visible = false;

                        break;
                    }
                    // Swaps the two ProjectName columns, showing the one that has the hide-column
                    // menu, and hides the subcontractor name column.
                    case SubcontractingFilter.Subcontractor:
                    {
                        dgProjectNameForSubcontractorFilter.Visible = true;
                        dgcSubcontractingProjectName.Visible = false;
                        ((DataGridViewColumn)dgcSubcontractingSupName).Visible = false;
                        break;
                    }
                }
            }
        }
        #endregion Methods
    }
}
