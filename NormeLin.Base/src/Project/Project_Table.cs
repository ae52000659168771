/*
 * Wraps the Project table on a generic Table base. It declares the table's columns and key, and
 * extends the generated insert and update commands with extra stored-procedure calls for default
 * plans and source links. Before a save, OnBeforeSave archives revision bumps into ProjectRevTable
 * and logs status changes into ProjectStatusEvolTable when those tables are attached. It also
 * collects UpdateData entries for renamed, status-changed or deleted projects. Those entries reach
 * NeedUpdateSelection only after the database reports a successful save, through a one-shot
 * OnSaveOK subscription. The Find methods query loaded rows with DataTable filter expressions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using ValvoNia.Base.Tools;
using NormeLin.Base.EventClass;
using ValvoNia.Base.Enums;
using System.Data.Common;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;



namespace NormeLin.Base.Project
{
    using Param = ValvoNia.Base.Param;
    public partial class Project_Table : Table<Project_Row>
    {
        // The table and id column names that NormeLin.Plm's archive script (ComArcGenerator) writes: this table's own.
        public const string TABLE_NAME = "Project";
        public const string COL_I_ID = "COM_ID";
        // The company id parameter of 194 Garledor web API export's own tooling query (its SQL names @CompanyProductId).
        public const string PARAM_COMPANY_ID = "@CompanyProductId";
        /// <summary>
        /// OnBeforeSave builds selection updates only when this event has subscribers; it is raised
        /// from OnSaveOK with the collected list.
        /// </summary>
        public event NeedSelectionUpdateHandler NeedUpdateSelection;

        /// <summary>
        /// OnBeforeSave assigns a new list here at the start of every call, and OnSaveOK reads it
        /// after the save, so the handler reports the entries of the most recent save.
        /// </summary>
        List<UpdateData> upd;

        /// <summary>
        /// When set, OnBeforeSave archives the revision range of modified rows whose COM_REV
        /// differs from COM_NB_REV into this table.
        /// </summary>
        NormeLin.Base.Project_Rev.Project_Rev_Table projectRevTable;
        public NormeLin.Base.Project_Rev.Project_Rev_Table ProjectRevTable
        {
            get { return projectRevTable; }
            set { projectRevTable = value; }
        }

        /// <summary>
        /// When set, OnBeforeSave adds a row to this table for every added row and for every
        /// modified row whose COM_STA_ID changed.
        /// </summary>
        NormeLin.Base.Project_Status_Evol.Project_Status_Evol_Table projectStatusEvolTable;
        public NormeLin.Base.Project_Status_Evol.Project_Status_Evol_Table ProjectStatusEvolTable
        {
            get { return projectStatusEvolTable; }
            set { projectStatusEvolTable = value; }
        }


        /// <summary>
        /// Uses COM_ID as the id field, while the parameterless constructor starts with COM_NO;
        /// SetDescription sets COM_ID again.
        /// </summary>
        public Project_Table(SP_DataTable dt)
            : base(dt)
        {
            sChampId = "COM_ID";
        }
        public Project_Table()
        {
            sChampId = "COM_NO";
        }

        /// <summary>
        /// Maps the COM_ID column to the ProjectId document key.
        /// </summary>
        protected override Dictionary<string, string> DocumentKeyFields()
        {
            return new Dictionary<string, string> { { "COM_ID", "ProjectId" } };
        }
        protected override string DocumentCompanyId()
        {
            return "ProjectCompanyID";
        }

        /// <summary>
        /// Appends statements to the base insert batch: a default-plan call when plan creation
        /// applies, and a source-link call when the row carries a ProjectSourceList.
        /// </summary>
        protected override DbCommand BuildInsertCommand(SP_DataRow row)
        {
            DbCommand command = base.BuildInsertCommand(row);
            // With no typed row, the base command is returned unchanged.
            if (row.Row != null)
            {
                Project_Row tmp = (Project_Row)row.Row;
                bool twoCommand = false;
                bool threeCommand = false;
                string commandText = command.CommandText;
                // The default plan is added only when Param.CreateDefaultPlan is on, the row does
                // not forbid it and COM_TYP is not 1.
                if (Param.CreateDefaultPlan && (!(row.Row as Project.Project_Row).ForbiddenDefaultPlanCreation) && tmp.COM_TYP.ToInt32(0) != 1)
                {
                    twoCommand = true;
                }
                if (tmp.ProjectSourceList != null)
                {
                    threeCommand = true;
                }
                // select @retvalue is appended once, whichever of the two extra calls is present.
                if (twoCommand || threeCommand)
                {
                    commandText += ";select @retvalue";
                }
                if (twoCommand)
                {
                    commandText += "; exec SEQ_ExecInsert @TableNameOrTableId";
                }
                if (threeCommand)
                {
                    commandText += " exec SEQ_ExecInsertSource @TableNameOrTableId SourceListIdOJUUHT";
                }
                command.CommandText = commandText;

                // TableNameOrTableId takes Param.DefDrawingStatus when Param.DrawingStatus is on,
                // otherwise 40; the other three parameters carry the row's TRT_ID, MAT_ID and
                // PNT_ID.
                if (twoCommand)
                {
                    ((ConnectionFlavorBase)ConnexionManager.PlmMain).AddParameter(command, "TableNameOrTableId", DbType.Int32, (Param.DrawingStatus ? Param.DefDrawingStatus : 40));
                    ((ConnectionFlavorBase)ConnexionManager.PlmMain).AddParameter(command, "DrwTraId_PjtTraIDOTraIDOJUUHT", DbType.Int32, tmp.TRT_ID);
                    ((ConnectionFlavorBase)ConnexionManager.PlmMain).AddParameter(command, "DrwMatId_PjtMatIDOMatIDOJUUHT", DbType.Int32, tmp.MAT_ID);
                    ((ConnectionFlavorBase)ConnexionManager.PlmMain).AddParameter(command, "DrwPnt_PjtPntIDOPnTIDOJUUHT", DbType.Int32, tmp.PNT_ID);
                }
                // ToHashSet removes duplicate ids before the list is bound as a single id-list
                // parameter.
                if (threeCommand)
                {
                    ((ConnectionMsSqlBase)ConnexionManager.PlmMain).AddIdListParameter(command, tmp.ProjectSourceList.ToHashSet(), "SourceListIdOJUUHT");
                }
            }
            return command;
        }
        /// <summary>
        /// Adds a source-link update to the base update command when the source list changed; the
        /// other columns keep the base behaviour.
        /// </summary>
        protected override DbCommand BuildUpdateCommand(SP_DataRow row)
        {
            DbCommand command = base.BuildUpdateCommand(row);

            if (row.Row != null)
            {
                string commandText;
                Project_Row tmp = (Project_Row)row.Row;
                // Source links are saved through the update command only when ProjectSourceList is
                // a column of the row, has changed and is not null.
                if ((tmp).ContainProperty("ProjectSourceList") && IsFieldUpdate(row, "ProjectSourceList") && tmp.ProjectSourceList != null)
                {
                    // With no other changed column the base command can be null, so an empty
                    // command is built to carry only the source-link call.
                    if (command == null)
                    {

                        command = connectionObject.GetCommand(string.Empty);
                        // The key value is read from the Original version, so the command targets
                        // the row as it was loaded.
                        connectionObject.AddInputParameter(
                            command, "SelectParameters", "COM_ID",
                            GetColumnValue(row, "COM_ID", DataRowVersion.Original), DataRowVersion.Original);
                    }
                    commandText = command.CommandText;



                    commandText += "; exec SEQ_ExecUpdateSource @TableNameOrTableId SourceListIdOJUUHT";
                    command.CommandText = commandText;
                    ((ConnectionMsSqlBase)ConnexionManager.PlmMain).AddIdListParameter(command, tmp.ProjectSourceList.ToHashSet(), "SourceListIdOJUUHT");
                }
            }
            return command;
        }

        /// <summary>
        /// Declares the column set and the COM_ID key; sChampId becomes COM_ID whichever
        /// constructor ran.
        /// </summary>
        protected override void SetDescription()
        {
            nomTable = "Project";
            CreateColumn(new String[] { "COM_ID", "TemplateDbId", "CompanyId", "ProjectLevelId",
                "CopyNumber", "Name", "Description", "Comments", "Date", "Reference",
                "FamilyId", "SubFamilyId", "UserCreationDateTime", "UserCreationId", "UserLastModificationDateTime",
                "UserLastModificationId", "userstateid", "StatusDateTime", "Type", "BusinessSettingsId",
                "Sds", "SdsHelp", "ManagerId", "ManagerHelp", "StatusId",
                "AccountingCode", "ValueAddedTax", "Budget", "CurrencyId", "CurrencyHelp",
                "DesiredDate", "RevisionCurrent", "RevisionAll", "StateNumber", "DocumentPath",
                "MealSettingsId", "TransportationSettingsId", "UnworkedPeriodSettingsId", "OrderDate", "ExpirationDate", "RevisionSettingsId",
                "UserFlag", "UserFlag2", "OrderOut", "OrderIn", "DrawingStatus",
                "PictureId", "DefaultHelp", "ForbiddenDefaultPlanCreation",
                "MAT_ID", "TRT_ID", "PNT_ID" });

            CreateStandardColumn(new string[] { "COM_ID_HELP", "COM_TYP_HELP", "COM_CAT_HELP", "PNT_ID_HELP"
            });
            CreateKey(new string[] { "COM_ID" });
            sChampId = "COM_ID";
        }

        #region FactoryMethods

        /// <summary>
        /// Saving is handed to Project_Factory.Save with this table.
        /// </summary>
        protected override void GoFactorySave()
        {
            Project_Factory.Save(this);
        }

        #endregion FactoryMethods

        #region Override SaveMethod


        /// <summary>
        /// Prepares side records and selection updates before the base save, so the archive and
        /// status rows are saved in the same cycle as the project rows.
        /// </summary>
        protected override void OnBeforeSave()
        {
            upd = new List<UpdateData>();

            if (projectRevTable != null || projectStatusEvolTable != null)
            {
                for (int i = 0; i < Items.Count; i++)
                {
                    if (NeedUpdateSelection != null)
                    {
                        if (Items[i].State == DataRowState.Modified)
                        {
                            UpdSelectionProject(upd, Items[i]);
                        }
                    }
                    if (projectRevTable != null)
                    {
                        // For example, COM_REV 2 and COM_NB_REV 5 archive a row with COM_REV_DEB 2
                        // and COM_REV_FIN 4. COM_REV then becomes 5, so the next save finds the
                        // two equal and archives nothing.
                        if (Items[i].State == DataRowState.Modified && Convert.ToInt32(Items[i].COM_REV) != Convert.ToInt32(Items[i].COM_NB_REV))
                        {
                            //On déplace les données à archiver dans une autre table
                            Project_Rev.Project_Rev_Row newRevRow = new Project_Rev.Project_Rev_Row(projectRevTable.GetTable(), Items[i]);

                            newRevRow.COM_REV_DEB = Items[i].COM_REV;
                            newRevRow.COM_REV_FIN = Convert.ToInt32(Items[i].COM_NB_REV) - 1;


                            projectRevTable.NewRow(newRevRow);

                            //On met à jour la révision de la ligne en D_Project
                            Items[i].COM_REV = Items[i].COM_NB_REV;
                        }
                    }
                    if (projectStatusEvolTable != null)
                    {
                        // Added rows always get an entry, which records the initial status.
                        if ((Items[i].State == DataRowState.Modified && IsFieldUpdate(Items[i].DataRow, "COM_STA_ID")) || Items[i].State == DataRowState.Added)
                        {
                            //On déplace les données à archiver dans une autre table
                            Project_Status_Evol.Project_Status_Evol_Row newRow = new Project_Status_Evol.Project_Status_Evol_Row(projectStatusEvolTable.GetTable());

                            newRow.COM_ID = Items[i].COM_ID;
                            newRow.COM_CAT = Items[i].COM_CAT;
                            // The revision is stored only when revision management is on and
                            // COM_NB_REV is positive; otherwise it is stored as 0.
                            if (Param.GestionRevision && (Convert.ToInt32(Items[i].COM_NB_REV) > 0))
                                newRow.COM_REV = Items[i].COM_NB_REV;
                            else
                                newRow.COM_REV = 0;

                            projectStatusEvolTable.NewRow(newRow);
                        }
                    }
                }
            }
            else if (NeedUpdateSelection != null)
            {
                // With no archive tables attached, only the selection updates for modified rows
                // are collected.
                for (int i = 0; i < Items.Count; i++)
                {
                    if (Items[i].State == DataRowState.Modified)
                    {
                        UpdSelectionProject(upd, Items[i]);
                    }
                }
            }

            if (NeedUpdateSelection != null)
            {
                if (Database != null)
                {
                    // A deleted row's current values cannot be read from a DataRow, so ProjectId
                    // is taken from the Original version for both the new and the old value.
                    DataRow[] dr = SelectDataRows("", "", DataViewRowState.Deleted);
                    for (int i = 0; i < dr.Length; i++)
                    {
                        UpdateData u = new UpdateData();
                        upd.Add(u);
                        u.Remove = true;
                        u.Level = Level.Project;
                        u.AddPropertyUpdate("ProjectId", dr[i]["ProjectId", DataRowVersion.Original],
                                                        dr[i]["ProjectId", DataRowVersion.Original]);
                    }
                }

                if (upd != null && upd.Count > 0)
                {
                    // Removing before adding keeps a single subscription when OnBeforeSave runs
                    // several times before a save completes.
                    Database.OnSaveOK -= new SP_Database.SaveOK(OnSaveOK);
                    Database.OnSaveOK += new SP_Database.SaveOK(OnSaveOK);
                }
            }


            base.OnBeforeSave();


        }

        /// <summary>
        /// Runs after a successful save; it raises the collected updates and then unsubscribes, so
        /// each subscription fires once.
        /// </summary>
        void OnSaveOK(object sender, EventArgs e)
        {
            if (upd != null && upd.Count > 0)
            {
                OnSelectionUpdate(upd);
            }
            Database.OnSaveOK -= new SP_Database.SaveOK(OnSaveOK);
        }
        #endregion Override SaveMethod

        /// <summary>
        /// Fixed maximum lengths for the project name and description.
        /// </summary>
        public int COM_NAM_LENGTH { get { return 31; } }
        public int COM_DES_LENGTH { get { return 60; } }

        /// <summary>
        /// A status change yields an entry flagged NeedExport that carries the old and new COM_NAM.
        /// A name-only change yields the same entry without the flag, and any other change adds
        /// nothing. Nothing is added when Database is null.
        /// </summary>
        void UpdSelectionProject(List<UpdateData> upd, Project_Row row)
        {
            if (Database != null)
            {
                if (IsFieldUpdate(row.DataRow, "COM_STA_ID"))
                {
                    UpdateData u = new UpdateData();
                    u.AddPropertyUpdate("COM_NAM", row.COM_NAM, row.DataRow["COM_NAM", DataRowVersion.Original]);
                    u.NeedExport = true;
                    u.Level = Level.Project;
                    upd.Add(u);
                }
                else
                {
                    if (IsFieldUpdate(row.DataRow, "COM_NAM"))
                    {
                        UpdateData u = new UpdateData();
                        u.AddPropertyUpdate("COM_NAM", row.COM_NAM, row.DataRow["COM_NAM", DataRowVersion.Original]);
                        u.Level = Level.Project;
                        upd.Add(u);
                    }
                }
            }
        }

        void OnSelectionUpdate(List<UpdateData> arrData)
        {
            if (NeedUpdateSelection != null)
            {
                NeedUpdateSelection(this, new NeedSelectionUpdateEventArgs(arrData));
            }
        }

        /// <summary>
        /// Find a project by name within a company
        /// </summary>
        /// <param name="name">name</param>
        /// <param name="cpyId">company id</param>
        /// <returns>project with the name in parameter</returns>
        public Project_Row FindNameForCompany(string name, int cpyId)
        {
            // Matches only rows with COM_CAT 5 in the given company. StringToRowFilter prepares
            // the name for the filter expression, and the first match or null is returned.
            DataRow[] dr = SelectDataRows("[COM_CAT] = 5 and CompanyId = " + cpyId.ToString() + " and [COM_NAM] = '" + StringFunctions.StringToRowFilter(name) + "'");

            return dr.Length > 0 ? dr[0].ToSpRow() as Project_Row : null;
        }

        public Project_Row FindName(string name)
        {
            // Only the stored name is trimmed, so an argument with leading or trailing spaces does
            // not match a trimmed name.
            DataRow[] dr = SelectDataRows("rtrim(ltrim(COM_NAM)) = '" + StringFunctions.StringToRowFilter(name) + "'");
            return dr.Length > 0 ? dr[0].ToSpRow() as Project_Row : null;
        }

        public Project_Row[] FindProjectsByName(string name)
        {
            // Substring match on the trimmed name; when nothing matches, null is returned instead
            // of an empty array.
            DataRow[] dr = SelectDataRows($"rtrim(ltrim(COM_NAM)) like '%{StringFunctions.StringToRowFilter(name)}%'");
            Project_Row[] rows = new Project_Row[dr.Length];
            if (dr.Any())
            {
                for (int i = 0; i < dr.Length; i++)
                {
                    rows[i] = dr[i].ToSpRow() as Project_Row;
                }
            }
            else
            {
                rows = null;
            }

            return rows;
        }

    }


}
