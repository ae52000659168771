/*
 * Event handlers and static helpers for the part table keep profiles, nesting data and deletions
 * consistent around database saves. Before a save, prodDbReference_WillSaveChanges flags deleted
 * rows so they are skipped. It also gathers KeyAss piece ids into _bradavanAssemblyUsi and queues
 * cleanup commands on the repository to run after the last table. After a save, the end handlers
 * leave rename mode and empty the part tool lists through ClearPartToolToRows; Prod_EndSaveChanges
 * also rebuilds nesting and resets bindings. GetProfil finds or builds a part's profile, and
 * GetBlockStringFilter splits a parenthesised filter into the blocks that lack or contain a given
 * text.
 */
using Data = NormeLin;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Base.BlockString;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Module;
using ValvoNia.Base.Profile;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam.Blocs;
using NormeLin.Base.EventClass;
using NormeLin.Base.Profile;
using NormeLin.Plm.KeyAss;
using NormeLin.Plm.Nesting;
using NormeLin.Plm.Part;
using NormeLin.Plm.PartTool;
using NormeLin.Plm.Production;
using NormeLin.Plm.SubAssembly;

namespace NormeLin.Plm.PartView
{
    public partial class PartView_Table : SortableBindingList<PartView_Row>
    {
        #region private void Profile_Required

        /// <summary>
        /// Supplies a standard flat profile on request: it loads profiles named with the standard
        /// flats prefix, lets the factory find or build the flat profile, and returns the result to
        /// the caller through the event args.
        /// </summary>
        private void Profile_Required(object a, ProfileFlatStdPlatRequiredEventArgs b)
        {
            var bradavanStart = Profile_Factory.GetByNam(Param.StandardFlatsPrefix + ":C", null);

            var name = Profile_Factory.GetOrBuildFlatStdProfileAuto(bradavanStart, Param.StandardFlatsPrefix);
            b.ProfileRowFlatStd = name;
            // Saved after the factory call so that a profile it built into this table is
            // persisted.
            bradavanStart.FactorySave();
        }

        #endregion

        #region public static Profile_Row GetProfil

        /// <summary>
        /// Resolution order: an existing visible profile with this exact name wins. Otherwise a
        /// name that fails validation gives null. Gusset, plate and standard flat prefixes get an
        /// automatic profile, with the dimensions renamed into partUnit if needed. The result then
        /// comes by the id returned from creation, else by name.
        /// </summary>
        public static Profile_Row GetProfil(string partProfileName, Unite partUnit)
        {
            Profile_Table data;
            string filter;
            ProfilePrefix prefix, prefixPlate;
            string profileName;
            string[] param;
            int count;
            // Stays -1 unless CreeProfileAutoSiNecessaire sets it; only a value above zero
            // switches the final lookup to the id.
            int prfPceId = -1;

            //trouve le profile en rapport avec la pices
            data = Profile_Factory.GetByNam(partProfileName);

            // Only the first match is checked, and only PRF_VIS equal to 1 returns it; a hidden
            // match falls through to the creation path.
            if (data.Count > 0)
                if (data[0].PRF_VIS.ToInt32() == 1)
                    return data[0];

            //si le profil n'existe pas
            string prfNam = null;
            string prfUni = string.Empty;

            if (!Profile_Factory.bPrfNamValide(partProfileName))
                return null;

            string prefixe = null;
            filter = null;
            prefix = Param.GetGussetPrefix(Unite.Ca);
            prefixPlate = Param.GetGussetPrefix(Unite.V);

            // Splits the name into its prefix and the remaining dimension text held in filter.
            Profile_Factory.GetPrefixe(partProfileName, out prefixe, out filter);

            // Only these three prefixes get automatic creation; any other valid but unknown name
            // goes straight to the final lookup by name.
            if ((prefix != null && prefixe == prefix.Value) ||
                (prefixPlate != null && prefixe == prefixPlate.Value) ||
                prefixe == Param.StandardFlatsPrefix)
            {
                // Loads the rows named by prefix plus separator, lets the factory fill in the
                // plate profile, then saves them before their unit is read.
                data = Profile_Factory.GetByNam(prefixe + ValvoNia.Base.Param.EntityNamePartSeparator);
                Profile_Factory.GetOrBuildPlateProfileAuto(data, prefixe);
                data.FactorySave();

                if (data.Count > 0)
                {
                    // The stored unit is parsed with Unite.Ca as the fallback; renaming happens
                    // only when it differs from the part's unit.
                    if (data[0].PRF_UNI.ToEnumType(Unite.Ca) != partUnit)
                    {
                        profileName = string.Empty;
                        // Each dimension separated by '*', 'x' or 'X' is converted on its own, so
                        // a filter of A*B gives two converted pieces joined by
                        // EntityNameManualeStart.
                        param = filter.Split('*', 'x', 'X');
                        count = 0;

                        while (count < param.Length)
                        {
                            // The joiner goes only between pieces, never before the first one.
                            if (profileName != string.Empty)
                                profileName += ValvoNia.Base.Param.EntityNameManualeStart;

                            // For Unite.Ca each piece is parsed as a number and formatted by
                            // SetPiedPouce; for Unite.V, GetPiedPouce's result is put into the
                            // EntityNamePartSeparatorPied format. Any other unit adds nothing.
                            if (partUnit == Unite.Ca)
                                profileName += ConversionFunctions.SetPiedPouce(param[count].ToDouble());

                            else if (partUnit == Unite.V)
                            {
                                profileName += string.Format(ValvoNia.Base.Param.EntityNamePartSeparatorPied,
                                    ConversionFunctions.GetPiedPouce(param[count]));
                            }

                            count++;
                        }

                        // Overwrites the argument, so the creation call and the final lookup by
                        // name both use the converted name.
                        partProfileName = prefixe + profileName;
                    }

                    // Ensures a profile exists under partProfileName; the id it returns is
                    // preferred over the lookup by name below.
                    Profile_Factory.CreeProfileAutoSiNecessaire(partProfileName, true, out prfNam, out prfUni,
                        out prfPceId, null);
                }
            }

            if (prfPceId > 0)
                return Profile_Factory.GetById(prfPceId)
                    .GetFirst();

            return Profile_Factory.GetByNam(partProfileName)
                .GetFirst();
        }

