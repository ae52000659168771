/*
 * Typed table for resource categories. SetDescription maps it to WorkResourceCategory with RCT_ID
 * as its key and lists its columns. GoFactorySave hands saving to ResourceCategory_Factory.
 */
namespace NormeLin.Plm.WorkResource.ResourceCategory
{
    public class ResourceCategory_Table : Table<ResourceCategory_Row>
    {
        public ResourceCategory_Table(SP_DataTable dt) : base(dt)
        {
        }
        public ResourceCategory_Table() : base()
        {
        }
        protected override void SetDescription()
        {
            nomTable = "WorkResourceCategory";
            sChampId = "RCT_ID";
            // NAM_ID is added as a plain column, apart from the standard columns created below.
            CreateColumn("NAM_ID");
            CreateKey("RCT_ID");// identification d'un champs
            CreateStandardColumn("NAM_NAM", "RCT_NAM", "RCT_COD", "RCT_DES");
        }
        protected override void GoFactorySave()
        {
            ResourceCategory_Factory.Save(this);
        }
    }
} //End of namespace NormeLin.Plm.WorkResource.ResourceCategory
