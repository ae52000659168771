using System;
using System.Collections.Generic;
using System.Linq;
using NormeLin.Base;
using System.Data.Common;
using System.Data;
using NormeLin.Plm.Fabjob;
using NormeLin.Plm.Feedback.Processing_Monitor;
using NormeLin.Plm.Feedback.Fabdet_Monitor;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Enums;
using ValvoNia.Base;

namespace NormeLin.Plm.Feedback.FeedbackFbkCsl
{
    /// <summary>
    /// Description de FEEDBACK_FBK_CSL.
    /// </summary>
    public partial class FeedbackFbkCsl_Table : Table<FeedbackFbkCsl_Row>
    {
        #region Description
        /// <summary>
        /// Description de la table FEEDBACK_FBK_CSL.
        /// </summary>
        public static class Description
        {
            #region Table description
            /// <summary>Nom de la table "FEEDBACK_FBK_CSL" </summary>
            public const string Name = "FEEDBACK_FBK_CSL";
            #region Histo

            /// <summary>Tableau des colonnes histo</summary>
            public static string[] BradavanHistoColumns =
            {
                lm.iwe(1776390),
                lm.iwe(1776325),
                lm.iwe(1776348)
            };
            #endregion
            #endregion

            #region Columns
            /// <summary>
            /// Noms des colonnes.
            /// </summary>
            public static class Fields
            {
                /// <summary>Nom du champ [FFC_ID]</summary>
                public const string FFC_ID = "FFC_ID";

                /// <summary>Nom du champ [FFC_FLG]</summary>
                public const string FFC_FLG = "FFC_FLG";

                /// <summary>Nom du champ [FFC_MON_ID]</summary>
                public const string FFC_MON_ID = "FFC_MON_ID";

                /// <summary>Nom du champ [COM_ID]</summary>
                public const string COM_ID = "COM_ID";

                /// <summary>Nom du champ [DWG_ID]</summary>
                public const string DWG_ID = "DWG_ID";

                /// <summary>Nom du champ [ASS_ID]</summary>
                public const string ASS_ID = "ASS_ID";

                /// <summary>Nom du champ [PCE_ID]</summary>
                public const string PCE_ID = "PCE_ID";

                /// <summary>Nom du champ [PRF_ID]</summary>
                public const string PRF_ID = "PRF_ID";

                /// <summary>Nom du champ [MAT_ID]</summary>
                public const string MAT_ID = "MAT_ID";

                /// <summary>Nom du champ [TRT_ID]</summary>
                public const string TRT_ID = "TRT_ID";

                /// <summary>Nom du champ [EMP_ID]</summary>
                public const string EMP_ID = "EMP_ID";

                /// <summary>Nom du champ [WS_ID]</summary>
                public const string WS_ID = "WS_ID";

                /// <summary>Nom du champ [MEF_ID]</summary>
                public const string MEF_ID = "MEF_ID";

                /// <summary>Nom du champ [NES_ID]</summary>
                public const string NES_ID = "NES_ID";

                /// <summary>Nom du champ [BAR_ID]</summary>
                public const string BAR_ID = "BAR_ID";

                /// <summary>Nom du champ [BDL_ID]</summary>
                public const string BDL_ID = "BDL_ID";

                /// <summary>Nom du champ [FFC_DAT_DEB]</summary>
                public const string FFC_DAT_DEB = "FFC_DAT_DEB";

                /// <summary>Nom du champ [FFC_DAT_FIN]</summary>
                public const string FFC_DAT_FIN = "FFC_DAT_FIN";

                /// <summary>Nom du champ [FFC_DURATION]</summary>
                public const string FFC_DURATION = "FFC_DURATION";

                /// <summary>Nom du champ [CPY_ID]</summary>
                public const string CPY_ID = "CPY_ID";

                /// <summary>Nom du champ [FFC_DAT]</summary>
                public const string FFC_DAT = "FFC_DAT";

                /// <summary>Nom du champ [FFC_TIM]</summary>
                public const string FFC_TIM = "FFC_TIM";

                /// <summary>Nom du champ [FFC_OPE]</summary>
                public const string FFC_OPE = "FFC_OPE";

                /// <summary>Nom du champ [FFC_TYP]</summary>
                public const string FFC_TYP = "FFC_TYP";

                /// <summary>Nom du champ [FFC_RMT1]</summary>
                public const string FFC_RMT1 = "FFC_RMT1";

