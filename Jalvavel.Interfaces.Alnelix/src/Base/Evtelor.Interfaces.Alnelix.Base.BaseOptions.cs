/*
 * Adds a ConnectionOptions instance to the inherited file process options and sets default values
 * for several inherited settings in the constructor.
 */
using Jalvavel.Processes.Base.Interfaces.BeltaDex;
using System;

namespace Jalvavel.Interfaces.Alnelix.Base
{

    [Serializable]
    public class BaseOptions : BeltaDexFileProcessOptions
    {
        #region Properties
        private ConnectionOptions connectionOptions;
        public ConnectionOptions ConnectionOptions
        {
            get { return this.connectionOptions; }
            set { this.connectionOptions = value; }
        }
        #endregion

        public BaseOptions()
        {
            // Right after construction ConnectionOptions is not null, although the public setter
            // can still replace it with null.
            this.ConnectionOptions = new ConnectionOptions();

            #region Default Values
            // Defaults: horizontal top flange slots, vertical web slots, empty left and right part
            // strings, and bogie centerline transformed as a mark.
            this.TopFlangeSlotOrientation = SlotOrientation.Horizontal;
            this.WebSlotOrientation = SlotOrientation.Vertical;
            this.PartLeft = string.Empty;
            this.PartRight = string.Empty;
            TransformBogieCenterlineAsMark = true;
            #endregion

        }

    }


}
