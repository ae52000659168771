/*
 * Typed table of SinglePartProgram_Row for xplm.SinglePartProgram. SetDescription sets the table
 * name, the columns and the key. GoFactorySave sends saving to SinglePartProgram_Factory.Save. The
 * nested Description class keeps the table and column names as constants for other code.
 */
using NormeLin;

namespace Jalvavel.Interfaces.Alnelix.Data
{
    public class SinglePartProgram_Table : Table<SinglePartProgram_Row>
    {

        /// <summary>
        /// Wraps a table already filled by SinglePartProgram_Factory; the parameterless constructor
        /// builds one without data.
        /// </summary>
        public SinglePartProgram_Table(SP_DataTable dt) : base(dt)
        {

        }

        public SinglePartProgram_Table() : base()
        {

        }

        #region Contenu de la Table

        public static class Description
        {
            public const string Name = "xplm.SinglePartProgram";

            public static class Fields
            {
                public const string ID = "ID";
                public const string WorkOrder = "WorkOrder";
                public const string PartCode = "PartCode";
                public const string WorkCenter = "WorkCenter";
                public const string Quantity = "Quantity";
                public const string UOM = "UOM";
                public const string PlannedDateTime = "PlannedDateTime";
                public const string Weight = "Weight";
                public const string ImagePath = "ImagePath";
                public const string PublishedDateTime = "PublishedDateTime";
            }
        }

        protected override void SetDescription()
        {
            this.nomTable = SinglePartProgram_Table.Description.Name;

            CreateColumn("PartCode", "WorkOrder", "WorkCenter", "Quantity", "UOM", "PlannedDateTime", "Weight");
            // The key is the pair WorkOrder and PartCode, not ID, so two rows with the same work
            // order and part code share a key value.
            CreateKey("WorkOrder", "PartCode");
            CreateStandardColumn();

        }

        protected override void GoFactorySave()
        {
            // Uses the adapter kept by the factory's last load, so this table should come from
            // that same load.
            SinglePartProgram_Factory.Save(this);
        }
        #endregion
    }

}
