/*
 * Describes the ExportFlag table for the generic Table base: two standard columns, a three-part
 * key of export blank, designation image and language codes, three data columns, and saving
 * through ExportFlag_Factory.
 */
namespace NormeLin.Base.ExportFlag
{
    public class ExportFlag_Table
        : Table<ExportFlag_Row>
    {
        public ExportFlag_Table(SP_DataTable dt) : base(dt) { }

        protected override void SetDescription()
        {
            nomTable = "ExportFlag";

            CreateStandardColumn(new[] { "db_filename", "version" });

            CreateKey(new[] { "exportBlankCode", "designationImageCode", "langueCode" });

            CreateColumn(new[] { "designation", "excelFileName", "isTdMaMac" });
        }

        protected override void GoFactorySave()
        {
            ExportFlag_Factory.Save(this);
        }
    }
}
