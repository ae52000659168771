/*
 * Wraps a DstvBarMachineName as a combo item. The internal constructor sets the integer Value and
 * the translated Text from the enum.
 */
namespace ValvoNia.Cad.Dstv.Export
{
    using ValvoNia.Base;

    public class MachineNameOptionItem : TradComboListItem
    {
        private DstvBarMachineName _entity;

        /// <summary>
        /// With this constructor, Entity keeps the enum's default value and Value and Text stay
        /// unset.
        /// </summary>
        public MachineNameOptionItem()
        {
        }

        internal MachineNameOptionItem(DstvBarMachineName entity) : this()
        {
            this._entity = entity;
            base.Value = (int) entity;
            base.Text = Traduction.GetTradEnumKeyWord(typeof(DstvBarMachineName), entity);
        }

        public DstvBarMachineName Entity
        {
            get
            {
                return this._entity;
            }
            set
            {
                // Setting Entity here does not change Value or Text, so they can drift apart.
                this._entity = value;
            }
        }
    }
}
