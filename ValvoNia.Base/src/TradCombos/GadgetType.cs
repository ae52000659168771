using System;

namespace ValvoNia.Base.TradCombos
{
    /// <summary>
    /// Type de gadget.
    /// </summary>
    public class GadgetType : TradComboListItem
    {
        /// <summary>
        /// The icons are taken from resources and shown next to the entry in the list.
        /// </summary>
        private System.Drawing.Icon icon16x16;

        /// <summary>
        /// Icône 16x16 du gadget.
        /// </summary>
        public System.Drawing.Icon Icon16x16
        {
            get { return this.icon16x16; }
            set { this.icon16x16 = value; }
        }

        private System.Drawing.Icon icon32x32;

        /// <summary>
        /// Icône 32x32 du gadget.
        /// </summary>
        public System.Drawing.Icon Icon32x32
        {
            get { return this.icon32x32; }
            set { this.icon32x32 = value; }
        }
        
    }
}
