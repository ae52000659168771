/*
 * Nesting_Table is a typed table of Nesting_Row records keyed on NES_ID, with lookup by id, a
 * column layout, and save hooks. Before each save, OnBeforeSave walks the rows and, depending on
 * two Param switches, adds history rows to a revision table and a status-evolution table. Both
 * tables are created lazily, reused through the fields mRevTable and mStatusEvolTable, and
 * registered with Database when one is attached. Saving new rows goes through
 * Nesting_Factory.Save, and BuildDeleteCommand can prepend extra statements to the standard delete
 * when two modules are present.
 */
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Module;

using System.Data;
using System.Text;
using NormeLin.Plm.Nesting_Rev;
using NormeLin.Plm.Nesting_Status_Evol;
using Core = ValvoNia;
namespace NormeLin.Plm.Nesting
    {
    public class Nesting_Table : NormeLin.Table<Nesting_Row>
        {

        #region // MEMORY ATTRIBUTES
        /// <summary>
        /// Same text as the nomTable value assigned in SetDescription.
        /// </summary>
        public const string Name = "NESTING";
        #endregion

        #region // GESTION DE LA REVISION \\
        /// <summary>
        /// Created on the first revision snapshot and kept for later saves; no accessor exposes it.
        /// </summary>
        private Nesting_Rev.Nesting_Rev_Table mRevTable;
        #endregion

        #region // GESTION DES STATUTS \\
        /// <summary>
        /// Created lazily in OnBeforeSave; once set, later saves add rows to the same instance.
        /// </summary>
        private Nesting_Status_Evol.Nesting_Status_Evol_Table mStatusEvolTable;

        /// <summary>
        /// Assigning a table here makes OnBeforeSave append to it instead of creating one;
        /// assigning null makes the next qualifying save create a fresh empty table.
        /// </summary>
        public Nesting_Status_Evol.Nesting_Status_Evol_Table NestinStatusEvolTable
            {
            get => mStatusEvolTable;
            set => mStatusEvolTable = value;
            }
        #endregion

        public Nesting_Table(SP_DataTable dt) : base(dt)
        {
        }

        public Nesting_Table() : base()
        {
        }

        #region SERVICES
        /// <summary>
        /// Returns the matching row or null when none exists. If the check passes, the primary-key
        /// lookup is used; otherwise the rows are filtered on NES_ID and the first match is
        /// returned, so a duplicated id gives whichever row the filter lists first.
        /// </summary>
        public Nesting_Row FindById(int nesId)
            {
            if (IsPrimaryKey(lm.iwe(234210)))
                return FindPrimaryKey(nesId);
            else
                {
                DataRow[] Lignes = SelectDataRows($"NES_ID = {nesId}");
                if (Lignes.Length == 0) // line dont exist
                    return null;
                else
                    return Lignes[0].ToSpRow<Nesting_Row>();
                }
            }
        #endregion
        #region // IMPLEMENTATION DES METHODES HERITEES \\
        /// <summary>
        /// Affecte le nom de la table, son champ maitre et ses Champs
        /// </summary>
        protected override void SetDescription()
            {
            // The table name and id column set here are the ones FindById and the base class rely
            // on.
            nomTable = "NESTING";
            sChampId = "NES_ID";

            CreateColumn("NES_REF","NES_DESIGNATION","NES_STA", "NES_UPDATED_BY", "NES_UPDATE_DATE",
                "NES_FILE_NAME", "NES_FILE_PATH", "NES_FILE_PATH_MAT");
            CreateKey("NES_ID");
            CreateStandardColumn("NES_CREA_DATE", "NES_CREA_NAME", "NES_UPDATE_DATE", "NES_UPDATED_BY");
            }

        /// <summary>
        /// Appel la Factory de l'objet pour la sauvegarde des nouvelles lignes
        /// </summary>
        protected override void GoFactorySave()
            {
             // All persistence of new rows is delegated to the factory, which receives the whole
             // table.
             Nesting_Factory.Save(this);
             }

        /// <summary>
        /// Historise les indices de Rev
        /// Sauvegarde en base les évolutions de statut
        /// </summary>
        protected override void OnBeforeSave()
            {
            // The base pre-save work runs before any history rows are added.
            base.OnBeforeSave();


            // --------------------------------------
            // GESTION DES REVISIONS \\
            // --------------------------------------
            for (int i = 0; i < Count; i++)
                {
                // The switch is read on every row, so revision handling is all or nothing for the
                // current setting.
                if (Param.MefGestionRevision)
                    {
                    // Only modified rows whose current NES_REV is below NES_NB_REV, both compared
                    // as integers, qualify for a revision snapshot. Added rows never do.
                    if (base[i].State == DataRowState.Modified && base[i].NES_REV.ToInt32(0) < base[i].NES_NB_REV.ToInt32(0))
                        {
                        #region // Creation des indices entre le nouveau et l'original \\
                        // The revision snapshot is taken only when IsFieldUpdate reports a change
                        // for the lm.iwe(236480) value. The status block below uses the same
                        // check.
                        if (IsFieldUpdate(base[i].DataRow, lm.iwe(236480)))
                            {
                            // When Database is null, the new revision table is held only in
                            // mRevTable.
                            if (mRevTable == null)
                                {
                                mRevTable = Nesting_Rev_Factory.GetNestingRevEmpty();
                                if (Database != null)
                                    Database.Add(mRevTable);
                                }

                            // The new row is built from the revision table's underlying table and
                            // the current nesting row.
                            Nesting_Rev_Row _NestingRevRow = new Nesting_Rev_Row(mRevTable.GetTable(), base[i]);

                            _NestingRevRow.NES_REV_DEB = base[i].NES_REV;
                            // Example: NES_REV 2 and NES_NB_REV 5 give a revision row spanning 2
                            // to 4, after which NES_REV becomes 5. On a later save, NES_REV no
                            // longer sits below NES_NB_REV until NES_NB_REV rises again.
                            _NestingRevRow.NES_REV_FIN = base[i].NES_NB_REV.ToInt32(0) - 1;
                            mRevTable.NewRow(_NestingRevRow);
                            base[i].NES_REV = base[i].NES_NB_REV;
                            }
                        #endregion
                        }
                    }

                #region // Sauvegarde des evolutions de statut \\
                // This runs after the revision block for the same row, so the row may already
                // carry its updated NES_REV.
                if (Param.DrawingStatus)
                    {
                    // Every added row gets a status entry. A modified row gets one only when the
                    // same IsFieldUpdate check as the revision block passes.
                    if (base[i].State == DataRowState.Added ||
                        (base[i].State == DataRowState.Modified && IsFieldUpdate(base[i].DataRow, lm.iwe(236480))))
                        {
                        if (mStatusEvolTable == null)
                            {
                            // Passing -1 is how this code obtains an empty status-evolution table.
                            mStatusEvolTable = Nesting_Status_Evol_Factory.GetByNesId(-1);// empty
                            if (Database != null)
                                {
                                Database.Add(mStatusEvolTable);
                                // Links mStatusEvolTable to this table through the lm.iwe(236498)
                                // value on both sides plus lm.iwe(236457). This is done once, when
                                // the table is first created and Database is attached.
                                Database.AddDependency(mStatusEvolTable, lm.iwe(236498), this, lm.iwe(236498),lm.iwe(236457));
                                }
                            }

                        // Each entry records the nesting id and its status as they stand at save
                        // time.
                        Nesting_Status_Evol_Row _NestingStaEvolRow = new Nesting_Status_Evol_Row(mStatusEvolTable.GetTable());
                             _NestingStaEvolRow.NES_ID = base[i].NES_ID;
                             _NestingStaEvolRow.NES_STA = base[i].NES_STA;
                             mStatusEvolTable.NewRow(_NestingStaEvolRow);
                        }
                    }
                #endregion
                }
            }
        #endregion // IMPLEMENTATION DES METHODES HERITEES

        #region // MARK : SQL Build
        protected override System.Data.Common.DbCommand BuildDeleteCommand(SP_DataRow row)
            {
            var cmd = base.BuildDeleteCommand(row); // Return standard delete command
            StringBuilder cmdText = new StringBuilder();

            // The extra statements are added only when both ProductionScheduling and
            // ProductionManager are present. Otherwise cmdText ends up holding just the base
            // command text.
            if (ModuleManager.Manager.HaveModule(Features.ProductionScheduling) && ModuleManager.Manager.HaveModule(Features.ProductionManager))
                {
                cmdText.AppendLine(lm.iwe(236251));
                cmdText.AppendLine(lm.iwe(239263));
                cmdText.AppendLine(lm.iwe(240953));
                cmdText.AppendLine(lm.iwe(239263));
                cmdText.AppendLine(lm.iwe(237433));
                cmdText.AppendLine(lm.iwe(237768));
                cmdText.AppendLine(lm.iwe(238144));
                cmdText.AppendLine(lm.iwe(237417));
                cmdText.AppendLine(lm.iwe(236176));
                cmdText.AppendLine(lm.iwe(240950));
                cmdText.AppendLine(lm.iwe(239122));
                cmdText.AppendLine(lm.iwe(240980));
                cmdText.AppendLine(lm.iwe(240940));
                cmdText.AppendLine(lm.iwe(239263));
                cmdText.AppendLine(lm.iwe(237433));
                cmdText.AppendLine(lm.iwe(237768));
                cmdText.AppendLine(lm.iwe(236203));
                cmdText.AppendLine(lm.iwe(237417));
                cmdText.AppendLine(lm.iwe(236176));
                cmdText.AppendLine(lm.iwe(240950));
                cmdText.AppendLine(lm.iwe(236251));
                cmdText.AppendLine(lm.iwe(240903));
                cmdText.AppendLine(lm.iwe(240782));
                cmdText.AppendLine(lm.iwe(239263));
                cmdText.AppendLine(lm.iwe(237433));
                cmdText.AppendLine(lm.iwe(237768));
                cmdText.AppendLine(lm.iwe(239192));
                cmdText.AppendLine(lm.iwe(237417));
                cmdText.AppendLine(lm.iwe(236176));
                cmdText.AppendLine(lm.iwe(240950));
                cmdText.AppendLine(lm.iwe(236251));
                cmdText.AppendLine(lm.iwe(240903));
                cmdText.AppendLine(lm.iwe(240875));
                cmdText.AppendLine(lm.iwe(239263));
                cmdText.AppendLine(lm.iwe(237433));
                cmdText.AppendLine(lm.iwe(237768));
                cmdText.AppendLine(lm.iwe(240894));
                cmdText.AppendLine(lm.iwe(237417));
                cmdText.AppendLine(lm.iwe(236176));
                cmdText.AppendLine(lm.iwe(240950));
                cmdText.AppendLine(lm.iwe(236251));
                cmdText.AppendLine(lm.iwe(240830));
                cmdText.AppendLine(lm.iwe(240822));
                cmdText.AppendLine(lm.iwe(239263));
                cmdText.AppendLine(lm.iwe(237433));
                cmdText.AppendLine(lm.iwe(237768));
                cmdText.AppendLine(lm.iwe(237417));
                cmdText.AppendLine(lm.iwe(236176));
                cmdText.AppendLine(lm.iwe(240950));
                cmdText.AppendLine(lm.iwe(239122));
                cmdText.AppendLine(lm.iwe(239263));
                cmdText.AppendLine(lm.iwe(237433));
                cmdText.AppendLine(lm.iwe(239263));
                cmdText.AppendLine(lm.iwe(237433));
                cmdText.AppendLine(lm.iwe(237417));
                cmdText.AppendLine(lm.iwe(236176));
                cmdText.AppendLine(lm.iwe(240950));
                }
            // FINAL
            cmdText.AppendLine(cmd.CommandText); 
            // The standard delete always comes last, after any prepended lines. Because AppendLine
            // is used, the final text ends with a line break even when no module lines were added.
            cmd.CommandText = cmdText.ToString();
            return cmd;
            }
        #endregion
        }
    }
