/*
 * Describes a table of processing rows and customises how its changes are written to the database.
 * SetDescription registers the table name, id field, columns, key and standard columns, and saving
 * is handed to Processing_Factory. Each Build*Command override takes the command made by the base
 * Table class and puts extra statement text in front of it. Which text is added depends on the
 * modules ModuleManager reports as installed, so the extra statements run ahead of the base
 * delete, insert or update in one command. FindById finds a row by its id, through the primary key
 * when it can and through a filter expression otherwise.
 */
using System.Data;
using System.Data.Common;
using System.Text;
using ValvoNia.Base;
using ValvoNia.Base.Module;

namespace NormeLin.Plm.Production
{
    public partial class Processing_Table : Table<Processing_Row>
    {
        /// <summary>
        /// Backing field for ProcessProductionData. It starts null and is only set through the
        /// property.
        /// </summary>
        private ProcessProductionData processProductionData = null;

        public ProcessProductionData ProcessProductionData
        {
            get
            {
                return processProductionData;
            }
            set
            {
                processProductionData = value;
            }
        }
        #region Constructeur

        /// <summary>
        /// Adds nothing beyond passing dt to the base constructor.
        /// </summary>
        public Processing_Table(SP_DataTable dt) : base(dt)
        {
        }

        #endregion

        #region Creation des colonnes et des clefs
        protected override void SetDescription()
        {
            nomTable = lm.iwe( 1046658);

            sChampId = lm.iwe( 1047490);

            CreateColumn(lm.iwe( 1046685), lm.iwe( 1046676), lm.iwe( 1046634), lm.iwe( 1046626), lm.iwe( 1046577), lm.iwe( 1046542), lm.iwe( 1046553), lm.iwe( 1046545),lm.iwe( 1047528),lm.iwe( 1047520), lm.iwe( 1047544), lm.iwe( 1047551),lm.iwe( 1047499));

            // The key is created on the same lm.iwe text that is assigned to sChampId above, so
            // the id field is also the table key.
            CreateKey(lm.iwe( 1047490));

            // Four standard columns are registered after the thirteen ordinary columns and the
            // key.
            CreateStandardColumn(lm.iwe( 1047513), lm.iwe( 1047518), lm.iwe( 1047507), lm.iwe( 1047467));
        }
        #endregion

        protected override void GoFactorySave()
        {
            // Saving the whole table is delegated to Processing_Factory, which receives this
            // instance.
            Processing_Factory.Save(this);
        }

