/*
 * Describes the BUNDLE table for the shared Table base class (its name, id field BDL_ID, data
 * columns, single key and audit columns) and sends saves on to Bundle_Factory.Save.
 */
using Jalvavel.Logic.Objects;

// ReSharper disable CheckNamespace

namespace NormeLin.Plm.Bundle
{
    public class Bundle_Table : Table<Bundle_Row>
    {
        // The id field GetById reads the bundle by (sChampId below, procedure sp_BDL_Get_BDL_ID).
        public const string Name = "BDL_ID";

        protected override void SetDescription()
        {
            nomTable = "BUNDLE";sChampId = "BDL_ID";
            // BDL_ID appears here as a data column and is also declared as the key on the next
            // line.
            CreateColumn("BDL_ID", "BDL_STATE", "BUNDLE_PICTURE_VERSION", "BUNDLE_ACTIVE_VERSION", "BUNDLE_REF_SCRAP", "BDL_DES", "ITM_ID", "BUNDLE_QTY", "BUNDLE_TIME", "LPA_ID");
            CreateKey("BDL_ID");
            CreateStandardColumn("USR_ID_CREAT", "TS_CREAT", "USR_ID_MODIF", "TS_MODIF");
        }


        public Bundle_Table(SP_DataTable dt)
            : base(dt)
        {

        }
        public Bundle_Table()
        {

        }
        /// <summary>
        /// Override hook that hands this whole table to Bundle_Factory.Save.
        /// </summary>
        protected override void GoFactorySave()
        {
            Bundle_Factory.Save(this);
        }
    }
}