        #endregion

        #region private void buildNestbars

        /// <summary>
        /// Runs only when a subscriber exists. It walks the update entries backwards, copies
        /// current row values into the properties of entries that don't need export, and then
        /// forwards the same args.
        /// </summary>
        private void buildNestbars(object sender, NeedSelectionUpdateEventArgs e)
        {
            if (needUpdateSelectionHandler != null)
            {
                for (int i = e.UpdateDataCollection.Count - 1; i >= 0; i--)
                {
                    var up = e.UpdateDataCollection[i];

                    // Entries flagged NeedExport are passed on with their values unchanged.
                    if (!up.NeedExport)
                    {
                        PartView_Row row = this.FindPceId(up.ID, false);

                        if (row != null)
                        {
                            foreach (var prop in up.BradavanProperty)
                            {
                                // Only these five property names are refreshed from the row; any
                                // other property keeps its value.
                                switch (prop.PropertyName)
                                {
                                    case nameof(PartView_Row.PRF_NAM):
                                        prop.Value = row.PRF_NAM;
                                        break;

                                    case nameof(PartView_Row.MAT_NAM):
                                        prop.Value = row.MAT_NAM;
                                        break;

                                    case nameof(PartView_Row.TRT_NOM):
                                        prop.Value = row.TRT_NOM;
                                        break;

                                    case nameof(PartView_Row.PNT_NOM):
                                        prop.Value = row.PNT_NOM;
                                        break;

                                    case nameof(PartView_Row.GRP_NAM):
                                        prop.Value = row.GRP_NAM;
                                        break;
                                }
                            }
                        }
                    }
                }

                OnNeedUpdateSelection(e);
            }
        }

        /// <summary>
        /// Forwards the cleared notification unchanged.
        /// </summary>
        private void nestbar_NestbarCleared(object sender, NeedSelectionUpdateEventArgs e)
        {
            OnNeedUpdateSelection(e);
        }

        #endregion

        #region private void ClearPartToolToRows

        /// <summary>
        /// Clears each tracked row's part tool list, then empties the tracking list, so the next
        /// save starts with no rows registered.
        /// </summary>
        private void ClearPartToolToRows()
        {
            for (int i = 0; i < rowHavePartTool.Count; i++)
            {
                rowHavePartTool[i].ClearPartToolList();
            }

            rowHavePartTool.Clear();
        }

        #endregion

        #region private void prodDbReferance_EndSaveChanges

        /// <summary>
        /// After a save of the reference database this only resets state; nesting and bindings stay
        /// as they are, unlike Prod_EndSaveChanges.
        /// </summary>
        private void prodDbReferance_EndSaveChanges(object sender, EventArgs e)
        {
            _renamePartMode = false;

            ClearPartToolToRows();
        }

        #endregion

        #region private void Prod_EndSaveChanges

        private void Prod_EndSaveChanges(object sender, EventArgs e)
        {
            // Nesting is rebuilt first so that the binding resets that follow refresh views with
            // the new data.
            BuildNesting();

            _partViewTableSource.PartTable.ResetBindings();
            _partViewTableSource.KeyAssTable.ResetBindings();

            // The sub-assembly table is refreshed only when pre-assembly is enabled.
            if (Param.bPreAssemblage)
                _partViewTableSource.SubAssemblyTable.ResetBindings();

            _renamePartMode = false;

            ClearPartToolToRows();
        }

