using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.MetaData;
using System.Xml.Serialization;

namespace NormeLin.Plm.PartPbProcess
{
    #region Generated Code
    public class PartPbProcess_Table : Table<PartPbProcess_Row>
    {
        #region Propriétés

        public const string Name = "PART_PB_PROCESS";

        // The part id column (the factory selects and filters PART_PB_PROCESS by PCE_ID); 082's part check selects a part's rows by it.
        public const string PCE_ID = "PCE_ID";
        #endregion Propriétés

        #region Constructeurs
        public PartPbProcess_Table(SP_DataTable dt) : base(dt) { }

        public PartPbProcess_Table() : base() { }

        #endregion Constructeurs

        #region Méthodes

        /// <summary>
        /// Obtient les attributs de la classe implantant la classe
        /// </summary>
        protected override void SetDescription()
        {
            this.nomTable = "PART_PB_PROCESS";
            // The single id field is empty because rows are identified by the composite key below.
            sChampId = "";
            // The composite key (PIE_ID, PBA_ID) allows one row per part and process pair. A
            // duplicate pair breaks this key.
            base.CreateKey(new string[] { "PIE_ID", "PBA_ID" });
            base.CreateColumn(new string[] { "GROUP_ID", "PBA_ID", "PE_ID", "PIE_ID" });
            base.CreateStandardColumn();
        }
        protected override void GoFactorySave()
        {
            // Saving is delegated to the factory, which receives the whole table.
            PartPbProcess_Factory.Save(this);
        }
        #endregion
    }
    #endregion
}
