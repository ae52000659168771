using NormeLin.Base.Project;
using System.Data;

namespace NormeLin.Plm.Import.Bridador_Project
{ 
    /// <summary>
    /// Shows the staging link, the row id, the client name and the add flag so each staged row can
    /// be told apart in the debugger.
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("BRIDADOR_ID={this.BRIDADOR_ID} [ COM_ID={this.COM_ID}, CNT_NAM={this.CNT_NAM} ] BOO_ADD={this.BOO_ADD}")]
    public class Bridador_Project_Row : Project_Row
    {
        #region public Properties

        /// <summary>
        /// Lien entre l'id de la table import et la ligne
        /// </summary>
        public object BRIDADOR_ID
        {
            get { return this["BRIDADOR_ID"]; }
            set { this["BRIDADOR_ID"] = value; }
        }

        /// <summary>
        /// Id  de la ligne du projet
        /// </summary>
        public object COM_ID
        {
            get { return this["COM_ID"]; }
            set { this["COM_ID"] = value; }
        }
        
        /// <summary>
        /// Nom du client
        /// </summary>
        public object CNT_NAM
        {
            get { return this["CNT_NAM"]; }
            set { this["CNT_NAM"] = value; }
        }

        /// <summary>
        /// Booléen permet de savoir si on a pu ajouté une rev client
        /// </summary>
        public object BOO_ADD
        {
            get { return this["BOO_ADD"]; }
            set { this["BOO_ADD"] = value; }
        }

        /// <summary>
        /// Fct servant a savoir si on a pas échoué dans l'enregistrement du xml dans project 
        /// </summary>
        public object BOO_REV
        {
            get { return this["BOO_REV"]; }
            set { this["BOO_REV"] = value; }
        }

        /// <summary>
        /// Reads and writes the COM_REV_DAT column of the underlying row; the value stays an object
        /// and is not converted.
        /// </summary>
        public object COM_REV_DAT
        {
            get { return this["COM_REV_DAT"]; }
            set { this["COM_REV_DAT"] = value; }
        }
        #endregion

        #region constructeur

        /// <summary>
        /// Wraps a row that already exists, for example one read through the factory.
        /// </summary>
        public Bridador_Project_Row(DataRow dtRow) : base(dtRow)
        {
        }

        /// <summary>
        /// Builds a row with the schema of dt, for a new line to be added.
        /// </summary>
        public Bridador_Project_Row(DataTable dt) : base(dt)
        {
        }

        #endregion

        /// <summary>
        /// No defaults of its own; only those of Project_Row apply.
        /// </summary>
        public override void SetDefaultValue()
        {
            base.SetDefaultValue();
        }
    }
}
