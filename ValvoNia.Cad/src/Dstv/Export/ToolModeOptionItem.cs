/*
 * Combo item carrying a DstvWriteToolingMode. The internal constructor derives Value from the
 * mode's integer and Text from its translated keyword.
 */
namespace ValvoNia.Cad.Dstv.Export
{
    using ValvoNia.Base;

    public class ToolModeOptionItem : TradComboListItem
    {
        private DstvWriteToolingMode _mode;

        /// <summary>
        /// Mode stays at the enum default, and Value and Text are not set.
        /// </summary>
        public ToolModeOptionItem()
        {
        }

        internal ToolModeOptionItem(DstvWriteToolingMode mode) : this()
        {
            this._mode = mode;
            base.Value = (int) mode;
            base.Text = Traduction.GetTradEnumKeyWord(typeof(DstvWriteToolingMode), mode);
        }

        public DstvWriteToolingMode Mode
        {
            get
            {
                return this._mode;
            }
            set
            {
                // Changing Mode after construction leaves Value and Text as they were.
                this._mode = value;
            }
        }
    }
}
