/*
 * Combo item for a DstvBarPathManagement value. Its internal constructor stores the enum, uses its
 * integer as Value and uses the translated keyword as Text.
 */
namespace ValvoNia.Cad.Dstv.Export
{
    using ValvoNia.Base;

    public class PathManagementOptionItem : TradComboListItem
    {
        private DstvBarPathManagement _entity;

        /// <summary>
        /// Leaves Entity at the enum default and sets no Value or Text.
        /// </summary>
        public PathManagementOptionItem()
        {
        }

        internal PathManagementOptionItem(DstvBarPathManagement entity) : this()
        {
            this._entity = entity;
            base.Value = (int) entity;
            base.Text = Traduction.GetTradEnumKeyWord(typeof(DstvBarPathManagement), entity);
        }

        public DstvBarPathManagement Entity
        {
            get
            {
                return this._entity;
            }
            set
            {
                // Only the stored enum changes; Value and Text keep what the constructor set.
                this._entity = value;
            }
        }
    }
}