                /// <summary>Nom du champ [FFC_RMT2]</summary>
                public const string FFC_RMT2 = "FFC_RMT2";

                /// <summary>Nom du champ [FFC_RMT3]</summary>
                public const string FFC_RMT3 = "FFC_RMT3";

                /// <summary>Nom du champ [FFC_RMT4]</summary>
                public const string FFC_RMT4 = "FFC_RMT4";

                /// <summary>Nom du champ [FFC_RMT5]</summary>
                public const string FFC_RMT5 = "FFC_RMT5";

                /// <summary>Nom du champ [FFC_RMT6]</summary>
                public const string FFC_RMT6 = "FFC_RMT6";

                /// <summary>Nom du champ [FFC_RMT7]</summary>
                public const string FFC_RMT7 = "FFC_RMT7";

                /// <summary>Nom du champ [FFC_RMT8]</summary>
                public const string FFC_RMT8 = "FFC_RMT8";

                /// <summary>Nom du champ [FFC_RMT9]</summary>
                public const string FFC_RMT9 = "FFC_RMT9";

                /// <summary>Nom du champ [FFC_RMT10]</summary>
                public const string FFC_RMT10 = "FFC_RMT10";

                /// <summary>Nom du champ [FFC_RMT11]</summary>
                public const string FFC_RMT11 = "FFC_RMT11";

                /// <summary>Nom du champ [FFC_RMT12]</summary>
                public const string FFC_RMT12 = "FFC_RMT12";

                /// <summary>Nom du champ [FFC_COM]</summary>
                public const string FFC_COM = "FFC_COM";

                /// <summary>Nom du champ [FFC_DWG]</summary>
                public const string FFC_DWG = "FFC_DWG";

                /// <summary>Nom du champ [FFC_RP]</summary>
                public const string FFC_RP = "FFC_RP";

                /// <summary>Nom du champ [FFC_RS]</summary>
                public const string FFC_RS = "FFC_RS";

                /// <summary>Nom du champ [FFC_PRF]</summary>
                public const string FFC_PRF = "FFC_PRF";

                /// <summary>Nom du champ [FFC_MAT]</summary>
                public const string FFC_MAT = "FFC_MAT";

                /// <summary>Nom du champ [FFC_TRT]</summary>
                public const string FFC_TRT = "FFC_TRT";

                /// <summary>Nom du champ [FFC_CAT]</summary>
                public const string FFC_CAT = "FFC_CAT";

                /// <summary>Nom du champ [FFC_LEN]</summary>
                public const string FFC_LEN = "FFC_LEN";

                /// <summary>Nom du champ [FFC_WDT]</summary>
                public const string FFC_WDT = "FFC_WDT";

                /// <summary>Nom du champ [FFC_THK]</summary>
                public const string FFC_THK = "FFC_THK";

                /// <summary>Nom du champ [FFC_CNC]</summary>
                public const string FFC_CNC = "FFC_CNC";

                /// <summary>Nom du champ [FFC_MEF]</summary>
                public const string FFC_MEF = "FFC_MEF";

                /// <summary>Nom du champ [FFC_PER]</summary>
                public const string FFC_PER = "FFC_PER";

                /// <summary>Nom du champ [FFC_PUN]</summary>
                public const string FFC_PUN = "FFC_PUN";

                /// <summary>Nom du champ [FFC_MAR]</summary>
                public const string FFC_MAR = "FFC_MAR";

                /// <summary>Nom du champ [FFC_CUT]</summary>
                public const string FFC_CUT = "FFC_CUT";

                /// <summary>Nom du champ [FFC_CHU]</summary>
                public const string FFC_CHU = "FFC_CHU";

                /// <summary>Nom du champ [FFC_NBP]</summary>
                public const string FFC_NBP = "FFC_NBP";

                /// <summary>Nom du champ [FFC_BON]</summary>
                public const string FFC_BON = "FFC_BON";

                /// <summary>Nom du champ [FFC_PDS]</summary>
                public const string FFC_PDS = "FFC_PDS";

                /// <summary>Nom du champ [FFC_PDS_WS]</summary>
                public const string FFC_PDS_WS = "FFC_PDS_WS";

                /// <summary>Nom du champ [FFC_SRF]</summary>
                public const string FFC_SRF = "FFC_SRF";

                /// <summary>Nom du champ [FFC_DES]</summary>
                public const string FFC_DES = "FFC_DES";

                /// <summary>Nom du champ [FFC_CBR]</summary>
                public const string FFC_CBR = "FFC_CBR";

