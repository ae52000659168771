/*
 * Wraps one ExportType as a combo-box entry whose numeric value is the enum's integer and whose
 * text is its translated name.
 */
using System;

namespace QuavoRio.ExportCAM3D
{
    using ValvoNia.Base;

    internal class ExportTypeItem : TradComboListItem
    {
        /// <summary>
        /// Holds the enum itself next to the integer stored in Value.
        /// </summary>
        private ExportType type;

        internal ExportType Type
        {
            get
            {
                return type;
            }
            set
            {
                type = value;
            }
        }

        public ExportTypeItem()
        {
        }

        internal ExportTypeItem(ExportType type)
            : this()
        {
            this.type = type;
            base.Value = (int)type;
            base.Text = TradHelper.TradEnum(type);
        }
    }
}
