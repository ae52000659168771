/*
 * Holds the import settings, serialized together with the base options. These include the ID of
 * the last ERP order handled, which later runs pass to the order query.
 */
using System;
using Jalvavel.Interfaces.Alnelix.Base;
using Jalvavel.Interfaces.Alnelix.ProjectImport;
using Jalvavel.Interfaces.Alnelix.Properties;

namespace Jalvavel.Interfaces.Alnelix.ProjectImport
{
    [Serializable]
    public class ImportOptions : BaseOptions
    {
        #region Fields

        int lastERPOrderId;

        #endregion

        #region Contructors

        public ImportOptions()
        {
            // Stays at -1 until the first completed import stores a real order ID.
            this.lastERPOrderId = -1;
            base.ShiftSlots = true;
            base.ToolDescriptionListData = Properties.Resources.Tools;
            base.SaveAfterRun = true;
        }

        #endregion

        #region Properties

        public int LastERPOrderId
        {
            get { return this.lastERPOrderId; }
            set { this.lastERPOrderId = value; }
        }

        #endregion
    }
}