                /// <summary>Nom du champ [FFC_SBR]</summary>
                public const string FFC_SBR = "FFC_SBR";

                /// <summary>Nom du champ [FFC_DATD]</summary>
                public const string FFC_DATD = "FFC_DATD";

                /// <summary>Nom du champ [FFC_TIMD]</summary>
                public const string FFC_TIMD = "FFC_TIMD";

                /// <summary>Nom du champ [FFC_NP0]</summary>
                public const string FFC_NP0 = "FFC_NP0";

                /// <summary>Nom du champ [FFC_HGT]</summary>
                public const string FFC_HGT = "FFC_HGT";

                /// <summary>Nom du champ [FFC_QI]</summary>
                public const string FFC_QI = "FFC_QI";

                /// <summary>Nom du champ [FFC_NP]</summary>
                public const string FFC_NP = "FFC_NP";

                /// <summary>Nom du champ [FFC_NT]</summary>
                public const string FFC_NT = "FFC_NT";

                /// <summary>Nom du champ [FFC_CUST]</summary>
                public const string FFC_CUST = "FFC_CUST";

                /// <summary>Nom du champ [FFC_NEST]</summary>
                public const string FFC_NEST = "FFC_NEST";

                /// <summary>Nom du champ [FFC_RMT13]</summary>
                public const string FFC_RMT13 = "FFC_RMT13";

                /// <summary>Nom du champ [FFC_RMT14]</summary>
                public const string FFC_RMT14 = "FFC_RMT14";

                /// <summary>Nom du champ [FFC_RMT15]</summary>
                public const string FFC_RMT15 = "FFC_RMT15";

                /// <summary>Nom du champ [FFC_RMT16]</summary>
                public const string FFC_RMT16 = "FFC_RMT16";

                /// <summary>Nom du champ [FFC_RMT17]</summary>
                public const string FFC_RMT17 = "FFC_RMT17";

                /// <summary>Nom du champ [FFC_RMT18]</summary>
                public const string FFC_RMT18 = "FFC_RMT18";

                /// <summary>Nom du champ [FFC_RMT19]</summary>
                public const string FFC_RMT19 = "FFC_RMT19";

                /// <summary>Nom du champ [FFC_RMT20]</summary>
                public const string FFC_RMT20 = "FFC_RMT20";

                /// <summary>Nom du champ [FFC_RMT21]</summary>
                public const string FFC_RMT21 = "FFC_RMT21";

                /// <summary>Nom du champ [FFC_CL]</summary>
                public const string FFC_CL = "FFC_CL";

                /// <summary>Nom du champ [FFC_FO]</summary>
                public const string FFC_FO = "FFC_FO";

                /// <summary>Nom du champ [FFC_TYPE_G]</summary>
                public const string FFC_TYPE_G = "FFC_TYPE_G";

                /// <summary>Nom du champ [FFC_TOT_MAN]</summary>
                public const string FFC_TOT_MAN = "FFC_TOT_MAN";

                /// <summary>Nom du champ [FFC_ECR]</summary>
                public const string FFC_ECR = "FFC_ECR";

                /// <summary>Nom du champ [FFC_CNW]</summary>
                public const string FFC_CNW = "FFC_CNW";

                /// <summary>Nom du champ [FFC_PL]</summary>
                public const string FFC_PL = "FFC_PL";

                /// <summary>Nom du champ [CHJ_ID]</summary>
                public const string CHJ_ID = "CHJ_ID";

                /// <summary>Nom du champ [FFC_GUID]</summary>
                public const string FFC_GUID = "FFC_GUID";

                /// <summary>Nom du champ [PCN_ID]</summary>
                public const string PCN_ID = "PCN_ID";

                /// <summary>Nom du champ [FFC_RCM1]</summary>
                public const string FFC_RCM1 = "FFC_RCM1";

                /// <summary>Nom du champ [FFC_RCM2]</summary>
                public const string FFC_RCM2 = "FFC_RCM2";

                /// <summary>Nom du champ [FFC_RCM3]</summary>
                public const string FFC_RCM3 = "FFC_RCM3";

                /// <summary>Nom du champ [FFC_RCM4]</summary>
                public const string FFC_RCM4 = "FFC_RCM4";

                /// <summary>Nom du champ [FFC_RCM5]</summary>
                public const string FFC_RCM5 = "FFC_RCM5";

                /// <summary>Nom du champ [TBH_ID]</summary>
                public const string TBH_ID = "TBH_ID";