        protected override DbCommand BuildDeleteCommand(SP_DataRow row)
        {
            // The base delete command is built first. Its text is appended last, so the statements
            // gathered below run before the base delete.
            DbCommand cmd = base.BuildDeleteCommand(row);

            StringBuilder sls = new StringBuilder();
            // Both ProductionScheduling and ProductionManager must be installed. With only one of
            // them this whole block is skipped. The block holds three groups separated by blank
            // lines.
            if (ModuleManager.Manager.HaveModule(Features.ProductionScheduling) && ModuleManager.Manager.HaveModule(Features.ProductionManager))
            {
                sls.AppendLine(lm.iwe( 1047459));
                sls.AppendLine(lm.iwe( 1019288));
                sls.AppendLine(lm.iwe( 1019244));
                sls.AppendLine(lm.iwe( 1016538));
                sls.AppendLine(lm.iwe( 1016461));
                sls.AppendLine(lm.iwe( 1016443));
                sls.AppendLine(lm.iwe( 1016435));
                sls.AppendLine(lm.iwe( 1016358));
                sls.AppendLine(lm.iwe( 1017316));
                sls.AppendLine(lm.iwe( 1048035));
                sls.AppendLine(lm.iwe( 1017766));
                sls.AppendLine(lm.iwe( 1047387));
                sls.AppendLine(lm.iwe( 1016452));
                sls.AppendLine(lm.iwe( 1017582));
                sls.AppendLine(lm.iwe( 1016435));
                sls.AppendLine(lm.iwe( 1016358));
                sls.AppendLine(lm.iwe( 1017316));
                sls.AppendLine(lm.iwe( 1048035));
                sls.AppendLine(lm.iwe( 1016783));
                sls.AppendLine(lm.iwe( 1047477));
                sls.AppendLine(lm.iwe( 1047387));
                sls.AppendLine(lm.iwe( 1016452));
                sls.AppendLine(lm.iwe( 1016388));
                sls.AppendLine(lm.iwe( 1017687));
                sls.AppendLine(lm.iwe( 1017646));
                sls.AppendLine();
                sls.AppendLine(lm.iwe( 1047484));
                sls.AppendLine(lm.iwe( 1016461));
                sls.AppendLine(lm.iwe( 1017668));
                sls.AppendLine(lm.iwe( 1016628));
                sls.AppendLine(lm.iwe( 1016588));
                sls.AppendLine();
                sls.AppendLine(lm.iwe( 1047484));
                sls.AppendLine(lm.iwe( 1016461));
                sls.AppendLine(lm.iwe( 1017717));
                sls.AppendLine(lm.iwe( 1016628));
                sls.AppendLine(lm.iwe( 1019234));
            }

            // Checked independently of the block above. With only TTSSimulationInterface
            // installed, the text holds just this group, framed by blank lines, then the closing
            // lines.
            if (ModuleManager.Manager.HaveModule(Features.TTSSimulationInterface))
            {
                sls.AppendLine();
                sls.AppendLine(lm.iwe( 1047484));
                sls.AppendLine(lm.iwe( 1016461));
                sls.AppendLine(lm.iwe( 1019209));
                sls.AppendLine(lm.iwe( 1016628));
                sls.AppendLine(lm.iwe( 1019216));
                sls.AppendLine();
            }

            // Always emitted, even when no module is installed. With no module, the final text is
            // this line followed by the base delete text.
            sls.AppendLine(lm.iwe( 1019144));
            sls.AppendLine(cmd.CommandText);

            // concatenation
            cmd.CommandText = sls.ToString();
            // Returns the same command object the base built, with only CommandText replaced, so
            // the parameters created by the base stay attached.
            return cmd;
        }

        protected override DbCommand BuildInsertCommand(SP_DataRow row)
        {
            DbCommand cmd = base.BuildInsertCommand(row);

            StringBuilder sls = new StringBuilder();
            // Insert gets a prefix only when both scheduling modules are present and has no
            // TTSSimulationInterface branch. Otherwise the text is the base text plus the newline
            // that AppendLine adds.
            if (ModuleManager.Manager.HaveModule(Features.ProductionScheduling) && ModuleManager.Manager.HaveModule(Features.ProductionManager))
            {
                sls.AppendLine(lm.iwe( 1019878));
                sls.AppendLine(lm.iwe( 1022627));
                sls.AppendLine(lm.iwe( 1022845));
                sls.AppendLine(lm.iwe( 1022564));
                sls.AppendLine(lm.iwe( 1022573));
                sls.AppendLine(lm.iwe( 1022948));
                sls.AppendLine(lm.iwe( 1021882));
                sls.AppendLine(lm.iwe( 1022647));
                sls.AppendLine(lm.iwe( 1022268));
                sls.AppendLine(lm.iwe( 1022149));
                sls.AppendLine(lm.iwe( 1022829));
                sls.AppendLine(lm.iwe( 1022710));
                sls.AppendLine(lm.iwe( 1022773));
                sls.AppendLine(lm.iwe( 1021882));
                sls.AppendLine(lm.iwe( 1022647));
                sls.AppendLine(lm.iwe( 1022268));
                sls.AppendLine(lm.iwe( 1022805));
                sls.AppendLine(lm.iwe( 1022100));
                sls.AppendLine(lm.iwe( 1022829));
                sls.AppendLine(lm.iwe( 1022725));
                sls.AppendLine(lm.iwe( 1020481));
                sls.AppendLine(lm.iwe( 1022813));
                sls.AppendLine(lm.iwe( 1022532));
            }
            // The base insert text goes last, after any prefix.
            sls.AppendLine(cmd.CommandText);

            // concatenation
            cmd.CommandText = sls.ToString();
            return cmd;
        }

