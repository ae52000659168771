/*
 * Event data carrying a single ICam3DItem, which is null when built with the parameterless
 * constructor and can be replaced later through the setter.
 */
using System;

namespace ValvoNia.Cad.Cam3D
{
    public class ItemEventArgs : EventArgs
    {
        #region CONSTRUCTORS

        public ItemEventArgs()
        {
            item = null;
        }

        public ItemEventArgs(ICam3DItem item)
        {
            this.item = item;
        }

        #endregion

        #region PROPERTIES

        public ICam3DItem Item
        {
            get { return item; }
            set { item = value; }
        }

        #endregion

        #region FIELDS

        private ICam3DItem item;

        #endregion
    }
}