                /// <summary>Nom du champ [DATC]</summary>
                public const string DATC = "DATC";

                /// <summary>Nom du champ [DATM]</summary>
                public const string DATM = "DATM";

                /// <summary>Nom du champ [USR_IDM]</summary>
                public const string USR_IDM = "USR_IDM";
            }
            #endregion
        }
        #endregion
        #region Members
        /// <summary>
        /// Backing field for DeletePartForBar. It is read only when a delete command is built, so
        /// it must be set before the save that generates the deletes.
        /// </summary>
        bool flyDeletePartForBar;
        /// <summary>
        /// When true, every delete command built by this table gets one extra statement prepended
        /// (see BuildDeleteCommand). It applies to all rows deleted in that save, not per row.
        /// </summary>
        public bool DeletePartForBar
        {
            get { return flyDeletePartForBar; }
            set { flyDeletePartForBar = value; }
        }
        #endregion

        #region Contructor
        /// <summary>
        /// Wraps an existing SP_DataTable; the base constructor handles the description and
        /// columns.
        /// </summary>
        public FeedbackFbkCsl_Table(SP_DataTable dt) : base(dt) { }
        /// <summary>
        /// Creates an empty table; the base constructor takes the schema from SetDescription.
        /// </summary>
        public FeedbackFbkCsl_Table() : base() { }
        #endregion
        #region Overrides
        /// <summary>
        /// Declares the table name, the id field, the data columns, the primary key, the standard
        /// columns and the history columns, in that order. The key is created after the columns, so
        /// its field must be among those already created.
        /// </summary>
        protected override void SetDescription()
        {
            #region Table description
            // Table name and id field used by the base class when it builds its commands.
            nomTable = lm.iwe(1752529);
            sChampId = lm.iwe(1752496);
            #endregion
            #region Colonnes table

            // The column list must match the row class and the database table. Adding a field to
            // Description.Fields without adding it here leaves the column out of this table.
            CreateColumn(lm.iwe(1752503),
                lm.iwe(1752463),
                lm.iwe(1752474),
                lm.iwe(1752465),
                lm.iwe(1752424),
                lm.iwe(1752431),
                lm.iwe(1752422),
                lm.iwe(1752445),
                lm.iwe(1752436),
                lm.iwe(1752395),
                lm.iwe(1752386),
                lm.iwe(1752276),
                lm.iwe(1752235),
                lm.iwe(1752226),
                lm.iwe(1752249),
                lm.iwe(1752240),
                lm.iwe(1752204),
                lm.iwe(1752182),
                lm.iwe(1752157),
                lm.iwe(1752093),
                lm.iwe(1752085),
                lm.iwe(1753069),
                lm.iwe(1752999),
                lm.iwe(1753023),
                lm.iwe(1752968),
                lm.iwe(1752961),
                lm.iwe(1752986),
                lm.iwe(1752979),
                lm.iwe(1752940),
                lm.iwe(1752898),
                lm.iwe(1787615),
                lm.iwe(1789550),
                lm.iwe(1789543),
                lm.iwe(1789553),
                lm.iwe(1789515),
                lm.iwe(1789509),
                lm.iwe(1789533),
                lm.iwe(1789525),
                lm.iwe(1789484),
                lm.iwe(1789475),
                lm.iwe(1789499),
                lm.iwe(1789491),
                lm.iwe(1789451),
                lm.iwe(1789443),
                lm.iwe(1790449),
                lm.iwe(1790328),
                lm.iwe(1790320),
                lm.iwe(1790280),
                lm.iwe(1790272),
                lm.iwe(1790296),
                lm.iwe(1790288),
                lm.iwe(1790248),
                lm.iwe(1790240),
                lm.iwe(1790264),
                lm.iwe(1790194),
                lm.iwe(1792424),
                lm.iwe(1792441),
                lm.iwe(1792335),
                lm.iwe(1794217),
                lm.iwe(1794184),
                lm.iwe(1794176),
                lm.iwe(1794200),
                lm.iwe(1794193),
                lm.iwe(1794154),
                lm.iwe(1794146),
                lm.iwe(1794170),
                lm.iwe(1794161),
                lm.iwe(1794120),
                lm.iwe(1794127),
                lm.iwe(1794136),
                lm.iwe(1794129),
                lm.iwe(1794091),
                lm.iwe(1794085),
                lm.iwe(1794066),
                lm.iwe(1794740),
                lm.iwe(1796954),
                lm.iwe(1796914),
                lm.iwe(1796858),
                lm.iwe(1799462),
                lm.iwe(1799485),
                lm.iwe(1799476),
                lm.iwe(1799439),
                lm.iwe(1799451),
                lm.iwe(1799443),
                lm.iwe(1799403),
                lm.iwe(1799421),
                lm.iwe(1799375),
                lm.iwe(1799384),
                lm.iwe(1799241),
                lm.iwe(1800181),
                lm.iwe(1800054),
                lm.iwe(1800029),
                lm.iwe(1799989),
                lm.iwe(1799927));

            #endregion
            #region Cle primaire
            // Single-column primary key on the same field given as sChampId above. The base delete
            // command relies on it to target the row.
            CreateKey(lm.iwe(1752496));
            #endregion
            #region Standard colonnes
            // Standard columns are declared apart from the data columns, so they must not be
            // repeated in the list above.
            CreateStandardColumn(lm.iwe(1800900),
                lm.iwe(1800921),
                lm.iwe(1801652));
            #endregion
            #region Histo colonnes
            // The history columns come from Description.BradavanHistoColumns, so that array is the one
            // place to change them.
            SetHistoColumn(Description.BradavanHistoColumns);
            #endregion
        }
        /// <summary>
        /// Saving is delegated to the factory, which receives this whole table.
        /// </summary>
        protected override void GoFactorySave()
        {
            Feedback.FeedbackFbkCsl.FeedbackFbkCsl_Factory.Save(this);
        }
        /// <summary>
        /// Extends the base delete with statements that run before it, in the same command text and
        /// with the same parameters as the base row delete. Because they come first, they still see
        /// data linked to the row before the row itself is removed.
        /// </summary>
        protected override DbCommand BuildDeleteCommand(SP_DataRow row)
        {
            // The base command provides the row delete statement and its parameters. Only its text
            // is changed here; the parameters are reused as they are.
            DbCommand command = base.BuildDeleteCommand(row);
            string commandAdd = string.Empty;

            // Each added statement ends with a newline so the statements stay separate when joined
            // into one batch.
            commandAdd += lm.iwe(1770012) + Environment.NewLine;
            commandAdd += lm.iwe(1769621) + Environment.NewLine;
            commandAdd += lm.iwe(1770069) + Environment.NewLine;

            // Optional extra statement, added only while DeletePartForBar is true. It is still
            // placed ahead of the base delete.
            if (flyDeletePartForBar)
            {
                commandAdd += lm.iwe(1771619) + Environment.NewLine;
            }

            // The added text goes first. Appending it instead would run the cleanup after the row
            // is already gone.
            command.CommandText = commandAdd + command.CommandText;
            return command;
        }
        /// <summary>
        /// Before a save, queues follow-up commands for deleted rows only. Inserted and modified
        /// rows queue nothing here.
        /// </summary>
        protected override void OnBeforeSave()
        {
            // Both collections are cleared on every save, so commands queued by an earlier save
            // never run twice. This also means any command added to them before this point is
            // lost.
            dbRowCommandExecAfterCollection.Clear();
            dbRowCommandExecBeforeCollection.Clear();

            // Deleted rows no longer expose a Current version, so every read below uses
            // DataRowVersion.Original. Reading the default version of a deleted row throws.
            FeedbackFbkCsl_Row[] modifiedRows = Select(string.Empty, string.Empty, DataViewRowState.Deleted);

            // With no deleted rows, nothing is queued and both collections stay empty.
            if (modifiedRows.Length > 0)
            {
                // One progress level is chosen for the whole batch. It is decided from the first
                // deleted row only, and the other rows' values for that column are not checked.
                ProgressBarLevel newProgress = ProgressBarLevel.InSameTime;

                // If that flag is true on the first row, the level becomes Finished; otherwise it
                // stays InSameTime.
                if (modifiedRows[0].DataRow[lm.iwe(1772266), DataRowVersion.Original].ToBoolean())
                {
                    newProgress = ProgressBarLevel.Finished;
                }


                // A set of ids, so that an id reached both directly and through the GUID lookup is
                // passed on only once.
                HashSet<int> idOfficeLine = new HashSet<int>();

                // For each deleted row, gathers the ids for the monitoring lookup and queues that
                // row's own update.
                foreach (var rowBalance in modifiedRows)
                {
                    // Only ids greater than zero are collected. A value of zero or below skips
                    // both this id and the GUID lookup under it.
                    if (rowBalance.DataRow[lm.iwe(1772161), DataRowVersion.Original].ToInt32() > 0)
                    {
                        idOfficeLine.Add(rowBalance.DataRow[lm.iwe(1772161), DataRowVersion.Original].ToInt32());

                        // The additional ids from the factory lookup are added only when this
                        // column's original text equals the compared value.
                        if (rowBalance.DataRow[lm.iwe(1772184), DataRowVersion.Original].ToString() == lm.iwe(1772176))
                        {
                            // UnionWith merges the ids returned by the factory, so duplicates of
                            // ids already in the set are dropped. Example: {5} united with {5, 8}
                            // gives {5, 8}.
                            idOfficeLine.UnionWith(FeedbackFbkCsl_Factory.GetFfcIdPartForGuid(rowBalance.DataRow[lm.iwe(1772178), DataRowVersion.Original].ToString()));
                        }
                    }

                    // The null check comes first, so that a DBNull value is not converted to an
                    // int. The value must then be greater than zero before an update is queued.
                    if (!rowBalance.DataRow[lm.iwe(1772139), DataRowVersion.Original].IsNullOrDbNull() &&
                        (rowBalance.DataRow[lm.iwe(1772139), DataRowVersion.Original]).ToInt32() > 0)
                    {
                        // One update is queued per qualifying deleted row. Two deleted rows with
                        // the same value therefore queue two identical updates.
                        DbRowCommand commandMef = UpdateMefParFeedback(rowBalance, rowBalance.DataRow[lm.iwe(1772139), DataRowVersion.Original].ToInt32());
                        // These per-row commands are added before the batch commands below, so
                        // they come first in the after-save collection.
                        dbRowCommandExecAfterCollection.Add(commandMef);
                    }
                }

                // The lookup runs only when at least one id was collected. This avoids a query
                // with an empty set.
                if (idOfficeLine.Count > 0)
                {
                    // Maps the collected ids to the ids used by the two batch updates below. If
                    // the lookup returns an empty set, neither update is queued.
                    HashSet<int> listMefId = Processing_Monitor_Factory.GetMefIdsByFfcId(idOfficeLine);

                    if (listMefId.Count > 0)
                    {
                        // The monitoring update covers all collected ids in a single command. It
                        // is tied to the last deleted row because a DbRowCommand needs a row, not
                        // because that row matters more than the others.
                        var dbRowCommand = new DbRowCommand(
                                    Fabdet_Monitor_Factory
                                         .GetCommandToUpdateFabdetMonitor(listMefId, true, true),
                                    modifiedRows[modifiedRows.Length - 1]);

                        // The production progress update uses the level chosen from the first row
                        // and is also tied to the last deleted row. It takes a list, so the set is
                        // copied with ToList.
                        DbRowCommand dbCommand2 =
                             new DbRowCommand(
                                    Fabjob_Factory.DbCommandUpdateProdProgress(listMefId.ToList(), newProgress, true),
                                         modifiedRows[modifiedRows.Length - 1]);

                        // The monitoring update is queued before the progress update, so the
                        // progress update follows it in the collection.
                        dbRowCommandExecAfterCollection.Add(dbRowCommand);
                        dbRowCommandExecAfterCollection.Add(dbCommand2); /* Mettre à jour l'avancement de la fabrication*/
                    }
                }
            }
        }

        /// <summary>
        /// Builds a parameterized command from four statement lines and binds it to the given row.
        /// The only parameter is mefId, added as an int.
        /// </summary>
        private DbRowCommand UpdateMefParFeedback(FeedbackFbkCsl_Row row, int mefId)
        {
            DbCommand command = default(DbCommand);
            string commandText = string.Empty;

            commandText += lm.iwe(1776532) + Environment.NewLine;
            commandText += lm.iwe(1775656) + Environment.NewLine;
            commandText += lm.iwe(1776552) + Environment.NewLine;
            commandText += lm.iwe(1773011) + Environment.NewLine;

            // The command is created on the PlmMain connection. It is only built and returned
            // here; it runs later, from the after-save collection.
            command = ConnexionManager.PlmMain.GetCommand(commandText);
            // The value is passed as a parameter rather than placed in the text, and the parameter
            // name must match the one used in the statement text above.
            ConnexionManager.PlmMain.AddIntParameter(command, lm.iwe(1775637), mefId);

            return new DbRowCommand(command, row);
        }
        #endregion
    }
}
