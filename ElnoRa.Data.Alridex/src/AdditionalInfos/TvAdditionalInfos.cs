using ValvoNia.Base;
using NormeLin.Base.Project;
using NormeLin.Plm.MetaData;
using NormeLin.Plm.MetaDataParamView;
using System;

namespace ElnoRa.Data.Alridex.AdditionalInfos
{
    /// <summary>
    /// Tree of a component's additional metadata properties, registered in the shared database so
    /// that they follow the project table's component id.
    /// </summary>
    public partial class TvAdditionalInfos : PropertyExplorer<MetaDataParamView_Row>
    {
        #region Constructors
        public TvAdditionalInfos()
        {

            InitializeComponent();
        }
        #endregion

        #region privates members
        protected NormeLin.SP_Database spDatabase;
        private Project_Table projectTable;
        int comId = -1;
        #endregion

        #region public members
        /// <summary>
        /// Sp database for all queries from dependencies
        /// </summary>
        public NormeLin.SP_Database SPDatabase { set { spDatabase = value; } }

        /// <summary>
        /// Gets or sets current project table, filtered to current component id
        /// </summary>
        public Project_Table ProjectTable
        {
            get
            {
                return projectTable;
            }
            set
            {
                projectTable = value;
            }
        }

        /// <summary>
        /// Sets the current component id for additional properties refreshment
        /// </summary>
        public int ComId
        {
            // Reloads only when the id changes, so setting the same id again does not refresh the
            // tree.
            set
            {
                if (value != comId)
                {
                    comId = value;
                    LoadData();
                }
            }
        }

        /// <summary>
        /// Return current Metadatasparam table for this component
        /// </summary>
        public MetaData_Table MetaDataTable
        {
            get
            {
                MetaDataParamView_Table table = PropertyList as MetaDataParamView_Table;
                if (table != null) return table.MetaDataTable;
                return null;
            }
        }
        #endregion

        #region public methods
        /// <summary>
        /// Load the metadata param including all properties for this component
        /// </summary>
        public void LoadData()
        {
            // NOTE 26-08-2014 : la donnée est toujours en mode meta
            dataTypeEnum = DataTypeEnum.MetaData;
            // Clear existent properties
            Nodes.Clear();

            // The previous table is removed from the shared database before the new one replaces
            // it, so the database does not keep the old table.
            if (MetaDataTable != null)
            {
                // The database must be set before ComId, since the call is made on it here.
                if (spDatabase.Contains(MetaDataTable)) spDatabase.Remove(MetaDataTable);
            }

            // Set the new source from database
            PropertyList = MetaDataParamView_Factory.GetByMetaDataId(ParamIdName, ParamType.Com.ToStringParamIdType(), comId);

            // Get the current table data and load under database
            if (MetaDataTable != null)
            {
                // Links PMD_ID of the metadata table to COM_ID of ProjectTable.
                spDatabase.Add(MetaDataTable);
                spDatabase.AddDependency(
                    MetaDataTable,
                    new string[] { "PMD_ID" },
                    ProjectTable,
                    new string[] { "COM_ID" }, "");
            }

            try
            {
                BuildPropertyExplorer();
                // Every top-level node is expanded so all properties show at once.
                if (Nodes != null && Nodes.Count > 0)
                    foreach (SpNode node in Nodes) node.Expand();
            }
            catch (Exception exc)
            {
                exc.Source = exc.Source + ", TvAdditionalInfos.LoadData";
                // Errors while building the tree are logged and swallowed, leaving a partly built
                // tree.
                Log.WriteLog(exc, "EEE032143", "Fatal", false);
            }
        }
        #endregion

        #region Component Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur de composants

        /// <summary> 
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas 
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
        #endregion
    }
}