        protected override DbCommand BuildUpdateCommand(SP_DataRow row)
        {
            DbCommand cmd = base.BuildUpdateCommand(row);

            StringBuilder sls = new StringBuilder();

            // A null base command is returned unchanged, and the builder is never used.
            if (cmd != null)
            {
                // Becomes true only when the base command already carries a parameter for the
                // column compared below. The update prefix depends on it.
                bool timestamping = false;

                if (ModuleManager.Manager.HaveModule(Features.ProductionScheduling) && ModuleManager.Manager.HaveModule(Features.ProductionManager))
                {
                    // Compares each parameter's SourceColumn and stops at the first match, so
                    // duplicate parameters for that column change nothing.
                    foreach (DbParameter param in cmd.Parameters)
                    {
                        if (param.SourceColumn == lm.iwe( 1024329))
                        {
                            timestamping = true;
                            break;
                        }
                    }

                    // With both modules installed but no matching parameter, no prefix is added
                    // and no extra parameter is created.
                    if (timestamping)
                    {
                        sls.AppendLine(lm.iwe( 1024192));
                        sls.AppendLine(lm.iwe( 1027980));
                        sls.AppendLine(lm.iwe( 1027984));
                        sls.AppendLine(lm.iwe( 1026889));
                        sls.AppendLine(lm.iwe( 1026857));
                        sls.AppendLine(lm.iwe( 1026998));
                        sls.AppendLine(lm.iwe( 1026390));
                        sls.AppendLine(lm.iwe( 1024217));
                        sls.AppendLine(lm.iwe( 1025325));
                        sls.AppendLine(lm.iwe( 1025228));
                        sls.AppendLine(lm.iwe( 1026288));
                        sls.AppendLine(lm.iwe( 1027990));
                        sls.AppendLine(lm.iwe( 1025140));
                        sls.AppendLine(lm.iwe( 1026021));
                        sls.AppendLine(lm.iwe( 1026390));
                        sls.AppendLine(lm.iwe( 1024217));
                        sls.AppendLine(lm.iwe( 1025325));
                        sls.AppendLine(lm.iwe( 1025228));
                        sls.AppendLine(lm.iwe( 1025234));
                        sls.AppendLine(lm.iwe( 1027942));
                        sls.AppendLine(lm.iwe( 1027990));
                        sls.AppendLine(lm.iwe( 1025140));
                        sls.AppendLine(lm.iwe( 1025062));
                        sls.AppendLine(lm.iwe( 1025340));
                        sls.AppendLine(lm.iwe( 1025332));
                        ((ConnectionFlavorBase)ConnexionManager.PlmMain).AddInputParameter(cmd, lm.iwe( 1027852), lm.iwe( 1027871), row[lm.iwe( 1027871), DataRowVersion.Original], DataRowVersion.Original);
                        // The line above adds an input parameter to cmd that carries the row's
                        // original, pre-edit value of a column, for the prefix text to use. The
                        // cast requires ConnexionManager.PlmMain to be a ConnectionFlavorBase,
                        // otherwise it throws InvalidCastException.
                        sls.AppendLine(lm.iwe( 1027862));
                        sls.AppendLine(lm.iwe( 1027354));
                        sls.AppendLine(lm.iwe( 1027122));
                        sls.AppendLine(lm.iwe( 1027824));
                        sls.AppendLine(lm.iwe( 1027806));
                    }
                }

                // The base update text follows the prefix. When no prefix was gathered, the text
                // is unchanged apart from a trailing newline.
                sls.AppendLine(cmd.CommandText);
                cmd.CommandText = sls.ToString();
            }

            // The same command instance is returned, possibly holding the extra original-value
            // parameter.
            return cmd;
        }

        /// <summary>
        /// Returns the row whose id equals pcsId, or null when none exists.
        /// </summary>
        public Processing_Row FindById(int pcsId)
        {
            // When that column is the primary key, the keyed lookup is used and its result is
            // returned directly, whether or not a row was found.
            if (IsPrimaryKey(lm.iwe( 1029900)))
                return FindPrimaryKey(pcsId);

            // Otherwise pcsId is formatted into the lm.iwe text as its first argument. For
            // example, pcsId 42 fills that argument with 42, and every row is filtered against the
            // resulting expression.
            DataRow[] found = SelectDataRows(string.Format(lm.iwe( 1029915), pcsId));
            // With several matches, the first element returned by SelectDataRows is converted and
            // returned. With none, control falls through to return null.
            if (found.Length > 0)
                return found[0].ToSpRow<Processing_Row>();

            return null;
        }
    }
}
