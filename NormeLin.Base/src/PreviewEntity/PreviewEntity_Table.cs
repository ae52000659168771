/*
 * Typed table of preview-entity rows. SetDescription sets the table name, a key column whose name
 * comes from Edition.PreviewEntityTableDes, one extra column and the standard columns. Saving goes
 * through PreviewEntity_Factory.Save.
 */
using ZalneBex.Enums;
using NormeLin.Base.Filter;

namespace NormeLin.Base.PreviewEntity
{
    public class PreviewEntity_Table : Table<PreviewEntity_Row>
    {
        public PreviewEntity_Table(SP_DataTable dt) : base(dt)
        {
        }

        public PreviewEntity_Table()
        {
        }


        #region description
        protected override void SetDescription()
        {
            nomTable = Edition.PreviewEntityTableDes.TableName;
            base.CreateKey(Edition.PreviewEntityTableDes.GuidColumnName, global::ed.azm(214716), global::ed.azm(213610));
            base.CreateColumn(global::ed.azm(213618));
            // The standard columns are added after the key and the extra column.
            base.CreateStandardColumn();
        }

        #endregion description

        protected override void GoFactorySave()
        {
            PreviewEntity_Factory.Save(this);
        }
    }
}