        #endregion

        #region private void Prod_BeginProcess

        private void Prod_BeginProcess(object sender, EventArgs e)
        {
            base.BeginProcess();
        }

        #endregion

        #region private void prodDbReference_WillSaveChanges

        /// <summary>
        /// Evenement lancé juste avant le commit, marque les lignes supprimées à ne pas sauvegarder
        /// et prépare les commandes de nettoyage exécutées après la dernière table
        /// </summary>
        private void prodDbReference_WillSaveChanges(object sender, EventArgs e)
        {
            // Piece ids of deleted part rows; used to count how many assemblies still use each
            // sub-assembly.
            List<int> bradavanId = new List<int>();

            // Recreated on every save, so ids from an earlier save never carry over.
            _bradavanAssemblyUsi = new List<int>();

            bool haveNesting = ModuleManager.Manager.HaveModule(Features.AnyNesting) ||
                               ModuleManager.Manager.HaveModule(Features.ProductionManager);

            // In automatic mode the master part is reassigned only when at least one part row was
            // modified.
            if (Param.MasterAuto == PartMasterAuto.Auto)
            {
                if (GetPartTable().SelectDataRows(string.Empty, string.Empty,
                    DataViewRowState.ModifiedCurrent).Length != 0)
                    SetMasterPartAuto();
            }

            #region remove trackingEvent on deleted can

            foreach (DataRow dr in GetPartTable().SelectDataRows(string.Empty, string.Empty,
                DataViewRowState.Deleted))
            {
                // Deleted rows only have an Original version in ADO.NET, so the id is read from
                // that version.
                bradavanId.Add(Convert.ToInt32(dr[KeyAss_Table._KeyAss_PCE_ID_fromParentQuote,
                    DataRowVersion.Original]));

                // Deleted part rows are flagged so the repository skips writing them.
                if ((object)dr is SP_DataRow ssRow)
                    ssRow.Row.SkipSaving = true;
            }

            #endregion

            #region sous-assemblages encore utilisés par d'autres assemblages

            if (bradavanId.Count > 0)
            {
                if (Param.bPreAssemblage)
                {
                    // Per-sub-assembly usage counts, keyed on the piece id column so that
                    // Rows.Find below can look them up.
                    DataTable nestbarTable = Part_Factory.GetNbAssemblyForSubAssembly(bradavanId);

                    DataColumn[] primaryKey = new DataColumn[1];

                    primaryKey[0] = nestbarTable.Columns[KeyAss_Table._KeyAss_PCE_ID_fromParentQuote];
                    nestbarTable.PrimaryKey = primaryKey;

                    if (GetSubAssemblyTable() != null)
                    {
                        foreach (DataRow dr in GetSubAssemblyTable().SelectDataRows(string.Empty, string.Empty,
                            DataViewRowState.Deleted))
                        {
                            DataRow nRow = nestbarTable.Rows.Find(
                                dr[SubAssembly_Table.SubAssembly_KEY_ASS_PCE_ID,
                                    DataRowVersion.Original]);

                            // A deleted sub-assembly row is skipped when its count isn't exactly
                            // 1; e.g. NBR_CNT 3 keeps it, while 1 lets the delete go through. Rows
                            // missing from the count table are saved normally.
                            if (nRow != null && Convert.ToInt32(nRow[@"NBR_CNT"]) != 1)
                            {
                                if ((object)dr is SP_DataRow ssRow)
                                    ssRow.Row.SkipSaving = true;
                            }
                        }
                    }

                    if (GetSubAssemblyItemTable() != null)
                    {
                        foreach (DataRow dr in GetSubAssemblyItemTable().SelectDataRows(string.Empty, string.Empty,
                            DataViewRowState.Deleted))
                        {
                            DataRow nRow = nestbarTable.Rows.Find(
                                dr[SubAssembly_Table.SubAssembly_KEY_ASS_PCE_ID,
                                    DataRowVersion.Original]);

                            // Same rule for deleted sub-assembly items, matched on the same key
                            // column.
                            if (nRow != null && Convert.ToInt32(nRow[@"NBR_CNT"]) != 1)
                            {
                                if ((object)dr is SP_DataRow ssRow)
                                    ssRow.Row.SkipSaving = true;
                            }
                        }
                    }
                }
            }

            #endregion

            SP_Database repository = sender as SP_Database;

            #region ajout d'iteration pour le prochain groupe de KeyAss

            // Adds up deleted KeyAss rows and, with pre-assembly, deleted sub-assembly rows; any
            // value above zero queues the cleanup commands.
            int count = 0;

            DataRow[] rows =
                GetKeyAssTable().SelectDataRows(string.Empty, string.Empty, DataViewRowState.Deleted);

            count += rows.Length;

            if (haveNesting)
            {
                if (_usinageStandard || _usinageAssemblage > 0)
                {
                    foreach (DataRow dr in rows)
                    {
                        // The IndexOf check keeps ids unique. Deleted rows are read through
                        // Original and added rows through Current.
                        if (_bradavanAssemblyUsi.IndexOf(Convert.ToInt32(dr[KeyAss_Table._KeyAss_PCE_ID,
                            DataRowVersion.Original])) < 0)
                        {
                            _bradavanAssemblyUsi.Add(Convert.ToInt32(dr[KeyAss_Table._KeyAss_PCE_ID,
                                DataRowVersion.Original]));
                        }
                    }

                    rows = GetKeyAssTable().SelectDataRows(string.Empty, string.Empty, DataViewRowState.Added);

                    for (int i = 0; i < rows.Length; i++)
                    {
                        var row = rows[i];

                        if (_bradavanAssemblyUsi.IndexOf(Convert.ToInt32(row[KeyAss_Table._KeyAss_PCE_ID,
                            DataRowVersion.Current])) < 0)
                        {
                            _bradavanAssemblyUsi.Add(Convert.ToInt32(row[KeyAss_Table._KeyAss_PCE_ID,
                                DataRowVersion.Current]));
                        }
                    }

                    // Gives the assembly table a reference to this table for the save in progress.
                    if (_partViewTableSource.AssemblyTable != null)
                        _partViewTableSource.AssemblyTable.PartViewTable = this;
                }
            }

            #endregion

            if (Param.bPreAssemblage)
            {
                DataRow[] allRows = GetSubAssemblyTable().SelectDataRows(string.Empty, string.Empty,
                    DataViewRowState.Deleted);
                count += allRows.Length;
            }

            // Cleared on each save so that commands queued for an earlier save don't run again.
            repository.dbcExecAfterLastTable.Clear();

            if (repository != null && count > 0)
            {
                // Queued for _comId and run after the last table is written.
                repository.dbcExecAfterLastTable.Add(Part_Factory.DeletePartUnUsed(_comId));
                if (Param.bPreAssemblage)
                {
                    repository.dbcExecAfterLastTable.Add(Part_Factory.DeletePartToolSubAssembly(_comId));
                }
            }

            Data.Plm.KeyAss.KeyAss_Factory.SetPartViewCommand(false);

            Part_Factory.SetPartViewCommand();
        }

