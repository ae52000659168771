/*
 * Describes the part data table to the base table type by giving its name, columns and key. Saving
 * is routed to GarvevanPartData_Factory.Save, which writes through the adapter kept by the last
 * load.
 */
using NormeLin;

namespace Jalvavel.Interfaces.Garvevan.Sap
{
    /// <summary>
    /// Its description names GARVEVAN_PROD_ODP, but the factory reads and creates
    /// GARVEVAN_ODP_PART_DATA.
    /// </summary>
    public class GarvevanPartData_Table : NormeLin.Table<GarvevanPartData_Row>
    {
        public GarvevanPartData_Table(SP_DataTable dt) : base(dt) { }

        public GarvevanPartData_Table()
        {
        }

        protected override void SetDescription()
        {
            nomTable = "GARVEVAN_PROD_ODP";

            CreateStandardColumn();

            sChampId = "";


            CreateColumn

            (

                 "CPY_ID"
                ,"COM_NAM"
                ,"COM_ID"
                ,"PCE_NAM"
                ,"PCE_ID"
                ,"MPD_ODP"
                ,"MPD_PODP"
                ,"MPD_QTE_ORIG"
                ,"MPD_QTE_CURRENT"
                ,"MPD_ODP_BAR"
                ,"MPD_ODP_BON"

            );


            // The key matches the primary key that GarvevanPartData_Factory.CreateTable puts on
            // MPD_ODP, COM_NAM, PCE_NAM and MPD_PODP.
            CreateKey

            (

                 "MPD_ODP"
                ,"COM_NAM"
                ,"PCE_NAM"
                ,"MPD_PODP"

            );

        }

        /// <summary>
        /// The base table calls this override to save, and it hands the whole table to the factory.
        /// </summary>
        protected override void GoFactorySave()
        {
            GarvevanPartData_Factory.Save(this);
        }
    }
}