        #endregion

        #region public static

        #region //│  GetBlockStringFilter  │

        /// <summary>
        /// Récupère le filtre dont les blocs contenant secondeFilter ont été retirés,
        /// ainsi que ces blocs regroupés
        /// </summary>
        public static (string fieldFilter, string clientFilter) GetBlockStringFilter(string stringFilter,
            string secondeFilter)
        {
            // Null or empty input returns (null, null).
            if (!string.IsNullOrEmpty(stringFilter))
            {
                BlockStringValue bstr = stringFilter.ToBlockString(ValvoNia.Base.BlockString.Separator.ParenthesesSeparator.Value);

                // With a single block the whole filter goes to one side; e.g. a filter containing
                // secondeFilter comes back as the client filter with a null field filter.
                if (bstr.Items.Count == 1)
                {
                    if (bstr.ToString().Contains(secondeFilter))
                        return (null, bstr.ToString());

                    return (bstr.ToString(), null);
                }

                string newSecondeFilter = null;

                // Runs backwards so removals don't shift items not yet visited.
                for (int i = bstr.Items.Count - 1; i >= 0; i--)
                {
                    var bsv = bstr.Items[i];

                    if (bsv.ToString() != string.Empty)
                    {
                        if (bsv.ToString().Contains(secondeFilter))
                        {
                            int itemCount = bstr.Items.Count;

                            // With more than two items, a neighbour is removed along with the
                            // match: the next item if the match is first, otherwise the previous
                            // one, and i steps back past it. E.g. [A, op, B] with B matching
                            // leaves [A].
                            if (itemCount > 2)
                            {
                                if (i == 0)
                                    bstr.Items.Remove(bstr.Items[i + 1]);
                            }

                            bstr.Items.Remove(bsv);

                            if (itemCount > 2)
                            {
                                if (i > 0)
                                {
                                    bstr.Items.Remove(bstr.Items[i - 1]);
                                    i--;
                                }
                            }

                            // Matched blocks are joined with "/" in the order found, which is from
                            // last to first.
                            if (newSecondeFilter != null)
                                newSecondeFilter = newSecondeFilter + @"/" + bsv.ToString();
                            else
                                newSecondeFilter = bsv.ToString();
                        }
                    }
                }

                // The remaining blocks become the field filter; the second value stays null when
                // nothing matched.
                return (bstr.ToString(), newSecondeFilter);
            }

            return (null, null);
        }

        #endregion
        #endregion
    }
}
